namespace rgo150k{
	/// <summary>
	/// Adds nothing to its base; both constructor arguments pass straight through.
	/// </summary>
	internal class XIf : XIl {
		public XIf(object first,object second):base(first,second){
		}
	}
}
