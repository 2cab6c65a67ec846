using System.Collections.Generic;

namespace rgo150k{
	/// <summary>
	/// A list of strings; V(n) cuts it to n entries.
	/// </summary>
	internal sealed class vXY{
		private List<string> items=new List<string>();

		public int K(){
			return items.Count;
		}

		public string K(int index){
			return items[index];
		}

		public void P(string value){
			items.Add(value);
		}

		public void V(int count){
			if(count<items.Count){
				items.RemoveRange(count,items.Count-count);
			}
		}
	}
}
