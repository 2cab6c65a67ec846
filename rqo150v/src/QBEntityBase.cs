using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace rqo150v
{
	internal class QBEntityBase
	{
		protected internal AttributeItem pseudoColumnOutputs;

		/// <summary>
		/// The request copies every input before the connection settings are added. entityname is
		/// always required. linekey is required only when objecttype is "LineItem".
		/// </summary>
		protected internal void Initialize(IScriptContext scriptContext)
		{
			context = scriptContext;
			request = scriptContext.NewItem();
			InputHelper.CopyAttributes(scriptContext.GetInputs(), request, false);
			RequestDefaults.AddConnectionSettings(scriptContext, request);
			entityName = scriptContext.GetInput("entityname");
			if (InputHelper.IsEmpty(entityName))
			{
				throw new QBOperationException("The name of the entity must be specified to perform a delete.");
			}
			objectType = scriptContext.GetInput("objecttype");
			lineKey = scriptContext.GetInput("linekey");
			if (InputHelper.IsEmpty(lineKey) && objectType.Equals("LineItem"))
			{
				throw new QBOperationException("The line key must be specified if the object type is LineItem.");
			}
		}

		/// <summary>
		/// Sets the behavior at #1 through #N, where N is the largest value count of any input, so
		/// every line any input addresses gets the action; for example inputs with 3 values set
		/// item_behavior#1 to #3. Unknown line keys fall back to "item_behavior", unlike
		/// GetBehaviorName, which returns "".
		/// </summary>
		protected internal void SetLineBehaviors(IScriptContext scriptContext, string action)
		{
			AttributeItem inputs = scriptContext.GetInputs();
			string[] keys = inputs.GetNames();
			int maxCount = 0;
			for (int i = 0; i < keys.Length; i++)
			{
				if (inputs.CountValues(keys[i]) > maxCount)
				{
					maxCount = inputs.CountValues(keys[i]);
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
				request.SetValue(behavior + "#" + (i + 1), action);
			}
		}

		/// <summary>
		/// Case-insensitive. Returns "" for an unknown key, which ParseChildTable takes as "set no
		/// behavior".
		/// </summary>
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

		/// <summary>
		/// Splits a composite id such as "123|45" into the request id "123" and the line key value
		/// "45". Only the first two parts are used. Without a "|", lineKeyValue keeps whatever it
		/// held before.
		/// </summary>
		protected internal void ParseCompositeId(string id)
		{
			string[] parts = InputHelper.Split(id, "|");
			request.SetValue("id", parts[0]);
			if (parts.Length > 1)
			{
				lineKeyValue = parts[1];
				request.SetValue(lineKey, lineKeyValue);
			}
		}

		/// <summary>
		/// The listtype input takes precedence for objecttype; otherwise "List" stays "List" and
		/// any other type is sent as "Txn". results is cleared before the metadata run, and the
		/// loop below reads results as column descriptions.
		/// </summary>
		protected internal void AddProperties(IScriptContext scriptContext, IRowReceiver callback)
		{
			if (!InputHelper.IsEmpty(context.GetInput("listtype")))
			{
				request.SetValue("objecttype", context.GetInput("listtype"));
			}
			else if (objectType.Equals("List"))
			{
				request.SetValue("objecttype", "List");
			}
			else
			{
				request.SetValue("objecttype", "Txn");
			}
			request.SetValue("objectname", entityName);
			ScriptLanguageService languageService = (ScriptLanguageService) scriptContext.GetService("language.service");
			AttributeItem query = languageService.GetItem("_query");
			string table = query.GetValue("table");
			results.Clear();
			AttributeItem metaInput = scriptContext.NewItem();
			metaInput.SetValue("query:table", table);
			metaInput.SetValue("connectionobject", RequestDefaults.GetConnectionString(context));
			((ScriptRunner) ((object) context)).RunOperation(new yll(), metaInput, callback);
			AttributeItem inputs = scriptContext.GetInputs();
			ArrayList collections = new ArrayList();
			for (int i = 0; i < inputs.CountValues("qbcollections"); i++)
			{
				collections.Add(inputs.GetValueAt("qbcollections", i));
			}
			// Defaults to one empty entry, so the loop below matches only an empty column name.
			string[] aggregateColumns = new string[]{""};
			if (!InputHelper.IsEmpty(scriptContext.GetInput("aggregatecolumns")))
			{
				aggregateColumns = InputHelper.Split(scriptContext.GetInput("aggregatecolumns"), ",");
			}
			for (int columnIndex = 0; columnIndex < results.Count; columnIndex++)
			{
				AttributeList column = (AttributeList) results[columnIndex];
				string columnName = column.GetValue("columnname");
				string isReadOnly = column.GetValue("isreadonly");
				string dataType = column.GetValue("datatype");
				columnName = Replace(columnName, "#", "");
				// Only columns whose isreadonly is "false", in any case, and that have input
				// values are sent, one property entry per value.
				if (!InputHelper.IsEmpty(isReadOnly) && isReadOnly.ToLower().Equals("false") && inputs.CountValues(columnName) > 0)
				{
					for (int valueIndex = 0; valueIndex < inputs.CountValues(columnName); valueIndex++)
					{
						string property = columnName;
						for (int aggregateIndex = 0; aggregateIndex < aggregateColumns.Length; aggregateIndex++)
						{
							if (aggregateColumns[aggregateIndex].Equals(columnName))
							{
								// A column listed in aggregatecolumns is sent as "aggregate", and
								// a name ending in "Aggregate" becomes "...Ret"; for example
								// "LineAggregate" becomes "LineRet".
								dataType = "aggregate";
								if (columnName.EndsWith("Aggregate"))
								{
									property = Replace(columnName, "Aggregate", "Ret");
								}
							}
						}
						// The first matching collection prefix gets the 1-based value index; for
						// example collection "Line", column "LineAmount" and the second value give
						// "Line#2Amount".
						for (int collectionIndex = 0; collectionIndex < collections.Count; collectionIndex++)
						{
							string collection = (string) collections[collectionIndex];
							if (columnName.StartsWith(collection))
							{
								property = Replace(columnName, collection, collection + "#" + (valueIndex + 1));
								break;
							}
						}
						string value = inputs.GetValueAt(columnName, valueIndex);
						// Each value writes one entry to each of the three property names in the
						// same pass.
						request.SetValue("property#", property);
						request.SetValue("propertytype#", dataType);
						// Date values are sent as yyyy-MM-dd and datetime values in the parser's
						// default format; other types are sent verbatim.
						if (dataType.Equals("date"))
						{
							request.SetValue("propertyvalue#", FormatDate(value));
						}
						else if (dataType.Equals("datetime"))
						{
							request.SetValue("propertyvalue#", FormatDateTime(value));
						}
						else
						{
							request.SetValue("propertyvalue#", value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Emits one row per result, with its entries merged into the current row and the
		/// pseudo-column outputs set again on every row. renameoutputs is a comma list of
		/// source,target pairs; for example "a,b,c,d" copies a to b and c to d.
		/// </summary>
		public void OutputEntities()
		{
			string[] pseudoKeys = pseudoColumnOutputs.GetNames();
			string[] renames = new string[0];
			if (!InputHelper.IsEmpty(context.GetInput("renameoutputs")))
			{
				renames = InputHelper.SplitAtChar(context.GetInput("renameoutputs"), ',');
			}
			for (int i = 0; i < results.Count; i++)
			{
				AttributeList result = (AttributeList) results[i];
				AttributeList row = ((OpenAttributeItem) ((object) context.GetCurrentRow())).GetAttributes();
				row.AddEntries(result.GetEntries());
				for (int k = 0; k < pseudoKeys.Length; k++)
				{
					context.SetOutput(pseudoKeys[k], pseudoColumnOutputs.GetValue(pseudoKeys[k]));
				}
				// Custom fields are output only when the first (1-based) customfield_name value is
				// non-empty.
				if (!InputHelper.IsEmpty(row.GetValueAt("customfield_name", 1)))
				{
					OutputCustomFields(row, "customfield_name");
				}
				if (objectType.Equals("List"))
				{
					string listId = row.GetValue("listid");
					if (!InputHelper.IsEmpty(listId))
					{
						context.SetOutput("qb:id", listId);
					}
				}
				else if (objectType.Equals("Transaction"))
				{
					string txnId = row.GetValue("txnid");
					if (!InputHelper.IsEmpty(txnId))
					{
						context.SetOutput("qb:id", txnId);
					}
				}
				int renameIndex;
				for (renameIndex = 0; renameIndex < renames.Length; renameIndex += 2)
				{
					context.SetOutput(renames[renameIndex + 1], context.GetCurrentRow().GetValue(renames[renameIndex]));
				}
				context.EmitRow();
			}
		}

		/// <summary>
		/// Emits one row per result. Each index from 1 to the largest value count among its qb:*
		/// names is one pass. A value whose column is a list column of a child table goes into that
		/// table's row buffer as an element; other values go to the outputs. Names with fewer
		/// values than the index output their first value.
		/// </summary>
		public void OutputEntitiesWithChildTables()
		{
			string[] pseudoKeys = pseudoColumnOutputs.GetNames();
			for (int i = 0; i < results.Count; i++)
			{
				AttributeList result = (AttributeList) results[i];
				ArrayList outputNames = result.FindNames("qb:*");
				int maxCount = 0;
				for (int n = 0; n < outputNames.Count; n++)
				{
					if (result.CountValues((string) outputNames[n]) > maxCount)
					{
						maxCount = result.CountValues((string) outputNames[n]);
					}
				}
				for (int index = 1; index <= maxCount; index++)
				{
					for (int k = 0; k < pseudoKeys.Length; k++)
					{
						context.SetOutput(pseudoKeys[k], pseudoColumnOutputs.GetValue(pseudoKeys[k]));
					}
					int count = outputNames.Count;
					for (int n = 0; n < count; n++)
					{
						string name = (string) outputNames[n];
						if (objectType.Equals("List"))
						{
							if (name.Equals("qb:listid"))
							{
								context.SetOutput("id", result.GetValue(name));
							}
						}
						else if (objectType.Equals("Transaction") && name.Equals("qb:txnid"))
						{
							context.SetOutput("id", result.GetValue(name));
						}
						// Strips everything up to the first colon; for example "qb:amount" gives 3
						// and outputs "amount".
						int prefixLength = name.IndexOf(':') + 1;
						if (name.Equals("qb:customfield_name"))
						{
							OutputCustomFields(result, name);
						}
						else if (result.CountValues(name) >= index)
						{
							string value = result.GetValueAt(name, index);
							if (!InputHelper.IsEmpty(value))
							{
								string column = SubstringHelper.From(name, prefixLength);
								bool handled = false;
								int childCount = childTables.Count;
								for (int childIndex = 0; childIndex < childCount; childIndex++)
								{
									QBEntityBase.ChildTable child = (QBEntityBase.ChildTable) childTables[childIndex];
									// listColumns keys are stored lower-cased, so only a
									// lower-case column name matches. The element is written with
									// the stored original spelling.
									if (child.listColumns.ContainsKey(column))
									{
										column = (string) child.listColumns[column];
										AppendElement(child.rowBuffer, column, value);
										handled = true;
										break;
									}
								}
								if (!handled)
								{
									context.SetOutput(SubstringHelper.From(name, prefixLength), result.GetValueAt(name, index));
								}
							}
						}
						else
						{
							context.SetOutput(SubstringHelper.From(name, prefixLength), result.GetValueAt(name, 1));
						}
					}
					for (int childIndex = 0; childIndex < childTables.Count; childIndex++)
					{
						QBEntityBase.ChildTable child = (QBEntityBase.ChildTable) childTables[childIndex];
						// Wraps the row before the length check; an empty buffer stays empty and
						// adds no Row element.
						WrapRow(child.rowBuffer);
						if (child.rowBuffer.GetLength() > 0)
						{
							child.tableBuffer.Append(child.rowBuffer);
							child.rowBuffer.SetLength(0);
						}
					}
				}
				for (int childIndex = 0; childIndex < childTables.Count; childIndex++)
				{
					QBEntityBase.ChildTable child = (QBEntityBase.ChildTable) childTables[childIndex];
					if (child.tableBuffer.GetLength() > 0)
					{
						// The table tag is added only when rows exist, so a table with no rows
						// outputs "".
						child.tableBuffer.Insert(0, "<" + child.tableName + ">\r\n");
						child.tableBuffer.Append("</" + child.tableName + ">");
					}
					context.SetOutput(child.aggregateColumn, child.tableBuffer.ToString());
					child.tableBuffer.SetLength(0);
				}
				context.EmitRow();
			}
		}

		/// <summary>
		/// Emits the results whose key value matches lineKeyValue, or all of them when it is empty;
		/// with lastOnly only the last result is checked. Only rows with a value in the id column
		/// are emitted. The returned paging value comes from rows@next on rows without one, and is
		/// reset to "" after each emitted row.
		/// </summary>
		public string OutputLineItems(string key, bool lastOnly)
		{
			string nextPage = "";
			bool found = false;
			string[] pseudoKeys = pseudoColumnOutputs.GetNames();
			int i;
			if (lastOnly && results.Count > 0)
			{
				i = results.Count - 1;
			}
			else
			{
				i = 0;
			}
			for (; i < results.Count; i++)
			{
				AttributeList result = (AttributeList) results[i];
				if (lineKeyValue.Equals("") || result.GetValue(key).Equals(lineKeyValue))
				{
					AttributeList row = ((OpenAttributeItem) ((object) context.GetCurrentRow())).GetAttributes();
					row.AddEntries(result.GetEntries());
					for (int k = 0; k < pseudoKeys.Length; k++)
					{
						context.SetOutput(pseudoKeys[k], pseudoColumnOutputs.GetValue(pseudoKeys[k]));
					}
					// The id column is chosen in this order: id, then txnid, then listid.
					string idColumn = "";
					if (!InputHelper.IsEmpty(row.GetValue("id")))
					{
						idColumn = "id";
					}
					else if (!InputHelper.IsEmpty(row.GetValue("txnid")))
					{
						idColumn = "txnid";
					}
					else if (!InputHelper.IsEmpty(row.GetValue("listid")))
					{
						idColumn = "listid";
					}
					if (!InputHelper.IsEmpty(idColumn) && !InputHelper.IsEmpty(key) && !InputHelper.IsEmpty(row.GetValue(key)))
					{
						string prefix = GetIdPrefix();
						context.SetOutput(prefix + "id", row.GetValue(idColumn));
						// Composite id "id|linekey", the same shape ParseCompositeId splits.
						context.SetOutput("qb:id", row.GetValue(idColumn) + "|" + row.GetValue(key));
					}
					if (!InputHelper.IsEmpty(row.GetValueAt("customfield_name", 1)))
					{
						OutputCustomFields(result, "customfield_name");
					}
					for (int n = 1; n < row.CountValues("itemcustomfields") + 1; n++)
					{
						if (!InputHelper.IsEmpty(row.GetValueAt("itemcustomfields", n)))
						{
							string customFields = ConvertDataExt(row.GetValueAt("itemcustomfields", n));
							if (!customFields.Equals(""))
							{
								context.SetOutput("itemcustomfields", customFields);
							}
						}
					}
					if (!InputHelper.IsEmpty(row.GetValue(idColumn)))
					{
						context.EmitRow();
						nextPage = "";
						// Once a filtered line has been emitted, later rows without an id no
						// longer overwrite the paging value.
						found = !lineKeyValue.Equals("");
					}
					else if (!found)
					{
						nextPage = row.GetValue("rows@next");
						row.Remove("rows@next");
					}
				}
			}
			return nextPage;
		}

		/// <summary>
		/// Emits one row per 1-based value of key that matches lineKeyValue, or every value when it
		/// is empty. Names with a single value repeat on every row; others take the value at the
		/// same index. From(name, 3) drops the "qb:" prefix.
		/// </summary>
		public void OutputCollection(string key)
		{
			string[] pseudoKeys = pseudoColumnOutputs.GetNames();
			for (int i = 0; i < results.Count; i++)
			{
				AttributeList result = (AttributeList) results[i];
				ArrayList outputNames = result.FindNames("qb:*");
				for (int index = 1; index <= result.CountValues(key); index++)
				{
					if (lineKeyValue.Equals("") || result.GetValueAt(key, index).Equals(lineKeyValue))
					{
						for (int k = 0; k < pseudoKeys.Length; k++)
						{
							context.SetOutput(pseudoKeys[k], pseudoColumnOutputs.GetValue(pseudoKeys[k]));
						}
						for (int n = 0; n < outputNames.Count; n++)
						{
							string name = (string) outputNames[n];
							if (name.Equals("qb:id") || name.Equals("qb:txnid") || name.Equals("qb:listid"))
							{
								string prefix = GetIdPrefix();
								context.SetOutput(prefix + "id", result.GetValue(name));
								context.SetOutput("id", result.GetValue(name) + "|" + result.GetValueAt(key, index));
							}
							else if (name.Equals("itemcustomfields"))
							{
								string customFields = ConvertDataExt(result.GetValueAt(name, index));
								if (!customFields.Equals(""))
								{
									context.SetOutput("itemcustomfields", customFields);
								}
							}
							else if (result.CountValues(name) == 1)
							{
								context.SetOutput(SubstringHelper.From(name, 3), result.GetValue(name));
							}
							else
							{
								context.SetOutput(SubstringHelper.From(name, 3), result.GetValueAt(name, index));
							}
						}
						context.EmitRow();
					}
				}
			}
		}

		private void WrapRow(StringBuffer buffer)
		{
			if (buffer.GetLength() > 0)
			{
				buffer.Insert(0, "  <Row>\r\n");
				buffer.Append("  </Row>\r\n");
			}
		}

		private void AppendElement(StringBuffer buffer, string name, string value)
		{
			buffer.Append("    <" + name + ">" + XmlEncode(value) + "</" + name + ">\r\n");
		}

		/// <summary>
		/// Each date is sent as yyyy-MM-dd; an empty input leaves its filter unset.
		/// </summary>
		public void AddDateRange(AttributeItem input)
		{
			if (!InputHelper.IsEmpty(context.GetInput("startdate")))
			{
				input.SetValue("starttxndate", InputDate.FromText(context.GetInput("startdate")).Format("yyyy-MM-dd"));
			}
			if (!InputHelper.IsEmpty(context.GetInput("enddate")))
			{
				input.SetValue("endtxndate", InputDate.FromText(context.GetInput("enddate")).Format("yyyy-MM-dd"));
			}
		}

		/// <summary>
		/// Runs only when both aggregatecolumns and childtables are given. They pair by position
		/// and must have the same count; otherwise no child table is built, but deleteabsentlines
		/// is still set, to "". childlinekeys may be shorter, and missing keys become "".
		/// </summary>
		public void PrepareChildTables(IRowReceiver callback)
		{
			if (!InputHelper.IsEmpty(context.GetInput("aggregatecolumns")) && !InputHelper.IsEmpty(context.GetInput("childtables")))
			{
				string tablesWithLines = "";
				string[] aggregateColumns = InputHelper.Split(context.GetInput("aggregatecolumns"), ",");
				string[] childTableNames = InputHelper.Split(context.GetInput("childtables"), ",");
				string[] childLineKeys = InputHelper.Split(context.GetInput("childlinekeys"), ",");
				if (aggregateColumns.Length >= 1 && aggregateColumns.Length == childTableNames.Length)
				{
					for (int i = 0; i < childTableNames.Length; i++)
					{
						QBEntityBase.ChildTable child = new QBEntityBase.ChildTable();
						child.tableName = childTableNames[i];
						child.aggregateColumn = aggregateColumns[i];
						child.lineKey = i < childLineKeys.Length ? childLineKeys[i] : "";
						// The metadata run refills results with this table's columns. The list
						// columns found are recorded lower-case to original, for the output
						// lookup.
						results.Clear();
						AttributeItem metaInput = context.NewItem();
						metaInput.SetValue("query:table", child.tableName);
						metaInput.SetValue("connectionobject", RequestDefaults.GetConnectionString(context));
						((ScriptRunner) ((object) context)).RunOperation(new yll(), metaInput, callback);
						ArrayList columns = results;
						for (int columnIndex = 0; columnIndex < columns.Count; columnIndex++)
						{
							AttributeList column = (AttributeList) columns[columnIndex];
							string columnName = column.GetValue("columnname");
							string isList = column.GetValue("islist");
							if (!InputHelper.IsEmpty(isList) && isList.Equals("true"))
							{
								child.listColumns[columnName.ToLower()] = columnName;
							}
						}
						string aggregateXml = context.GetInput(child.aggregateColumn);
						if (!InputHelper.IsEmpty(aggregateXml))
						{
							// Only tables with input XML are listed for deleteabsentlines, for
							// example "Line,Expense,". Their aggregate column is removed from the
							// request after it is parsed into line values.
							tablesWithLines = tablesWithLines + child.tableName + ",";
							ParseChildTable(child.tableName, child.aggregateColumn, aggregateXml, child.lineKey);
							request.Remove(child.aggregateColumn);
						}
						// Tables without input are still kept so their lines appear in the output.
						childTables.Add(child);
					}
				}
				request.SetValue("deleteabsentlines", tablesWithLines);
			}
		}

		/// <summary>
		/// Pairs names and values by 1-based index into CustomField elements, XML-encoding both,
		/// and sets the customfields output.
		/// </summary>
		private void OutputCustomFields(AttributeList row, string nameColumn)
		{
			string customFields = "";
			for (int i = 1; i <= row.CountValues(nameColumn); i++)
			{
				string name = XmlEncode(row.GetValueAt(nameColumn, i));
				string value = XmlEncode(row.GetValueAt("customfield_value", i));
				customFields = customFields + "<CustomField><Name>" + name + "</Name><Value>" + value + "</Value></CustomField>";
			}
			context.SetOutput("customfields", customFields);
		}

		/// <summary>
		/// Entries with an empty name are skipped before any value is written, so names and values
		/// stay paired. A failure while reading entries becomes QBOperationException.
		/// </summary>
		protected internal void AddCustomFields(AttributeItem input, IScriptContext scriptContext)
		{
			if (!InputHelper.IsEmpty(scriptContext.GetInput("customfields")))
			{
				string customFields = scriptContext.GetInput("customfields");
				XmlPathReader reader = new XmlPathReader();
				reader.Load("<Item>" + customFields + "</Item>");
				reader.Select("/");
				int count = reader.CountChildren();
				try
				{
					for (int i = 1; i < count + 1; i++)
					{
						reader.Select("/Item/CustomField[" + i + "]/Name");
						string name = reader.GetText();
						if (!InputHelper.IsEmpty(name))
						{
							input.SetValue("customfield_name#", XmlDecode(name));
						}
						else
						{
							continue;
						}
						reader.Select("/Item/CustomField[" + i + "]/Value");
						string value = reader.GetText();
						if (InputHelper.IsEmpty(value))
						{
							input.SetValue("customfield_value#", "");
						}
						else
						{
							input.SetValue("customfield_value#", XmlDecode(value));
						}
					}
				}
				catch (System.Exception)
				{
					throw new QBOperationException("the custom fields have an invalid format.");
				}
			}
		}

		/// <summary>
		/// Maps each DataExtRet child to a CustomField element. Input with no children gives "".
		/// </summary>
		protected internal string ConvertDataExt(string xml)
		{
			string customFields = "";
			xml = "<Item>" + xml + "</Item>";
			XmlPathReader reader = new XmlPathReader();
			reader.Load(xml);
			reader.Select("/Item");
			if (reader.CountChildren() > 0)
			{
				int count = reader.CountChildren();
				for (int i = 1; i <= count; i++)
				{
					reader.Select("/Item/DataExtRet[" + i + "]/DataExtName");
					string name = reader.GetText();
					reader.Select("/Item/DataExtRet[" + i + "]/DataExtValue");
					string value = reader.GetText();
					customFields = customFields + "<CustomField><Name>" + name + "</Name><Value>" + value + "</Value></CustomField>";
				}
			}
			return customFields;
		}

		/// <summary>
		/// Each Row's fields become request values at index row - 1, so XML row 1 is request index
		/// 0. Names are kept as written and text is decoded. A row holding the line key field, in
		/// any case, is marked UPDATE, the rest ADD. An unknown line key sets no behavior. Errors
		/// while reading rows surface as QBOperationException naming the column.
		/// </summary>
		protected internal void ParseChildTable(string tableName, string columnName, string xml, string lineKeyName)
		{
			XmlPathReader reader = new XmlPathReader();
			reader.Load(xml);
			lineKeyName = lineKeyName.ToLower();
			string behavior = this.GetBehaviorName(lineKeyName);
			try
			{
				string tablePath = "/" + tableName;
				reader.Select(tablePath);
				int rowLimit = reader.CountChildren() + 1;
				for (int row = 1; row < rowLimit; row++)
				{
					reader.Select(tablePath + "/Row[" + row + "]");
					int fieldLimit = reader.CountChildren() + 1;
					bool hasLineKey = false;
					for (int field = 1; field < fieldLimit; field++)
					{
						reader.Select(tablePath + "/Row[" + row + "]/[" + field + "]");
						request.SetValueAt(reader.GetName(), XmlDecode(reader.GetText()), row - 1);
						if (reader.GetName().ToLower().Equals(lineKeyName))
						{
							hasLineKey = true;
						}
					}
					if (!behavior.Equals(""))
					{
						if (hasLineKey)
						{
							request.SetValueAt(behavior, "UPDATE", row - 1);
						}
						else
						{
							request.SetValueAt(behavior, "ADD", row - 1);
						}
					}
				}
			}
			catch (System.Exception)
			{
				throw new QBOperationException("The input for " + columnName + " could not be parsed.");
			}
		}

		/// <summary>
		/// The prefix of the "&lt;prefix&gt;id" output; for example CreditCardCharge gives
		/// "CCChargeid". Other entities use their own name.
		/// </summary>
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

		/// <summary>
		/// The ampersand is escaped first so the entities added after it are not escaped again:
		/// "&lt;" becomes "&amp;lt;", not "&amp;amp;lt;".
		/// </summary>
		public string XmlEncode(string text)
		{
			text = Replace(text, "&", "&amp;");
			text = Replace(text, "\"", "&quot;");
			text = Replace(text, "'", "&apos;");
			text = Replace(text, "<", "&lt;");
			text = Replace(text, ">", "&gt;");
			return text;
		}

		/// <summary>
		/// "&amp;amp;" is decoded last so a literal "&amp;amp;lt;" comes back as "&amp;lt;" rather
		/// than "&lt;".
		/// </summary>
		public string XmlDecode(string text)
		{
			text = Replace(text, "&quot;", "\"");
			text = Replace(text, "&apos;", "'");
			text = Replace(text, "&lt;", "<");
			text = Replace(text, "&gt;", ">");
			text = Replace(text, "&amp;", "&");
			return text;
		}

		/// <summary>
		/// An empty oldValue returns the text unchanged instead of replacing an empty pattern.
		/// </summary>
		public string Replace(string text, string oldValue, string newValue)
		{
			string result;
			if (InputHelper.IsEmpty(oldValue))
			{
				result = text;
			}
			else
			{
				text = InputHelper.Replace(text, oldValue, newValue);
				result = text;
			}
			return result;
		}

		protected internal string FormatDate(string value)
		{
			return dateParser.Parse(value).Format("yyyy-MM-dd");
		}

		protected internal string FormatDateTime(string value)
		{
			return dateParser.Parse(value).Format("");
		}

		/// <summary>
		/// results is shared by the metadata runs and the output methods, and is cleared before
		/// each metadata run.
		/// </summary>
		protected internal ArrayList results = new ArrayList();
		protected internal ArrayList childTables = new ArrayList();
		protected internal IScriptContext context = null;
		protected internal AttributeItem request = null;
		protected internal string entityName = "";
		protected internal string objectType = "";
		protected internal string lineKeyValue = "";
		protected internal string lineKey = "";
		private InputDate dateParser = new InputDate();

		public QBEntityBase()
		{
		}

		protected internal static Hashtable entityCache = new Hashtable();
		protected internal static string[] filterColumns = new string[] { "OpeningBalance", "OpeningDate", "ActiveStatus", "StartModifiedDate", "EndModifiedDate", "StartTxnDate", "EndTxnDate" };
		protected internal static QBOperationRegistry operations = new QBOperationRegistry();

		/// <summary>
		/// rowBuffer holds the current row's elements and tableBuffer the finished rows.
		/// listColumns maps lower-case names to the original spelling.
		/// </summary>
		protected internal sealed class ChildTable
		{
			public string tableName = "";
			public string aggregateColumn = "";
			public Hashtable listColumns = new Hashtable();
			public StringBuffer rowBuffer = new StringBuffer(512);
			public StringBuffer tableBuffer = new StringBuffer(512);
			public string lineKey = "";

			public ChildTable()
			{
			}
		}
	}
}
