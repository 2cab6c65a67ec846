/*
 * Defines a provider exception that carries a numeric code, a command that runs text against a
 * connection, and a command builder that derives insert, update and delete commands from it. The
 * command keeps its text, a parameter collection and a settings object that holds its timeout,
 * command type and connection settings. On execution it makes sure the connection is present and
 * open and turns the text into statements, parsing only when the cache is empty. It then packs the
 * settings, parameters and behavior into a context and hands the statements and context to a data
 * reader. ExecuteNonQuery and ExecuteScalar both go through that reader path, and the builder
 * reads schema through it with CommandBehavior.SchemaOnly.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Collections.Generic;
namespace System.Data.CData.GoogleApps {
  /// <summary>
  /// The code is stored and also prefixed to the message, so code 500 with message "x" gives the
  /// message "[500] x".
  /// </summary>
  [System.Serializable]
  public class GoogleAppsException : System.Data.Common.DbException {
	internal int code;

    public GoogleAppsException(int code, string message) : base($"[{code}] {message}") {
		this.code = code;
	}

	public GoogleAppsException(int code, string message, System.Exception innerException) : base($"[{code}] {message}", innerException) {
		this.code = code;
	}

	/// <summary>
	/// Reads the code under the "code" key that GetObjectData writes; both must use the same key
	/// for a round trip to restore it.
	/// </summary>
	protected GoogleAppsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		: base(info, ctxt) {
		code = (int)info.GetValue("code", typeof(int));
	}

	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
	public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
		info.AddValue("code", code);
		base.GetObjectData(info, context);
	}
  }
}

namespace rgo150k {
  /// <summary>
  /// Each of these internal classes only derives from its base and adds a public parameterless
  /// constructor.
  /// </summary>
  internal class vvr: qC {
    public vvr() {}
  }
  
  internal class vvk: qE {
    public vvk() {}
  }
  
  internal class vvS: DT {
    public vvS() {}
  }
  
  internal class vvI: DA {
    public vvI() {}
  }
}

namespace System.Data.CData.GoogleApps { 

  [Designer("System.Data.CData.GoogleApps.GoogleAppsCommandDesigner, System.Data.CData.GoogleApps.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]	
  public class GoogleAppsCommand : System.Data.Common.DbCommand, IDbCommand, IDisposable, System.ICloneable {

    /// <summary>
    /// Gets or sets product information for the provider.
    /// </summary>
    /// <value>
    /// A string containing the product name, year and build.
    /// </value>
    [EditorAttribute(typeof(AboutGoogleAppsConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [DefaultValue("CData ADO.NET Provider for Google Apps 2015 - www.vendor.example")]
    [Description("Information about the component. Click to visit the product web page.")] 
    public string About { 
      // Always returns the same fixed text, and the setter stores nothing.
      get {
        return "CData ADO.NET Provider for Google Apps 2015 [Build 5652]";
      }
      set {
      }
    }

    #region Constructors
    public GoogleAppsCommand() : this(null, null) { }
    public GoogleAppsCommand(string commandText) : this(commandText, null) { }
    /// <summary>
    /// Chaining to the main constructor wires the connection settings into the new settings object
    /// before the timeout and type are copied. Each source parameter's Clone result is added, so
    /// the copy gets its own entries in its own collection.
    /// </summary>
    public GoogleAppsCommand(GoogleAppsCommand cmd) : this(cmd.CommandText, cmd.Connection) {
      CommandTimeout = cmd.CommandTimeout;
      CommandType = cmd.CommandType;
      DesignTimeVisible = cmd.DesignTimeVisible;
      Transaction = cmd.Transaction;
#pragma warning disable 0618
      UpdatedRowSource = cmd.UpdatedRowSource;
      foreach (GoogleAppsParameter param in cmd.Parameters) 
        Parameters.Add(param.Clone());
#pragma warning restore 0618
    }


    #endregion

    private GoogleAppsTransaction transaction = null;
    private GoogleAppsParameterCollection parameters = new GoogleAppsParameterCollection();

    internal UpdateRowSource updatedRowSource = UpdateRowSource.None;

    private bool designTimeVisible = true;
    private string commandText = "";

    private rgo150k.CommandContext context = null;
    private rgo150k.SqlStatement[] statements = null;


    /// <summary>
    /// CreateSpecificCommand must run first, because the Connection setter calls UpdateConnection,
    /// which uses commandObj.
    /// </summary>
    public GoogleAppsCommand(string commandText, GoogleAppsConnection providergoogleappsConnection) {
      CreateSpecificCommand();

      Connection = providergoogleappsConnection;
      CommandText = commandText; 
    }

    #region Properties

#pragma warning disable 0108


    public override string CommandText {
      get { return commandText; }
      set { 
        // Null becomes an empty string, and clearing the statement cache makes the next execution
        // parse the new text.
        commandText = value ?? "";
        statements = null;
      }
    }


    protected override DbConnection DbConnection {
      get {
        return providergoogleappsConnection;
      }
      set {
          // Like the public Connection setter, this goes through UpdateConnection so commandObj
          // always holds the current connection's settings; a connection of another type fails the
          // cast.
          providergoogleappsConnection = (GoogleAppsConnection)value;
        UpdateConnection();
      }
    }

	private GoogleAppsConnection providergoogleappsConnection;
	public GoogleAppsConnection Connection {
		get { return providergoogleappsConnection; }
		set {
			providergoogleappsConnection = value;
			UpdateConnection();
		}
	}

    /// <summary>
    /// Gets or sets the time to wait for the command to execute.
    /// </summary>
    public override int CommandTimeout { 
      // Timeout and command type live in commandObj rather than in fields, and commandObj is
      // handed to the execution context as its Command.
      get { return commandObj.GetTimeout(); }
      set { commandObj.SetTimeout(value); }
    }

    public override CommandType CommandType {
      get { return ToCommandType(commandObj.GetCommandType()); }
      // Clears the cache because the type decides whether the text is parsed or wrapped as a
      // single raw statement.
      set { commandObj.SetCommandType(FromCommandType(value)); statements = null; }
    }



    protected override DbParameterCollection DbParameterCollection {
      get { return Parameters; }
    }

    public GoogleAppsParameterCollection Parameters {
      get { return parameters; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignOnly(true)]
    [Browsable(false)]
    [DefaultValue(true)]
    public override bool DesignTimeVisible {
      get { return designTimeVisible; }
      set { designTimeVisible = value; }
    }

    protected override DbTransaction DbTransaction {
      get { return Transaction; }
      set { Transaction = (GoogleAppsTransaction)value; }
    }


    public new GoogleAppsTransaction Transaction {
      get { return transaction; }
      set {
		transaction = value; 
	  }
    }

#pragma warning restore 0108

    /// <summary>
    /// Gets or sets a value indicating how
    /// <see cref="System.Data.CData.GoogleApps.GoogleAppsCommand"/> results are applied to the <see cref="System.Data.DataRow"/> when used by the
    /// <see cref="System.Data.CData.GoogleApps.GoogleAppsDataAdapter.Update" />
    /// method.
    ///
    /// </summary>
    /// <value>
    /// One of the <see cref="System.Data.UpdateRowSource"/>.
    /// </value>
    public override UpdateRowSource UpdatedRowSource {
      get { return updatedRowSource; }
      set { updatedRowSource = value; }
    }

    #endregion

    public override void Cancel() {

    }

    protected override DbParameter CreateDbParameter() {
      return new GoogleAppsParameter();
    }

    public new GoogleAppsParameter CreateParameter() {
      return (GoogleAppsParameter)base.CreateParameter();
    }

    public override int ExecuteNonQuery() {
      // Runs the command through a full reader and returns only its RecordsAffected count.
      using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default)) {
        int recordsAffected = reader.RecordsAffected;
        reader.Close();
        return recordsAffected;
      }
    }

    /// <summary>
    /// Returns the first column of the first row, or null (not DBNull) when there are no rows;
    /// later rows are not read.
    /// </summary>
    public override object ExecuteScalar() {
      VerifyConnectionPresentAndOpen();

      using (IDataReader reader = ExecuteReader()) {
        if (reader.Read()) {
			return reader.GetValue(0);
        } else {
          return null;
        }
      }
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
      return ExecuteDataReader(behavior);
    }
    private GoogleAppsDataReader ExecuteDataReader(CommandBehavior behavior) {
      // This check runs outside the try, so a missing connection or a failed open reaches the
      // caller unwrapped.
      VerifyConnectionPresentAndOpen();

      try {
        GoogleAppsDataReader data = null;
        
        // The close handler is attached only with CommandBehavior.CloseConnection; adding a null
        // handler to the event has no effect.
        EventHandler closingHandler = ((behavior & CommandBehavior.CloseConnection) != 0) ? 
           new EventHandler(OnDataReaderClosed) : null;

        // EnsureCommand must come before IsMetaQuery, which reads statements[0].
        EnsureCommand();

        bool isMetaQuery = IsMetaQuery();

        // A fresh context is built on every execution, and parameter values are captured now, so
        // later changes to Parameters do not reach this reader.
        context = new rgo150k.CommandContext();
        context.Command = commandObj;
        context.Connection = providergoogleappsConnection.settings;
        context.SetParameters(DeriveParameters());
        context.CommandType = rgo150k.AdoNetCodes.FromCommandType(this.CommandType);
        context.Behavior = rgo150k.AdoNetCodes.FromBehavior(behavior);

        data = new GoogleAppsDataReader(statements, context);
        data.Closed += closingHandler;
        return data;
      } catch (Exception ex) {
        // Any failure in parsing, context setup or reader creation is rethrown as an exception
        // created with code 500 that carries the original message text.
        throw rgo150k.vvH.Create(500, rgo150k.MessageText.Format("Could not execute the specified command: {0}", ex.Message));
      }
    }

	public new GoogleAppsDataReader ExecuteReader() {
      return (GoogleAppsDataReader)base.ExecuteReader();
    }

    public new GoogleAppsDataReader ExecuteReader(CommandBehavior behavior) {
      return (GoogleAppsDataReader)base.ExecuteReader(behavior);
    }


    public override void Prepare() {

    }

    public void BuildParameters() {

    }

    /// <summary>
    /// Builds the context's parameter list from unprefixed names, turning DBNull.Value into null.
    /// Input and InputOutput get their own direction codes, while Output, ReturnValue and any other
    /// value share one code; ReturnValue, for example, is sent the same way as Output.
    /// </summary>
    private List<rgo150k.CommandParameter> DeriveParameters() {
      List<rgo150k.CommandParameter> commandParameters = new List<rgo150k.CommandParameter>();

      foreach (GoogleAppsParameter parameter in Parameters) {
        rgo150k.CommandParameter param = new rgo150k.CommandParameter(parameter.GetUnprefixedName(), 
          (parameter.Value == System.DBNull.Value) ? null : parameter.Value);
        switch (parameter.Direction) {
          case System.Data.ParameterDirection.Input:
            param.Direction = (int)rgo150k.ParameterDirectionCode.gd;
            break;
          case System.Data.ParameterDirection.InputOutput:
            param.Direction = (int)rgo150k.ParameterDirectionCode.GH;
            break;
          case System.Data.ParameterDirection.Output:
          default:
            param.Direction = (int)rgo150k.ParameterDirectionCode.sX;
            break;
        }
        param.DbType = rgo150k.AdoNetCodes.FromDbType(parameter.DbType);
        commandParameters.Add(param);
      }

      return commandParameters;
    }


    /// <summary>
    /// A null connection clears the settings held by commandObj instead of leaving the previous
    /// connection's settings in place.
    /// </summary>
    private void UpdateConnection() {
      rgo150k.ConnectionSettings connection = null;
      if (providergoogleappsConnection != null) {
        connection = providergoogleappsConnection.settings;
      }
      commandObj.SetConnection(connection);
    }

    #region IDBCommand Impl.



    object ICloneable.Clone() {
      return new GoogleAppsCommand(this);
    }

    #endregion

    #region Private Methods

    internal rgo150k.CommandSettings commandObj;
    private void CreateSpecificCommand() {
      this.commandObj = new rgo150k.CommandSettings();
    }

    /// <summary>
    /// Throws code 240 when no connection is set, opens the connection if its state is anything
    /// other than Open, and then runs the license check on every execution.
    /// </summary>
    private void VerifyConnectionPresentAndOpen() {
      if (Connection == null) {
        throw rgo150k.vvH.x(240);
      }
      if (Connection.State != ConnectionState.Open) {
        Connection.Open();
      }
      Connection.CheckLicense();
    }

    /// <summary>
    /// Codes with no matching case map to Text, just as FromCommandType maps unlisted enum values
    /// to the Text code, so unknown values round-trip as Text.
    /// </summary>
    private CommandType ToCommandType(int code) {
      switch (code) {
        case (((int)rgo150k.CommandTypeCode.uA)):
          return CommandType.Text;
        case (((int)rgo150k.CommandTypeCode.bar)):
          return CommandType.TableDirect;
        case (((int)rgo150k.CommandTypeCode.YZ)):
          return CommandType.StoredProcedure;
        default:
          return CommandType.Text;
      }
    }

    private int FromCommandType(CommandType type) {
      switch (type) {
        case CommandType.Text:
          return (((int)rgo150k.CommandTypeCode.uA));
        case CommandType.TableDirect:
          return (((int)rgo150k.CommandTypeCode.bar));
        case CommandType.StoredProcedure:
          return (((int)rgo150k.CommandTypeCode.YZ));
        default:
          return (((int)rgo150k.CommandTypeCode.uA));
      }
    }

    /// <summary>
    /// Closes whatever connection the command holds when the reader closes, which is a different
    /// one if Connection was reassigned after execution.
    /// </summary>
    private void OnDataReaderClosed(object sender, EventArgs e) {
      if (Connection != null)
        Connection.Close();
    }

    /// <summary>
    /// With Text, a parse failure propagates unless the connection allows raw statements. Any other
    /// type, or an empty result, ends as one raw statement for the whole text; StoredProcedure with
    /// text "MyProc", for example, becomes a single raw statement "MyProc".
    /// </summary>
    private void EnsureCommand() {
      if (this.CommandType == CommandType.Text) {
        // Parsed statements are cached until CommandText or CommandType changes; the setters clear
        // them so the next execution parses again.
        if (statements == null)
          try {
            statements = rgo150k.SqlStatement.Parse(commandText);
          } catch (Exception ex) {
            if (!providergoogleappsConnection.AllowsRawStatements())
              throw ex;
          }
      }
      if (statements == null)
        statements = new rgo150k.SqlStatement[] { rgo150k.SqlStatement.Raw(commandText) };
    }

    /// <summary>
    /// Only the first statement decides, so a batch whose later statements are metadata queries is
    /// not treated as one.
    /// </summary>
    private bool IsMetaQuery() {
      bool metaQuery = false;
      metaQuery = rgo150k.CommandContext.IsMetadataQuery(statements[0]);

      return metaQuery;
    }
	#endregion
  }

  /// <summary>
  /// Takes its identifier quote characters from provider settings, falling back to "[" and "]".
  /// </summary>
  public class GoogleAppsCommandBuilder : System.Data.Common.DbCommandBuilder {
	public GoogleAppsCommandBuilder() : base() {
	  this.QuotePrefix = rgo150k.ProviderSettings.Instance.GetSetting("IdentifierOpenQuote", "[");
	  this.QuoteSuffix = rgo150k.ProviderSettings.Instance.GetSetting("IdentifierCloseQuote","]");
	}

	public GoogleAppsCommandBuilder(GoogleAppsDataAdapter dataAdapter): this() {
	  this.DataAdapter = dataAdapter;
	}

	protected override void ApplyParameterInfo(System.Data.Common.DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {

	}

	/// <summary>
	/// Backslashes are escaped before the brackets so that the escapes added for brackets are not
	/// doubled; a]b becomes [a\]b] with the default quotes.
	/// </summary>
	public override string QuoteIdentifier(string unquoted) {
	  unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
	  return QuotePrefix + unquoted + QuoteSuffix;

	}

	/// <summary>
	/// Unquotes only when the text starts with '[': it drops the first and last characters and
	/// reverses the escapes, so [a\]b] becomes a]b. Other input is returned unchanged.
	/// </summary>
	public override string UnquoteIdentifier(string quoted) {
	  if (string.IsNullOrEmpty(quoted)) {
		return quoted;
	  }

	  if (quoted[0] == '[') {
		quoted = quoted.Substring(1, quoted.Length-2);
		quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
		
	  }
	  return quoted;
	}

	public override ConflictOption ConflictOption {
	  get { return System.Data.ConflictOption.CompareRowVersion; }
	  set {
		base.ConflictOption = value;
	  }
	}
	

	public new GoogleAppsDataAdapter DataAdapter {
	  get {
		return (GoogleAppsDataAdapter)base.DataAdapter;
	  }
	  set {
		base.DataAdapter = value;
	  }
	}
  
	public new GoogleAppsCommand GetDeleteCommand() {
	  return (GoogleAppsCommand)base.GetDeleteCommand();
	}

	public new GoogleAppsCommand GetDeleteCommand(bool useColumnsForParameterNames) {
	  return (GoogleAppsCommand)base.GetDeleteCommand(useColumnsForParameterNames);
	}

	public new GoogleAppsCommand GetInsertCommand() {
	  return (GoogleAppsCommand)base.GetInsertCommand();
	}
	public new GoogleAppsCommand GetInsertCommand(bool useColumnsForParameterNames) {
	  return (GoogleAppsCommand)base.GetInsertCommand(useColumnsForParameterNames);
	}

	protected override string GetParameterName(int ordinal) {
		return "@p" + ordinal;
	  
	}
	protected override string GetParameterName(string name) {
	  return "@" + name;
	}
	protected override string GetParameterPlaceholder(int ordinal) {
	  return GetParameterName(ordinal);
	}


	/// <summary>
	/// Runs the source command with SchemaOnly and closes the reader in finally, even when
	/// GetSchemaTable throws.
	/// </summary>
	protected override DataTable GetSchemaTable(System.Data.Common.DbCommand srcCommand) {
	  IDataReader reader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
	  try {
		return reader.GetSchemaTable();
	  } finally {
		reader.Close();
	  }
	}

	public new GoogleAppsCommand GetUpdateCommand() {
	  return (GoogleAppsCommand)base.GetUpdateCommand();
	}
	public new GoogleAppsCommand GetUpdateCommand(bool useColumnsForParameterNames) {
	  return (GoogleAppsCommand)base.GetUpdateCommand(useColumnsForParameterNames);
	}

	protected override void SetRowUpdatingHandler(System.Data.Common.DbDataAdapter adapter) {
	  // An adapter that is still the current DataAdapter is the one being released, so its handler
	  // is removed; any other adapter is the one being attached.
	  if (adapter == base.DataAdapter) {
		((GoogleAppsDataAdapter)adapter).RowUpdating -= OnRowUpdatingHandler;
	  } else {
		((GoogleAppsDataAdapter)adapter).RowUpdating += OnRowUpdatingHandler;
	  }
	}

	/// <summary>
	/// Passes each RowUpdating event to the base builder, which supplies the generated command for
	/// the row.
	/// </summary>
	private void OnRowUpdatingHandler(object sender, System.Data.Common.RowUpdatingEventArgs e) {
	  this.RowUpdatingHandler(e);
	}
  }

}
