using System;

namespace rqo150v
{
	internal sealed class FBn: System.ICloneable
	{
		public System.Object Clone()
		{
			System.Object copy = this.MemberwiseClone();
			return copy;
		}
		public System.String O()
		{
			System.String result = this.domain;
			return result;
		}
		public System.String D()
		{
			System.String result = this.status;
			return result;
		}
		public System.String h()
		{
			System.String result = this.name;
			return result;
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
