using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace rqo150v
{
	internal class QBSaveEntity : QBEntityBase, Dk, Fj
	{
		public void K(lF scriptContext)
		{
			Initialize(scriptContext);
			FFi.f(scriptContext, request);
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
				if (!Hu.Fo(scriptContext.sw(prefix + "id")))
				{
					operation = "qbUpdate" + entityName;
					request.dK("id", scriptContext.sw(prefix + "id"));
				}
				SetLineBehaviors(scriptContext, "ADD");
			}
			if (Hu.Fo(operation))
			{
				throw new Hk("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
			}
			pseudoColumnOutputs = context.dK();
			if (!(Hu.Fo(scriptContext.sw("pseudocolumns")) || scriptContext.sw("pseudocolumns").IndexOf('*') == -1))
			{
				FFi.e(pseudoColumnOutputs, context);
			}
			PrepareChildTables(this);
			AddCustomFields(request, scriptContext);
			WS languageService = (WS) scriptContext.sL("language.service");
			tu query = languageService.sd("_query");
			uy.aa queryType = uy.F(query);
			if (queryType == uy.aa.Bulk)
			{
				if (!objectType.Equals("LineItem"))
				{
					throw new Hk("Bulk inserts to the " + query.dv("table") + " are not allowed at this time. Only bulk inserts to line-item tables are currently available.");
				}
				tu metaInput = scriptContext.dK();
				metaInput.dK("query:table", query.dv("table"));
				metaInput.dK("sysresults", "TRUE");
				metaInput.dK("connectionobject", FFi.c(context));
				results.Clear();
				((ly) ((object) context)).r(new yll(), metaInput, this);
				ju listColumns = new ju();
				for (int i = 0; i < results.S(); i++)
				{
					ll column = (ll) results.h(i);
					if (Hu.h(column.g("islist"), false))
					{
						listColumns.Add(column.g("columnname").ToLower());
					}
				}
				results.Clear();
				uy tempTables = new uy(scriptContext);
				string tempTable = query.dv("TempSelectTable");
				tu[] rows = tempTables.t(tempTable);
				jn singleValues = new jn();
				string behavior = GetBehaviorName(lineKey);
				if (rows.Length > 0)
				{
					string[] columnNames = rows[0].dd("*");
					for (int i = 0; i < rows.Length; i++)
					{
						tu row = rows[i];
						for (int c = 0; c < columnNames.Length; c++)
						{
							string columnName = columnNames[c];
							if (!listColumns.Contains(columnName))
							{
								if (singleValues.ContainsKey(columnName))
								{
									if (!((string) singleValues.W(columnName)).Equals(row.dv(columnName)))
									{
										tempTables.G(tempTable);
										throw new Hk("Multiple values found for the " + columnName + " column. Please specify only a single value.");
									}
								}
								else
								{
									request.dK(columnName, row.dv(columnName));
									singleValues.g(columnName, row.dv(columnName));
								}
							}
							else
							{
								request.dK(columnName + "#", row.dv(columnName));
							}
						}
						request.dK(behavior + "#" + (i + 1), "ADD");
					}
					if (singleValues.Contains(entityName.ToLower() + "id"))
					{
						operation = "qbUpdate" + entityName;
						request.dK("id", (string) singleValues.W(entityName.ToLower() + "id"));
					}
				}
				tempTables.G(tempTable);
			}
			results.Clear();
			((ly) ((object) scriptContext)).r(QBEntityBase.operations.k(operation), request, this);
			if (!Hu.Fo(lineKey))
			{
				lineKey = "qb:" + lineKey.ToLower();
			}
			if (objectType.Equals("List") || objectType.Equals("Transaction") || objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
			{
				if (childTables.S() < 1)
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

		public string o()
		{
			RD info = new RD();
			info.du("<rsb:info                     desc='Searches for an entity in QuickBooks given an object type and entity name.'>");
			info.du("<input name='entityname'      desc='The name of the entity being searched for.' required='true' />");
			info.du("<input name='objecttype'      desc='The type of object. For instance, KnownTransaction, KnownList, LineItem, List, Transaction, OtherCollection.' value='KnownList, KnownTransaction, LineItem, List, Transaction, OtherCollection' required='true' />");
			info.du("<input name='conn'            desc='The connection property.' />");
			info.du("<input name='tablename'       desc='Optional input in case the table name is different from the entity name.' />");
			info.du("<input name='linekey'         desc='The key of the lines, for the object type LineItem.' />");
			info.du("<input name='listtype'        desc='List or Txn, for the object type OtherCollection.' />");
			info.du("<input name='qbcollections#'  desc='The columns that begin with one of these are the N-th of a collection by their N-th value.' />");
			info.du("<input name='aggregatecolumns' desc='The aggregate columns, comma-separated.' />");
			info.du("<input name='childtables'     desc='The child tables of the aggregate columns, comma-separated.' />");
			info.du("<input name='childlinekeys'   desc='The line keys of the child tables, comma-separated.' />");
			info.du("<input name='customfields'    desc='The custom fields, as CustomField elements of a Name and a Value.' />");
			info.du("<input name='pseudocolumns'   desc='The pseudo columns to echo on every row.' />");
			info.du("<input name='renameoutputs'   desc='Pairs of an output and its new name, comma-separated.' />");
			info.du("<input name='*'               desc='Inputs may vary for various operations.' />");
			info.du("<output name='id'             desc='Id of the returned entity.' />");
			info.du("<output name='*'              desc='Entities may be returned with many values.' />");
			info.du("</rsb:info>");
			return info.ToString();
		}

		public void s(tu item)
		{
			ll row = ((tE) ((object) item)).l();
			results.Add(row);
		}

		public QBSaveEntity()
		{
		}
	}
}
