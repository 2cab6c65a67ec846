using System;

namespace rgo150k{
	/// <summary>
	/// Base of the components: config dispatch (Nb), the timeout (Nj), the error event (lb) and
	/// string compares.
	/// </summary>
	internal class XII:XIS{
		protected internal int timeoutSeconds;

		public XII(object context){
		}

		protected internal virtual string Nb(XlJ property){
			throw new Xln(0, "Unknown config setting.");
		}

		public virtual void Nj(int value){
			timeoutSeconds=value;
		}

		public virtual void lb(int code,string text){
		}

		/// <summary>
		/// Compares exactly; 0 means equal.
		/// </summary>
		public int u(string first,string second){
			return string.CompareOrdinal(first??"",second??"");
		}

		/// <summary>
		/// Compares ignoring case; 0 means equal.
		/// </summary>
		public int B(string first,string second){
			return string.Compare(first??"",second??"",StringComparison.OrdinalIgnoreCase);
		}
	}
}
