namespace rgo150k{
	/// <summary>
	/// Connection settings handed from one HTTP component to another (eI/dG); it carries no
	/// setting the code reads.
	/// </summary>
	internal sealed class HttpConnectionSettings{
	}
}
