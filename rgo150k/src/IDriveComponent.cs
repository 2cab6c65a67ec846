namespace rgo150k{
	/// <summary>
	/// Marker interface of the Drive component.
	/// </summary>
	internal interface IDriveComponent{
	}
}
