using System;

namespace rgo150k{
	/// <summary>
	/// An error of the HTTP and Drive components, with its code.
	/// </summary>
	internal class Xln:Exception{
		protected internal int code;

		public Xln(int code,string message):base(message){
			this.code=code;
		}
	}
}
