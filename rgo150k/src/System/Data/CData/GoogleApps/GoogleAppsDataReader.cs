using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using rgo150k;

namespace System.Data.CData.GoogleApps
{
	/// <summary>
	/// Runs each statement through the operation registry when it becomes the current result: the
	/// rows are the ones the operation emits, the columns its declared outputs (or those the
	/// SELECT names), all as text. A multi-valued output shows its values joined by ';'.
	/// </summary>
	public class GoogleAppsDataReader : DbDataReader
	{
		private SqlStatement[] statements;
		private CommandContext context;
		private int statement = -1;
		private List<string> columns = new List<string>();
		private List<AttributeMap> rows = new List<AttributeMap>();
		private int row = -1;
		private int recordsAffected = -1;
		private bool closed;

		public event EventHandler Closed;

		internal GoogleAppsDataReader(SqlStatement[] statements, CommandContext context)
		{
			this.statements = statements;
			this.context = context;
			// The first statement runs here, so an unknown name or unbound parameter throws from
			// the constructor, and the reader already stands on the first result.
			NextResult();
		}

		/// <summary>
		/// Each call runs the next statement, so skipping a result still executes it. After the
		/// last statement it returns false and keeps the current columns and rows.
		/// </summary>
		public override bool NextResult()
		{
			if (statement + 1 >= statements.Length)
			{
				return false;
			}
			statement++;
			Run(statements[statement]);
			return true;
		}

		private void Run(SqlStatement sqlStatement)
		{
			AttributeMap inputs = new AttributeMap();
			LanguageService language = new LanguageService();
			if (context.Connection != null)
			{
				// Connection properties are copied into the "_connection" map before any
				// statement-specific input is bound.
				ValueHelpers.Copy(context.Connection.Properties, language.GetMap("_connection"), true);
			}
			// Every kind except EXEC addresses a table. RAW decides below by the command type.
			bool table = sqlStatement.Kind != "EXEC";
			string action = null;
			switch (sqlStatement.Kind)
			{
				case "RAW":
					// A RAW command of type CommandTypeCode.bar reads a table with "Get".
					// Otherwise each parameter whose direction isn't ParameterDirectionCode.sX and
					// whose value isn't null becomes an input.
					table = context.CommandType == (int)CommandTypeCode.bar;
					if (table)
					{
						action = "Get";
						break;
					}
					foreach (CommandParameter parameter in context.Parameters)
					{
						if (parameter.Direction != (int)ParameterDirectionCode.sX && parameter.Value != null)
						{
							inputs.Set(parameter.Name, Text(parameter.Value));
						}
					}
					break;
				case "SELECT":
					action = "Get";
					break;
				case "INSERT":
					action = "Post";
					break;
				case "UPDATE":
					action = "Merge";
					break;
				case "DELETE":
					action = "Delete";
					break;
			}
			// Names are checked before any binding, so a wrong name is reported ahead of a missing
			// parameter.
			if (table && !OperationRegistry.IsTable(sqlStatement.Name))
			{
				throw new EngineException("No table named '" + sqlStatement.Name + "' exists.");
			}
			if (!table && !OperationRegistry.IsOperation(sqlStatement.Name))
			{
				throw new EngineException("No operation named '" + sqlStatement.Name + "' exists.");
			}
			foreach (SqlStatement.NameValue pair in sqlStatement.Values)
			{
				inputs.Set(pair.Name, Bind(pair));
			}
			// Filter values become inputs like SET values, and are also recorded in the "_where"
			// map of the language service.
			foreach (SqlStatement.NameValue pair in sqlStatement.Where)
			{
				string value = Bind(pair);
				inputs.Set(pair.Name, value);
				language.GetMap("_where").Set(pair.Name, value);
			}
			// EXEC and non-table RAW statements get no "action" input.
			if (action != null)
			{
				inputs.Set("action", action);
			}

			IOperation operation = OperationRegistry.Find(sqlStatement.Name);
			// Declared outputs come first. Under SchemaOnly nothing runs, so only these remain,
			// with no rows.
			columns = OperationRegistry.Declared(operation, "output");
			rows = new List<AttributeMap>();
			row = -1;
			if ((context.Behavior & (int)CommandBehavior.SchemaOnly) == 0)
			{
				rows = OperationRegistry.Run(sqlStatement.Name, inputs, language);
				// Names a row emits that weren't declared are appended in first-seen order,
				// compared ignoring case.
				foreach (AttributeMap resultRow in rows)
				{
					foreach (string name in resultRow.Names())
					{
						if (!columns.Exists(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase)))
						{
							columns.Add(name);
						}
					}
				}
			}
			// An explicit SELECT list replaces the columns, even with names no row carries; those
			// read as DBNull.
			if (sqlStatement.Kind == "SELECT" && sqlStatement.Columns[0] != "*")
			{
				columns = new List<string>(sqlStatement.Columns);
			}
			// Only INSERT, UPDATE and DELETE report a count, the number of emitted rows. SELECT,
			// EXEC and RAW report -1.
			recordsAffected = (sqlStatement.Kind == "INSERT" || sqlStatement.Kind == "UPDATE" || sqlStatement.Kind == "DELETE") ? rows.Count : -1;
		}

		/// <summary>
		/// Literals pass through as written. A parameter reference is found by name ignoring case
		/// and throws when none is given; a null value binds as null.
		/// </summary>
		private string Bind(SqlStatement.NameValue pair)
		{
			if (!pair.Parameter)
			{
				return pair.Text;
			}
			CommandParameter parameter = context.Parameters.Find(x => string.Equals(x.Name, pair.Text, StringComparison.OrdinalIgnoreCase));
			if (parameter == null)
			{
				throw new EngineException("No value was given for the parameter @" + pair.Text + ".");
			}
			return parameter.Value == null ? null : Text(parameter.Value);
		}

