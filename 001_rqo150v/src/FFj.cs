using System;

namespace rqo150v
{
	/// <summary>
	/// QBEntityBase under the names the generic operations use.
	/// </summary>
	internal class FFj : QBEntityBase
	{
		protected internal lF bgh { get { return context; } set { context = value; } }
		protected internal tu y { get { return request; } set { request = value; } }
		protected internal string bgi { get { return entityName; } set { entityName = value; } }
		protected internal string Q { get { return objectType; } set { objectType = value; } }
		protected internal string v { get { return lineKey; } set { lineKey = value; } }
		protected internal string F { get { return lineKeyValue; } set { lineKeyValue = value; } }
		protected internal ju S { get { return results; } set { results = value; } }
		protected internal ju P { get { return childTables; } set { childTables = value; } }
		protected internal tu W { get { return pseudoColumnOutputs; } set { pseudoColumnOutputs = value; } }
		protected internal static FyC bgj { get { return operations; } }
		protected internal static jn m { get { return entityCache; } }

		protected internal void U(lF a)
		{
			Initialize(a);
		}

		protected internal string U(string key, bool lastOnly)
		{
			return OutputLineItems(key, lastOnly);
		}

		protected internal void Y(string key)
		{
			OutputCollection(key);
		}

		protected internal void p()
		{
			OutputEntities();
		}

		protected internal void a()
		{
			OutputEntitiesWithChildTables();
		}

		protected internal void i(Fj callback)
		{
			PrepareChildTables(callback);
		}

		protected internal string J()
		{
			return GetIdPrefix();
		}

		protected internal void k(string id)
		{
			ParseCompositeId(id);
		}

		protected internal void n(lF a, string action)
		{
			SetLineBehaviors(a, action);
		}

		protected internal void O(tu input)
		{
			AddDateRange(input);
		}
	}
}
