using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace rqo150v
{
	internal class QBSaveEntity : QBEntityBase, IQBOperation, IRowReceiver
	{
		public void Run(IScriptContext scriptContext)
		{
			Initialize(scriptContext);
			RequestDefaults.AddQBXmlVersion(scriptContext, request);
			string operation = "";
			if (objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
			{
				operation = "qbAdd" + entityName;
			}
			else if (objectType.Equals("List") || objectType.Equals("Transaction") || objectType.Equals("OtherCollection"))
			{
				operation = "qbAdd";
				AddProperties(scriptContext, this);
			}
			else if (objectType.Equals("LineItem"))
			{
				operation = "qbAdd" + entityName;
				string prefix = GetIdPrefix();
				if (!InputHelper.IsEmpty(scriptContext.GetInput(prefix + "id")))
				{
					operation = "qbUpdate" + entityName;
					request.SetValue("id", scriptContext.GetInput(prefix + "id"));
				}
				SetLineBehaviors(scriptContext, "ADD");
			}
			if (InputHelper.IsEmpty(operation))
			{
				throw new QBOperationException("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
			}
			pseudoColumnOutputs = context.NewItem();
			if (!(InputHelper.IsEmpty(scriptContext.GetInput("pseudocolumns")) || scriptContext.GetInput("pseudocolumns").IndexOf('*') == -1))
			{
				RequestDefaults.AddPseudoColumns(pseudoColumnOutputs, context);
			}
			PrepareChildTables(this);
			AddCustomFields(request, scriptContext);
			ScriptLanguageService languageService = (ScriptLanguageService) scriptContext.GetService("language.service");
			AttributeItem query = languageService.GetItem("_query");
			TempTables.StatementKind queryType = TempTables.GetStatementKind(query);
			if (queryType == TempTables.StatementKind.Bulk)
			{
				if (!objectType.Equals("LineItem"))
				{
					throw new QBOperationException("Bulk inserts to the " + query.GetValue("table") + " are not allowed at this time. Only bulk inserts to line-item tables are currently available.");
				}
				AttributeItem metaInput = scriptContext.NewItem();
				metaInput.SetValue("query:table", query.GetValue("table"));
				metaInput.SetValue("sysresults", "TRUE");
				metaInput.SetValue("connectionobject", RequestDefaults.GetConnectionString(context));
				results.Clear();
				((ScriptRunner) ((object) context)).RunOperation(new yll(), metaInput, this);
				ArrayList listColumns = new ArrayList();
				for (int i = 0; i < results.Count; i++)
				{
					AttributeList column = (AttributeList) results[i];
					if (InputHelper.ParseBool(column.GetValue("islist"), false))
					{
						listColumns.Add(column.GetValue("columnname").ToLower());
					}
				}
				results.Clear();
				TempTables tempTables = new TempTables(scriptContext);
				string tempTable = query.GetValue("TempSelectTable");
				AttributeItem[] rows = tempTables.GetRows(tempTable);
				Hashtable singleValues = new Hashtable();
				string behavior = GetBehaviorName(lineKey);
				if (rows.Length > 0)
				{
					string[] columnNames = rows[0].FindNames("*");
					for (int i = 0; i < rows.Length; i++)
					{
						AttributeItem row = rows[i];
						for (int columnIndex = 0; columnIndex < columnNames.Length; columnIndex++)
						{
							string columnName = columnNames[columnIndex];
							if (!listColumns.Contains(columnName))
							{
								if (singleValues.ContainsKey(columnName))
								{
									if (!((string) singleValues[columnName]).Equals(row.GetValue(columnName)))
									{
										tempTables.Clear(tempTable);
										throw new QBOperationException("Multiple values found for the " + columnName + " column. Please specify only a single value.");
									}
								}
								else
								{
									request.SetValue(columnName, row.GetValue(columnName));
									singleValues[columnName] = row.GetValue(columnName);
								}
							}
							else
							{
								request.SetValue(columnName + "#", row.GetValue(columnName));
							}
						}
						request.SetValue(behavior + "#" + (i + 1), "ADD");
					}
					if (singleValues.Contains(entityName.ToLower() + "id"))
					{
						operation = "qbUpdate" + entityName;
						request.SetValue("id", (string) singleValues[entityName.ToLower() + "id"]);
					}
				}
				tempTables.Clear(tempTable);
			}
			results.Clear();
			((ScriptRunner) ((object) scriptContext)).RunOperation(QBEntityBase.operations.CreateOperation(operation), request, this);
			if (!InputHelper.IsEmpty(lineKey))
			{
				lineKey = "qb:" + lineKey.ToLower();
			}
			if (objectType.Equals("List") || objectType.Equals("Transaction") || objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
			{
				if (childTables.Count < 1)
				{
					OutputEntities();
				}
				else
				{
					OutputEntitiesWithChildTables();
				}
			}
			else if (objectType.Equals("LineItem"))
			{
				OutputLineItems(lineKey, true);
			}
			else if (objectType.Equals("OtherCollection"))
			{
				OutputCollection(lineKey);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                     desc='Searches for an entity in QuickBooks given an object type and entity name.'>");
			info.Append("<input name='entityname'      desc='The name of the entity being searched for.' required='true' />");
			info.Append("<input name='objecttype'      desc='The type of object. For instance, KnownTransaction, KnownList, LineItem, List, Transaction, OtherCollection.' value='KnownList, KnownTransaction, LineItem, List, Transaction, OtherCollection' required='true' />");
			info.Append("<input name='conn'            desc='The connection property.' />");
			info.Append("<input name='tablename'       desc='Optional input in case the table name is different from the entity name.' />");
			info.Append("<input name='linekey'         desc='The key of the lines, for the object type LineItem.' />");
			info.Append("<input name='listtype'        desc='List or Txn, for the object type OtherCollection.' />");
			info.Append("<input name='qbcollections#'  desc='The columns that begin with one of these are the N-th of a collection by their N-th value.' />");
			info.Append("<input name='aggregatecolumns' desc='The aggregate columns, comma-separated.' />");
			info.Append("<input name='childtables'     desc='The child tables of the aggregate columns, comma-separated.' />");
			info.Append("<input name='childlinekeys'   desc='The line keys of the child tables, comma-separated.' />");
			info.Append("<input name='customfields'    desc='The custom fields, as CustomField elements of a Name and a Value.' />");
			info.Append("<input name='pseudocolumns'   desc='The pseudo columns to echo on every row.' />");
			info.Append("<input name='renameoutputs'   desc='Pairs of an output and its new name, comma-separated.' />");
			info.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			info.Append("<output name='id'             desc='Id of the returned entity.' />");
			info.Append("<output name='*'              desc='Entities may be returned with many values.' />");
			info.Append("</rsb:info>");
			return info.ToString();
		}

		public void ReceiveRow(AttributeItem item)
		{
			AttributeList row = ((OpenAttributeItem) ((object) item)).GetAttributes();
			results.Add(row);
		}

		public QBSaveEntity()
		{
		}
	}
}
