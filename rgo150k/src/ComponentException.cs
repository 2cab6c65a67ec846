using System;

namespace rgo150k{
	/// <summary>
	/// An error of the HTTP and Drive components, with its code.
	/// </summary>
	internal class ComponentException:Exception{
		protected internal int code;

		public ComponentException(int code,string message):base(message){
			this.code=code;
		}
	}
}
