namespace rgo150k{
	/// <summary>
	/// Sets the local file whose content is the request body.
	/// </summary>
	internal interface IUploadFile{
		void SetUploadFile(string file);
	}
}
