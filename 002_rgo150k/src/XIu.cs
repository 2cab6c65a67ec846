namespace rgo150k{
	/// <summary>
	/// Sets the local file whose content is the request body.
	/// </summary>
	internal interface XIu{
		void u(string file);
	}
}