		private static string Text(object value)
		{
			// Invariant culture keeps numbers stable across locales, e.g. 1.5 always becomes
			// "1.5", never "1,5".
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public override bool Read()
		{
			// Once exhausted or closed, the position parks at rows.Count, so GetValue throws until
			// the next result.
			if (closed || row + 1 >= rows.Count)
			{
				row = rows.Count;
				return false;
			}
			row++;
			return true;
		}

		public override void Close()
		{
			if (closed)
			{
				return;
			}
			closed = true;
			if (Closed != null)
			{
				Closed(this, EventArgs.Empty);
			}
		}

		public override bool IsClosed
		{
			get { return closed; }
		}

		public override int RecordsAffected
		{
			get { return recordsAffected; }
		}

		public override int Depth
		{
			get { return 0; }
		}

		public override bool HasRows
		{
			get { return rows.Count > 0; }
		}

		public override int FieldCount
		{
			get { return columns.Count; }
		}

		public override string GetName(int ordinal)
		{
			return columns[ordinal];
		}

		public override int GetOrdinal(string name)
		{
			int ordinal = columns.FindIndex(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
			if (ordinal < 0)
			{
				throw new IndexOutOfRangeException("No column named '" + name + "'.");
			}
			return ordinal;
		}

		public override object GetValue(int ordinal)
		{
			// Null values are skipped and the rest joined by ';': "a", null, "b" gives "a;b". With
			// no values left the result is DBNull.
			if (row < 0 || row >= rows.Count)
			{
				throw new InvalidOperationException("There is no current row.");
			}
			AttributeMap current = rows[row];
			string name = columns[ordinal];
			List<string> values = new List<string>();
			for (int i = 0; i < current.Count(name); i++)
			{
				if (current.GetAt(name, i) != null)
				{
					values.Add(current.GetAt(name, i));
				}
			}
			return values.Count == 0 ? DBNull.Value : string.Join(";", values.ToArray());
		}

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < count; i++)
			{
				values[i] = GetValue(i);
			}
			return count;
		}

		public override bool IsDBNull(int ordinal)
		{
			return GetValue(ordinal) == DBNull.Value;
		}

		public override object this[int ordinal]
		{
			get { return GetValue(ordinal); }
		}

		public override object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public override Type GetFieldType(int ordinal)
		{
			return typeof(string);
		}

		public override string GetDataTypeName(int ordinal)
		{
			return "varchar";
		}

		public override string GetString(int ordinal)
		{
			// The cast means a DBNull column throws InvalidCastException rather than returning
			// null.
			return (string)GetValue(ordinal);
		}

		public override bool GetBoolean(int ordinal)
		{
			return ValueHelpers.ToBool(GetString(ordinal), false);
		}

		public override byte GetByte(int ordinal)
		{
			return Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override char GetChar(int ordinal)
		{
			// An empty value has no first character and throws IndexOutOfRangeException.
			return GetString(ordinal)[0];
		}

		public override DateTime GetDateTime(int ordinal)
		{
			return Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override decimal GetDecimal(int ordinal)
		{
			return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override double GetDouble(int ordinal)
		{
			return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override float GetFloat(int ordinal)
		{
			return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override Guid GetGuid(int ordinal)
		{
			return new Guid(GetString(ordinal));
		}

		public override short GetInt16(int ordinal)
		{
			return Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override int GetInt32(int ordinal)
		{
			return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override long GetInt64(int ordinal)
		{
			return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			throw new NotSupportedException("Columns are text: use GetString.");
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string text = GetString(ordinal);
			if (buffer == null)
			{
				return text.Length;
			}
			// A null buffer asks for the full length. Otherwise at most length characters are
			// copied from dataOffset, and never a negative count. Example: "abcdef", offset 4,
			// length 10 copies 2.
			int count = (int)Math.Max(0, Math.Min(length, text.Length - dataOffset));
			text.CopyTo((int)dataOffset, buffer, bufferOffset, count);
			return count;
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this);
		}

		/// <summary>
		/// One row per column of the current result, each a nullable text column of the
		/// statement's table or operation.
		/// </summary>
		public override DataTable GetSchemaTable()
		{
			DataTable schema = new DataTable("SchemaTable");
			schema.Columns.Add(SchemaTableColumn.ColumnName, typeof(string));
			schema.Columns.Add(SchemaTableColumn.ColumnOrdinal, typeof(int));
			schema.Columns.Add(SchemaTableColumn.ColumnSize, typeof(int));
			schema.Columns.Add(SchemaTableColumn.DataType, typeof(Type));
			schema.Columns.Add(SchemaTableColumn.AllowDBNull, typeof(bool));
			schema.Columns.Add(SchemaTableColumn.IsKey, typeof(bool));
			schema.Columns.Add(SchemaTableColumn.IsUnique, typeof(bool));
			schema.Columns.Add(SchemaTableColumn.BaseTableName, typeof(string));
			schema.Columns.Add(SchemaTableColumn.BaseColumnName, typeof(string));
			schema.Columns.Add(SchemaTableOptionalColumn.IsReadOnly, typeof(bool));
			for (int i = 0; i < columns.Count; i++)
			{
				// A size of -1 means unknown. Every column is nullable, not a key, and based on
				// the current statement's name.
				schema.Rows.Add(columns[i], i, -1, typeof(string), true, false, false, statements[statement].Name, columns[i], false);
			}
			return schema;
		}
	}
}
