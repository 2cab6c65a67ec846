using System.Collections;

namespace rgo150k{
	/// <summary>
	/// An object list: r() counts, r(i) gets, RemoveIndex(i) removes, C(n) cuts to n entries.
	/// </summary>
	internal sealed class ObjectList:ArrayList{
		public int GetCount(){
			return Count;
		}

		public object Get(int index){
			return this[index];
		}

		public void Append(object value){
			Add(value);
		}

		public void RemoveIndex(int index){
			RemoveAt(index);
		}

		public void Truncate(int count){
			if(count<Count){
				RemoveRange(count,Count-count);
			}
		}
	}
}
