using System;

namespace rgo150k{
	/// <summary>
	/// Base of the components: config dispatch (Config), the timeout (SetTimeout), the error event (OnError) and
	/// string compares.
	/// </summary>
	internal class ComponentBase:ComponentCore{
		protected internal int timeoutSeconds;

		public ComponentBase(object context){
		}

		protected internal virtual string Config(ConfigSetting property){
			throw new ComponentException(0, "Unknown config setting.");
		}

		public virtual void SetTimeout(int value){
			timeoutSeconds=value;
		}

		public virtual void OnError(int code,string text){
		}

		/// <summary>
		/// Compares exactly; 0 means equal.
		/// </summary>
		public int Compare(string first,string second){
			return string.CompareOrdinal(first??"",second??"");
		}

		/// <summary>
		/// Compares ignoring case; 0 means equal.
		/// </summary>
		public int CompareIgnoreCase(string first,string second){
			return string.Compare(first??"",second??"",StringComparison.OrdinalIgnoreCase);
		}
	}
}
