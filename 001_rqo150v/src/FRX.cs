namespace rqo150v
{
	/// <summary>
	/// A transaction: besides its own fields it has the Canadian tax totals (A, n), the exchange rate
	/// of the regional versions (N) and of version 8.0 (btf), and the transactions linked to it (bte).
	/// </summary>
	internal abstract class FRX : FRq
	{
		internal FXv A;
		internal FXv n;
		internal FSH N;
		internal FPF btf;
		internal FPm bte;

		public FRX(object owner) : base(owner)
		{
		}
	}
}
