using System.Collections.Generic;

namespace rgo150k{
	/// <summary>
	/// A list of strings; V(n) cuts it to n entries.
	/// </summary>
	internal sealed class StringList{
		private List<string> items=new List<string>();

		public int GetCount(){
			return items.Count;
		}

		public string Get(int index){
			return items[index];
		}

		public void Add(string value){
			items.Add(value);
		}

		public void Truncate(int count){
			if(count<items.Count){
				items.RemoveRange(count,items.Count-count);
			}
		}
	}
}
