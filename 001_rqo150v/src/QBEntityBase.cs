using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace rqo150v
{
	internal class QBEntityBase
	{
		protected internal tu pseudoColumnOutputs;

		protected internal void Initialize(lF scriptContext)
		{
			context = scriptContext;
			request = scriptContext.dK();
			Hu.W(scriptContext.dd(), request, false);
			FFi.n(scriptContext, request);
			entityName = scriptContext.sw("entityname");
			if (Hu.Fo(entityName))
			{
				throw new Hk("The name of the entity must be specified to perform a delete.");
			}
			objectType = scriptContext.sw("objecttype");
			lineKey = scriptContext.sw("linekey");
			if (Hu.Fo(lineKey) && objectType.Equals("LineItem"))
			{
				throw new Hk("The line key must be specified if the object type is LineItem.");
			}
		}

		protected internal void SetLineBehaviors(lF scriptContext, string action)
		{
			tu inputs = scriptContext.dd();
			string[] keys = inputs.dq();
			int maxCount = 0;
			for (int i = 0; i < keys.Length; i++)
			{
				if (inputs.ds(keys[i]) > maxCount)
				{
					maxCount = inputs.ds(keys[i]);
				}
			}
			string behavior = "item_behavior";
			if (lineKey.ToLower().Equals("itemlineid") || lineKey.ToLower().Equals("lineitemid"))
			{
				behavior = "item_behavior";
			}
			else if (lineKey.ToLower().Equals("expenselineid"))
			{
				behavior = "expensebehavior";
			}
			else if (lineKey.ToLower().Equals("appliedtorefid"))
			{
				behavior = "appliedto_behavior";
			}
			else if (lineKey.ToLower().Equals("earningsid"))
			{
				behavior = "earningsbehavior";
			}
			else if (lineKey.ToLower().Equals("lineid"))
			{
				behavior = "linebehavior";
			}
			else if (lineKey.ToLower().Equals("shiptoname"))
			{
				behavior = "shiptobehavior";
			}
			else if (lineKey.ToLower().Equals("noteid"))
			{
				behavior = "notebehavior";
			}
			for (int i = 0; i < maxCount; i++)
			{
				request.dK(behavior + "#" + (i + 1), action);
			}
		}

		protected internal string GetBehaviorName(string key)
		{
			string behavior = "";
			if (key.ToLower().Equals("itemlineid") || key.ToLower().Equals("lineitemid"))
			{
				behavior = "item_behavior";
			}
			else if (key.ToLower().Equals("expenselineid"))
			{
				behavior = "expensebehavior";
			}
			else if (key.ToLower().Equals("appliedtorefid"))
			{
				behavior = "appliedto_behavior";
			}
			else if (key.ToLower().Equals("earningsid"))
			{
				behavior = "earningsbehavior";
			}
			else if (key.ToLower().Equals("lineid"))
			{
				behavior = "linebehavior";
			}
			else if (key.ToLower().Equals("shiptoname"))
			{
				behavior = "shiptobehavior";
			}
			else if (key.ToLower().Equals("noteid"))
			{
				behavior = "notebehavior";
			}
			return behavior;
		}

		protected internal void ParseCompositeId(string id)
		{
			string[] parts = Hu.gT(id, "|");
			request.dK("id", parts[0]);
			if (parts.Length > 1)
			{
				lineKeyValue = parts[1];
				request.dK(lineKey, lineKeyValue);
			}
		}

		protected internal void AddProperties(lF scriptContext, Fj callback)
		{
			if (!Hu.Fo(context.sw("listtype")))
			{
				request.dK("objecttype", context.sw("listtype"));
			}
			else if (objectType.Equals("List"))
			{
				request.dK("objecttype", "List");
			}
			else
			{
				request.dK("objecttype", "Txn");
			}
			request.dK("objectname", entityName);
			WS languageService = (WS) scriptContext.sL("language.service");
			tu query = languageService.sd("_query");
			string table = query.dv("table");
			results.Clear();
			tu metaInput = scriptContext.dK();
			metaInput.dK("query:table", table);
			metaInput.dK("connectionobject", FFi.c(context));
			((ly) ((object) context)).r(new yll(), metaInput, callback);
			tu inputs = scriptContext.dd();
			ju collections = new ju();
			for (int i = 0; i < inputs.ds("qbcollections"); i++)
			{
				collections.Add(inputs.db("qbcollections", i));
			}
			string[] aggregateColumns = new string[]{""};
			if (!Hu.Fo(scriptContext.sw("aggregatecolumns")))
			{
				aggregateColumns = Hu.gT(scriptContext.sw("aggregatecolumns"), ",");
			}
			for (int columnIndex = 0; columnIndex < results.S(); columnIndex++)
			{
				ll column = (ll) results.U(columnIndex);
				string columnName = column.g("columnname");
				string isReadOnly = column.g("isreadonly");
				string dataType = column.g("datatype");
				columnName = Replace(columnName, "#", "");
				if (!Hu.Fo(isReadOnly) && isReadOnly.ToLower().Equals("false") && inputs.ds(columnName) > 0)
				{
					for (int valueIndex = 0; valueIndex < inputs.ds(columnName); valueIndex++)
					{
						string property = columnName;
						for (int aggregateIndex = 0; aggregateIndex < aggregateColumns.Length; aggregateIndex++)
						{
							if (aggregateColumns[aggregateIndex].Equals(columnName))
							{
								dataType = "aggregate";
								if (columnName.EndsWith("Aggregate"))
								{
									property = Replace(columnName, "Aggregate", "Ret");
								}
							}
						}
						for (int collectionIndex = 0; collectionIndex < collections.S(); collectionIndex++)
						{
							string collection = (string) collections.U(collectionIndex);
							if (columnName.StartsWith(collection))
							{
								property = Replace(columnName, collection, collection + "#" + (valueIndex + 1));
								break;
							}
						}
						string value = inputs.db(columnName, valueIndex);
						request.dK("property#", property);
						request.dK("propertytype#", dataType);
						if (dataType.Equals("date"))
						{
							request.dK("propertyvalue#", FormatDate(value));
						}
						else if (dataType.Equals("datetime"))
						{
							request.dK("propertyvalue#", FormatDateTime(value));
						}
						else
						{
							request.dK("propertyvalue#", value);
						}
					}
				}
			}
		}

		public void OutputEntities()
		{
			string[] pseudoKeys = pseudoColumnOutputs.dq();
			string[] renames = new string[0];
			if (!Hu.Fo(context.sw("renameoutputs")))
			{
				renames = Hu.gM(context.sw("renameoutputs"), ',');
			}
			for (int i = 0; i < results.S(); i++)
			{
				ll result = (ll) results.U(i);
				ll row = ((tE) ((object) context.dN())).l();
				row.m(result.k());
				for (int k = 0; k < pseudoKeys.Length; k++)
				{
					context.su(pseudoKeys[k], pseudoColumnOutputs.dv(pseudoKeys[k]));
				}
				if (!Hu.Fo(row.S("customfield_name", 1)))
				{
					OutputCustomFields(row, "customfield_name");
				}
				if (objectType.Equals("List"))
				{
					string listId = row.g("listid");
					if (!Hu.Fo(listId))
					{
						context.su("qb:id", listId);
					}
				}
				else if (objectType.Equals("Transaction"))
				{
					string txnId = row.g("txnid");
					if (!Hu.Fo(txnId))
					{
						context.su("qb:id", txnId);
					}
				}
				int r;
				for (r = 0; r < renames.Length; r += 2)
				{
					context.su(renames[r + 1], context.dN().dv(renames[r]));
				}
				context.dx();
			}
		}

		public void OutputEntitiesWithChildTables()
		{
			string[] pseudoKeys = pseudoColumnOutputs.dq();
			for (int i = 0; i < results.S(); i++)
			{
				ll result = (ll) results.U(i);
				ju outputNames = result.R("qb:*");
				int maxCount = 0;
				for (int n = 0; n < outputNames.S(); n++)
				{
					if (result.Y((string) outputNames.h(n)) > maxCount)
					{
						maxCount = result.Y((string) outputNames.h(n));
					}
				}
				for (int index = 1; index <= maxCount; index++)
				{
					for (int k = 0; k < pseudoKeys.Length; k++)
					{
						context.su(pseudoKeys[k], pseudoColumnOutputs.dv(pseudoKeys[k]));
					}
					int count = outputNames.S();
					for (int n = 0; n < count; n++)
					{
						string name = (string) outputNames.h(n);
						if (objectType.Equals("List"))
						{
							if (name.Equals("qb:listid"))
							{
								context.su("id", result.g(name));
							}
						}
						else if (objectType.Equals("Transaction") && name.Equals("qb:txnid"))
						{
							context.su("id", result.g(name));
						}
						int prefixLength = name.IndexOf(':') + 1;
						if (name.Equals("qb:customfield_name"))
						{
							OutputCustomFields(result, name);
						}
						else if (result.Y(name) >= index)
						{
							string value = result.S(name, index);
							if (!Hu.Fo(value))
							{
								string column = jz.S(name, prefixLength);
								bool handled = false;
								int childCount = childTables.S();
								for (int c = 0; c < childCount; c++)
								{
									QBEntityBase.ChildTable child = (QBEntityBase.ChildTable) childTables.U(c);
									if (child.listColumns.ContainsKey(column))
									{
										column = (string) child.listColumns.W(column);
										AppendElement(child.rowBuffer, column, value);
										handled = true;
										break;
									}
								}
								if (!handled)
								{
									context.su(jz.S(name, prefixLength), result.S(name, index));
								}
							}
						}
						else
						{
							context.su(jz.S(name, prefixLength), result.S(name, 1));
						}
					}
					for (int c = 0; c < childTables.S(); c++)
					{
						QBEntityBase.ChildTable child = (QBEntityBase.ChildTable) childTables.U(c);
						WrapRow(child.rowBuffer);
						if (child.rowBuffer.O() > 0)
						{
							child.tableBuffer.du(child.rowBuffer);
							child.rowBuffer.V(0);
						}
					}
				}
				for (int c = 0; c < childTables.S(); c++)
				{
					QBEntityBase.ChildTable child = (QBEntityBase.ChildTable) childTables.U(c);
					if (child.tableBuffer.O() > 0)
					{
						child.tableBuffer.U(0, "<" + child.tableName + ">\r\n");
						child.tableBuffer.du("</" + child.tableName + ">");
					}
					context.su(child.aggregateColumn, child.tableBuffer.ToString());
					child.tableBuffer.V(0);
				}
				context.dx();
			}
		}

		public string OutputLineItems(string key, bool lastOnly)
		{
			string nextPage = "";
			bool found = false;
			string[] pseudoKeys = pseudoColumnOutputs.dq();
			int i;
			if (lastOnly && results.S() > 0)
			{
				i = results.S() - 1;
			}
			else
			{
				i = 0;
			}
			for (; i < results.S(); i++)
			{
				ll result = (ll) results.U(i);
				if (lineKeyValue.Equals("") || result.g(key).Equals(lineKeyValue))
				{
					ll row = ((tE) ((object) context.dN())).l();
					row.m(result.k());
					for (int k = 0; k < pseudoKeys.Length; k++)
					{
						context.su(pseudoKeys[k], pseudoColumnOutputs.dv(pseudoKeys[k]));
					}
					string idColumn = "";
					if (!Hu.Fo(row.g("id")))
					{
						idColumn = "id";
					}
					else if (!Hu.Fo(row.g("txnid")))
					{
						idColumn = "txnid";
					}
					else if (!Hu.Fo(row.g("listid")))
					{
						idColumn = "listid";
					}
					if (!Hu.Fo(idColumn) && !Hu.Fo(key) && !Hu.Fo(row.g(key)))
					{
						string prefix = GetIdPrefix();
						context.su(prefix + "id", row.g(idColumn));
						context.su("qb:id", row.g(idColumn) + "|" + row.g(key));
					}
					if (!Hu.Fo(row.S("customfield_name", 1)))
					{
						OutputCustomFields(result, "customfield_name");
					}
					for (int n = 1; n < row.Y("itemcustomfields") + 1; n++)
					{
						if (!Hu.Fo(row.S("itemcustomfields", n)))
						{
							string customFields = ConvertDataExt(row.S("itemcustomfields", n));
							if (!customFields.Equals(""))
							{
								context.su("itemcustomfields", customFields);
							}
						}
					}
					if (!Hu.Fo(row.g(idColumn)))
					{
						context.dx();
						nextPage = "";
						found = !lineKeyValue.Equals("");
					}
					else if (!found)
					{
						nextPage = row.g("rows@next");
						row.b("rows@next");
					}
				}
			}
			return nextPage;
		}

		public void OutputCollection(string key)
		{
			string[] pseudoKeys = pseudoColumnOutputs.dq();
			for (int i = 0; i < results.S(); i++)
			{
				ll result = (ll) results.U(i);
				ju outputNames = result.R("qb:*");
				for (int index = 1; index <= result.Y(key); index++)
				{
					if (lineKeyValue.Equals("") || result.S(key, index).Equals(lineKeyValue))
					{
						for (int k = 0; k < pseudoKeys.Length; k++)
						{
							context.su(pseudoKeys[k], pseudoColumnOutputs.dv(pseudoKeys[k]));
						}
						for (int n = 0; n < outputNames.S(); n++)
						{
							string name = (string) outputNames.h(n);
							if (name.Equals("qb:id") || name.Equals("qb:txnid") || name.Equals("qb:listid"))
							{
								string prefix = GetIdPrefix();
								context.su(prefix + "id", result.g(name));
								context.su("id", result.g(name) + "|" + result.S(key, index));
							}
							else if (name.Equals("itemcustomfields"))
							{
								string customFields = ConvertDataExt(result.S(name, index));
								if (!customFields.Equals(""))
								{
									context.su("itemcustomfields", customFields);
								}
							}
							else if (result.Y(name) == 1)
							{
								context.su(jz.S(name, 3), result.g(name));
							}
							else
							{
								context.su(jz.S(name, 3), result.S(name, index));
							}
						}
						context.dx();
					}
				}
			}
		}

		private void WrapRow(RD buffer)
		{
			if (buffer.O() > 0)
			{
				buffer.U(0, "  <Row>\r\n");
				buffer.du("  </Row>\r\n");
			}
		}

		private void AppendElement(RD buffer, string name, string value)
		{
			buffer.du("    <" + name + ">" + XmlEncode(value) + "</" + name + ">\r\n");
		}

		public void AddDateRange(tu input)
		{
			if (!Hu.Fo(context.sw("startdate")))
			{
				input.dK("starttxndate", io.Y(context.sw("startdate")).bY("yyyy-MM-dd"));
			}
			if (!Hu.Fo(context.sw("enddate")))
			{
				input.dK("endtxndate", io.Y(context.sw("enddate")).bY("yyyy-MM-dd"));
			}
		}

		public void PrepareChildTables(Fj callback)
		{
			if (!Hu.Fo(context.sw("aggregatecolumns")) && !Hu.Fo(context.sw("childtables")))
			{
				string tablesWithLines = "";
				string[] aggregateColumns = Hu.gT(context.sw("aggregatecolumns"), ",");
				string[] childTableNames = Hu.gT(context.sw("childtables"), ",");
				string[] childLineKeys = Hu.gT(context.sw("childlinekeys"), ",");
				if (aggregateColumns.Length >= 1 && aggregateColumns.Length == childTableNames.Length)
				{
					for (int i = 0; i < childTableNames.Length; i++)
					{
						QBEntityBase.ChildTable child = new QBEntityBase.ChildTable();
						child.tableName = childTableNames[i];
						child.aggregateColumn = aggregateColumns[i];
						child.lineKey = i < childLineKeys.Length ? childLineKeys[i] : "";
						results.Clear();
						tu metaInput = context.dK();
						metaInput.dK("query:table", child.tableName);
						metaInput.dK("connectionobject", FFi.c(context));
						((ly) ((object) context)).r(new yll(), metaInput, callback);
						ju columns = results;
						for (int c = 0; c < columns.S(); c++)
						{
							ll column = (ll) columns.U(c);
							string columnName = column.g("columnname");
							string isList = column.g("islist");
							if (!Hu.Fo(isList) && isList.Equals("true"))
							{
								child.listColumns.g(columnName.ToLower(), columnName);
							}
						}
						string aggregateXml = context.sw(child.aggregateColumn);
						if (!Hu.Fo(aggregateXml))
						{
							tablesWithLines = tablesWithLines + child.tableName + ",";
							ParseChildTable(child.tableName, child.aggregateColumn, aggregateXml, child.lineKey);
							request.dN(child.aggregateColumn);
						}
						childTables.Add(child);
					}
				}
				request.dK("deleteabsentlines", tablesWithLines);
			}
		}

		private void OutputCustomFields(ll row, string nameColumn)
		{
			string customFields = "";
			for (int i = 1; i <= row.Y(nameColumn); i++)
			{
				string name = XmlEncode(row.S(nameColumn, i));
				string value = XmlEncode(row.S("customfield_value", i));
				customFields = customFields + "<CustomField><Name>" + name + "</Name><Value>" + value + "</Value></CustomField>";
			}
			context.su("customfields", customFields);
		}

		protected internal void AddCustomFields(tu input, lF scriptContext)
		{
			if (!Hu.Fo(scriptContext.sw("customfields")))
			{
				string customFields = scriptContext.sw("customfields");
				ylW reader = new ylW();
				reader.gt("<Item>" + customFields + "</Item>");
				reader.Z("/");
				int count = reader.D();
				try
				{
					for (int i = 1; i < count + 1; i++)
					{
						reader.Z("/Item/CustomField[" + i + "]/Name");
						string name = reader.k();
						if (!Hu.Fo(name))
						{
							input.dK("customfield_name#", XmlDecode(name));
						}
						else
						{
							continue;
						}
						reader.Z("/Item/CustomField[" + i + "]/Value");
						string value = reader.k();
						if (Hu.Fo(value))
						{
							input.dK("customfield_value#", "");
						}
						else
						{
							input.dK("customfield_value#", XmlDecode(value));
						}
					}
				}
				catch (System.Exception)
				{
					throw new Hk("the custom fields have an invalid format.");
				}
			}
		}

		protected internal string ConvertDataExt(string xml)
		{
			string customFields = "";
			xml = "<Item>" + xml + "</Item>";
			ylW reader = new ylW();
			reader.gt(xml);
			reader.Z("/Item");
			if (reader.D() > 0)
			{
				int count = reader.D();
				for (int i = 1; i <= count; i++)
				{
					reader.Z("/Item/DataExtRet[" + i + "]/DataExtName");
					string name = reader.k();
					reader.Z("/Item/DataExtRet[" + i + "]/DataExtValue");
					string value = reader.k();
					customFields = customFields + "<CustomField><Name>" + name + "</Name><Value>" + value + "</Value></CustomField>";
				}
			}
			return customFields;
		}

		protected internal void ParseChildTable(string tableName, string columnName, string xml, string lineKeyName)
		{
			ylW reader = new ylW();
			reader.gt(xml);
			lineKeyName = lineKeyName.ToLower();
			string behavior = this.GetBehaviorName(lineKeyName);
			try
			{
				string tablePath = "/" + tableName;
				reader.Z(tablePath);
				int rowLimit = reader.D() + 1;
				for (int row = 1; row < rowLimit; row++)
				{
					reader.Z(tablePath + "/Row[" + row + "]");
					int fieldLimit = reader.D() + 1;
					bool hasLineKey = false;
					for (int field = 1; field < fieldLimit; field++)
					{
						reader.Z(tablePath + "/Row[" + row + "]/[" + field + "]");
						request.C(reader.t(), XmlDecode(reader.k()), row - 1);
						if (reader.t().ToLower().Equals(lineKeyName))
						{
							hasLineKey = true;
						}
					}
					if (!behavior.Equals(""))
					{
						if (hasLineKey)
						{
							request.C(behavior, "UPDATE", row - 1);
						}
						else
						{
							request.C(behavior, "ADD", row - 1);
						}
					}
				}
			}
			catch (System.Exception)
			{
				throw new Hk("The input for " + columnName + " could not be parsed.");
			}
		}

		protected internal string GetIdPrefix()
		{
			string prefix = entityName;
			if (entityName.Equals("BillPaymentCheck") || entityName.Equals("BillPaymentCreditCard"))
			{
				prefix = "BillPayment";
			}
			else if (entityName.Equals("CreditCardCredit"))
			{
				prefix = "CCCredit";
			}
			else if (entityName.Equals("CreditCardCharge"))
			{
				prefix = "CCCharge";
			}
			return prefix;
		}

		public string XmlEncode(string text)
		{
			text = Replace(text, "&", "&amp;");
			text = Replace(text, "\"", "&quot;");
			text = Replace(text, "'", "&apos;");
			text = Replace(text, "<", "&lt;");
			text = Replace(text, ">", "&gt;");
			return text;
		}

		public string XmlDecode(string text)
		{
			text = Replace(text, "&quot;", "\"");
			text = Replace(text, "&apos;", "'");
			text = Replace(text, "&lt;", "<");
			text = Replace(text, "&gt;", ">");
			text = Replace(text, "&amp;", "&");
			return text;
		}

		public string Replace(string text, string oldValue, string newValue)
		{
			string result;
			if (Hu.Fo(oldValue))
			{
				result = text;
			}
			else
			{
				text = Hu.a(text, oldValue, newValue);
				result = text;
			}
			return result;
		}

		protected internal string FormatDate(string value)
		{
			return dateParser.J(value).bY("yyyy-MM-dd");
		}

		protected internal string FormatDateTime(string value)
		{
			return dateParser.J(value).bY("");
		}

		protected internal ju results = new ju();
		protected internal ju childTables = new ju();
		protected internal lF context = null;
		protected internal tu request = null;
		protected internal string entityName = "";
		protected internal string objectType = "";
		protected internal string lineKeyValue = "";
		protected internal string lineKey = "";
		private io dateParser = new io();

		public QBEntityBase()
		{
		}

		protected internal static jn entityCache = new jn();
		protected internal static string[] filterColumns = new string[] { "OpeningBalance", "OpeningDate", "ActiveStatus", "StartModifiedDate", "EndModifiedDate", "StartTxnDate", "EndTxnDate" };
		protected internal static FyC operations = new FyC();

		protected internal sealed class ChildTable
		{
			public string tableName = "";
			public string aggregateColumn = "";
			public jn listColumns = new jn();
			public RD rowBuffer = new RD(512);
			public RD tableBuffer = new RD(512);
			public string lineKey = "";

			public ChildTable()
			{
			}
		}
	}
}
