namespace rgo150k{
	/// <summary>
	/// Adds nothing to its base; both constructor arguments pass straight through.
	/// </summary>
	internal class HttpComponent : HttpEngine {
		public HttpComponent(object owner,object context):base(owner,context){
		}
	}
}
