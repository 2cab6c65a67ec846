using System;

namespace rqo150v
{
	/// <summary>
	/// A service's values are set only by the constructors, and no member changes them afterwards.
	/// </summary>
	internal sealed class QBSubscribedService: System.ICloneable
	{
		public System.Object Clone()
		{
			// This is a shallow copy, which is enough because the fields are strings.
			return this.MemberwiseClone();
		}
		public System.String Domain()
		{
			return this.domain;
		}
		public System.String Status()
		{
			return this.status;
		}
		public System.String Name()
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
		public QBSubscribedService()
		{
			this.name = "";
			this.domain = "";
			this.status = "";
		}

		// 3-Arg Constructor
		public QBSubscribedService(System.String name, System.String domain, System.String status)
		{
			this.name = name;
			this.domain = domain;
			this.status = status;
		}
		#endregion Standard Constructors
	}
}
