using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace rgo150k{
	/// <summary>
	/// JSON reader with path selection over a parsed document (Json.NET): "/json" is the root,
	/// "/json/name" a member and "/json/[n]" the n-th child, counted from 1. O selects a path
	/// (throwing when it is missing), B selects it when it exists; e, H and S read the selected
	/// node's text, child count and name.
	/// </summary>
	internal sealed class JsonPathReader{
		private JToken root;

		private JToken current;

		private bool decodeStrings=true;

		private bool buildTree=true;

		public JsonPathReader(object owner,object context){
		}

		public void Clear(){
			root=null;
			current=null;
		}

		public void SetBuildTree(bool value){
			buildTree=value;
		}

		/// <summary>
		/// On, string values are read with their escapes decoded; off, as written in the document.
		/// </summary>
		public void SetDecodeStrings(bool value){
			decodeStrings=value;
		}

		public void Parse(string text){
			JsonTextReader reader=new JsonTextReader(new System.IO.StringReader(text));
			reader.DateParseHandling=DateParseHandling.None;
			reader.FloatParseHandling=FloatParseHandling.Decimal;
			root=JToken.ReadFrom(reader);
			current=root;
		}

		public void Select(string path){
			JToken found=Find(path);
			if(found==null){
				throw new ComponentException(0, "JSON path not found: "+path);
			}
			current=found;
		}

		public bool TrySelect(string path){
			JToken found=Find(path);
			if(found!=null){
				current=found;
			}
			return found!=null;
		}

		/// <summary>
		/// The selected node as text: a string in quotes, other values and containers as JSON.
		/// </summary>
		public string GetText(){
			if(current.Type==JTokenType.String){
				return decodeStrings?"\""+(string)current+"\"":current.ToString(Formatting.None);
			}
			return current.ToString(Formatting.None);
		}

		public int GetChildCount(){
			return current is JContainer&&!(current is JProperty)?((JContainer)current).Count:0;
		}

		public string GetName(){
			if(current==root){
				return "json";
			}
			return current.Parent is JProperty?((JProperty)current.Parent).Name:"";
		}

		private JToken Find(string path){
			if(root==null){
				return null;
			}
			string[] parts=path.Split(new char[]{'/'},StringSplitOptions.RemoveEmptyEntries);
			if(parts.Length==0||parts[0]!="json"){
				return null;
			}
			JToken node=root;
			for(int index=1;index<parts.Length&&node!=null;index++){
				string part=parts[index];
				if(part.StartsWith("[")&&part.EndsWith("]")){
					int position=int.Parse(part.Substring(1,part.Length-2))-1;
					JToken child=null;
					if(node is JObject&&position>=0&&position<((JObject)node).Count){
						child=((JObject)node).Properties().ElementAt(position).Value;
					}else if(node is JArray&&position>=0&&position<((JArray)node).Count){
						child=node[position];
					}
					node=child;
				}else{
					node=node is JObject?((JObject)node)[part]:null;
				}
			}
			return node;
		}
	}
}
