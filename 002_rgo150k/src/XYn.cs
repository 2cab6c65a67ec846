using System.Collections;

namespace rgo150k{
	/// <summary>
	/// An object list: r() counts, r(i) gets, B(i) removes, C(n) cuts to n entries.
	/// </summary>
	internal sealed class XYn:ArrayList{
		public int r(){
			return Count;
		}

		public object r(int index){
			return this[index];
		}

		public void n(object value){
			Add(value);
		}

		public void B(int index){
			RemoveAt(index);
		}

		public void C(int count){
			if(count<Count){
				RemoveRange(count,Count-count);
			}
		}
	}
}
