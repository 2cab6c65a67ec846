using System;

namespace rqo150v
{
	internal sealed class FBn: System.ICloneable
	{
		public System.Object Clone()
		{
			return this.MemberwiseClone();
		}
		public System.String O()
		{
			return this.domain;
		}
		public System.String D()
		{
			return this.status;
		}
		public System.String h()
		{
			return this.name;
		}
		// ==================================
		// BOF: Data Members
		// ==================================
		private System.String name = "";
		private System.String domain = "";
		private System.String status = "";
		// ==================================
		// EOF: Data Members
		// ==================================
		#region Standard Constructors
		// ==================================
		// BOF: Constructor Methods
		// ==================================


		// 0-Arg Constructor
		public FBn()
		{
			this.name = "";
			this.domain = "";
			this.status = "";
		}

		// 3-Arg Constructor
		public FBn(System.String name, System.String domain, System.String status)
		{
			this.name = name;
			this.domain = domain;
			this.status = status;
		}
		#endregion Standard Constructors
	}
}
