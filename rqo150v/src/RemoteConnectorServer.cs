using System;
using System.Threading;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Request-handling server that drives a per-connection state machine (4 = awaiting request
	/// line, 2 = reading headers, 3 = reading body, 0 = refused) and forwards each authenticated
	/// body through connection, replying with a plain HTTP/1.0 response and then closing the socket.
	/// </summary>
	internal sealed class RemoteConnectorServer: TcpServer, INoticeReceiver, IStatusReporter, IServerComponent
	{
		private string openConnectionString;
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		internal static extern bool CloseHandle(IntPtr handle);
		// DllImport for the windows API
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool LogonUser(String lpszUsername,
		  String lpszDomain,String lpszPassword, int dwLogonType,
		  int dwLogonProvider, out IntPtr phToken);

		private ConnectorOwner events = null;

		private ArrayList applications = new ArrayList();

		// The default QuickBooks connection string
		private string defaultConnectionString = "";

		// The default authentication flags for MakeConnection (
		// DefaultAuthFlags )
		private int authFlags = 0;

		private RawRequestConnection connection = null;

		private bool interactiveLogon = false;

		private ArrayList requestStates = new ArrayList();

		/// <summary>
		/// connection is built here, before U() runs, because U() dereferences it; events are only raised
		/// when owner is a ConnectorOwner.
		/// </summary>
		public RemoteConnectorServer(object owner, object context) : base(owner, context)
		{
			if (owner is ConnectorOwner)
			{
				this.events = (ConnectorOwner)owner;
			}
			connection = new RawRequestConnection(this, context);
			this.Reset();
		}

		/// Returns the Companies collection.
		public ArrayList Applications()
		{
			return applications;
		} // Y

		/// Returns whether this connector is persistently connected to
		/// QuickBooks.
		public bool IsConnectedToQuickBooks()
		{
			// The connection counts as persistent only while the ticket returned by Ticket() is
			// non-empty.
			return connection.session.Ticket().Length > 0;
		} // p

		/// Get the default action timeout.
		public int Timeout()
		{
			return IdleTimeout();
		}
		
		/// Is this a synchronous connection?
		public bool IsSynchronous()
		{
			return this.Mode() == 1;
		}

		/// Change the timeout.
		public void SetTimeout(int seconds)
		{
			// A timeout of zero is rejected, so every connection keeps a positive action timeout.
			if (seconds == 0)
			{
				throw new ComponentException(105, "Invalid timeout. "
					+ "All connections must be synchronous.")
					;
			}
			this.SetIdleTimeout(seconds);
		}

		/// Make this a synchronous connection? (Default is asynchronous.)
		/// A synchronous connection will cause all events to be fired in
		/// the context of the main form's thread.  Events will not be
		/// fired until some control calls Application.DoEvents(), so
		/// DoEvents should be called frequently within an application
		/// that uses a synchronous connector.
		public void SetSynchronous(bool synchronous)
		{
			if (synchronous)
			{
				this.SetMode(1);
			}
			else
			{
				// Leaving synchronous mode also clears the SetListening flag before switching to mode 3.
				this.SetListening(false);
				this.SetMode(3);
			}
		}

		/// Reset all settings to the defaults.
		public void Reset()
		{
			// Shuts the server down before resetting, so no request can use the connection while
			// settings are replaced.
			this.ShutdownServer();
			if (this.IsConnectedToQuickBooks())
			{
				connection.CloseConnection();
			}
			this.SetListening(false);
			this.SetMode(3);
			this.SetLocalPort(2080);
			connection.Reset();
			connection.Config("ParseResponse=False");
			openConnectionString = "";
			defaultConnectionString = "";
			authFlags = 0;
			// The timeout goes through Q, so the default of 30 also passes the non-zero check.
			this.SetTimeout(30);
			// Replaces the application list, so every entry added through p(string, string,
			// string, int) is lost and index-based lookups start over.
			applications = new ArrayList();
		} // Reset

		/// Shut down the server.
		public void ShutdownServer()
		{
			this.FireStatus("", "Shutting down server.");
			try
			{
				base.Shutdown();
			}
			finally
			{
				// The package connection is closed in finally, so a failing base shutdown still
				// releases it.
				if (this.IsConnectedToQuickBooks())
				{
					connection.CloseConnection();
				}
			}
		} // Shutdown

		protected internal override void Startup()
		{
			// The idle-keeping thread starts only when a persistent idle timeout is set.
			if (connection.session.IdleTimeout() != 0)
			{
				Thread idleWatcher = new Thread(new ThreadStart(this.WatchIdleSession));
				idleWatcher.Start();
			}
			base.Startup();
		} // Startup

		/// <summary>
		/// Spins until the server reports active, then closes an idle session every 100 ms under the lock lockObject;
		/// once the server stops, it ends the persistent session before the thread exits.
		/// </summary>
		private void WatchIdleSession()
		{
			while (!this.active)
			{
			};
			while (this.active)
			{
				System.Threading.Monitor.Enter(this.lockObject);
				try
				{
					// active is checked again under the lock, because it can change between the loop
					// test and acquiring the monitor.
					if (this.active)
					{
						connection.session.CloseIfIdle();
						System.Threading.Monitor.PulseAll(this.lockObject);
					}
					else
					{
						if (this.IsConnectedToQuickBooks())
						{
							connection.session.Close();
							System.Threading.Monitor.PulseAll(this.lockObject);
						}
						return;
					}
				}
				finally
				{
					Monitor.Exit(this.lockObject);
				}
				// the pause is taken outside the lock, so that the server loop gets it meanwhile
				Thread.Sleep(100);
			}
		} // i

		private void Log(string id, string message)
		{
			string timestamp = DateHelper.Format(DateTime.Now, "MM/dd/yyyy HH:mm:ss");
			string entry = ("[" + timestamp);
			// "-1" and an empty id mean a server-level message, so no client address is added.
			if (!id.Equals("-1") && id.Length > 0)
			{
				entry = (entry + (" - " + this.GetLocalAddress(id)));
			}
			entry = (entry + ("] " + message));
			this.FireStatus(id.Length > 0 ? id : "-1", entry);
		} // h

		/// <summary>
		/// Runs one request: request is the XML, connectionString the connection string,
		/// interactionType the interaction type (-1 is treated as 0), pointOfSale selects POS mode,
		/// practice and pointOfSaleVersion the POS practice flag and version, delayAfterOpen the
		/// delay after open.
		/// </summary>
		private string RunRequest(string request, string connectionString, int interactionType, bool pointOfSale, bool practice, string pointOfSaleVersion, int delayAfterOpen)
		{
			string response = "";
			if (interactionType == -1)
			{
				interactionType = 0;
			}
			// Changing between the two modes drops the current connection, because a session
			// opened for one mode is not reused for the other.
			if (pointOfSale != connection.IsPointOfSale())
			{
				connection.CloseConnection();
				connection.Reset();
				connection.Config("ParseResponse=False");
			}
			if (this.IsConnectedToQuickBooks() && pointOfSale)
			{
				// In POS mode, a different practice flag or version also forces a reconnect.
				if (practice != connection.session.IsPractice() || !pointOfSaleVersion.Equals(connection.session.PointOfSaleVersion()))
				{
					connection.CloseConnection();
					connection.Reset();
					connection.Config("ParseResponse=False");
				}
			}
			if (this.IsConnectedToQuickBooks())
			{
				// A different connection string forces a reconnect; r holds the string of the open
				// connection.
				if (!openConnectionString.Equals(connectionString))
				{
					connection.CloseConnection();
					connection.Reset();
					connection.Config("ParseResponse=False");
				}
			}
			if (!this.IsConnectedToQuickBooks())
			{
				// Reconnects only when nothing is open, so requests with matching settings share
				// one session.
				connection.ApplyConnectionString(connectionString);
				connection.Config("ParseResponse=False");
				openConnectionString = connectionString;
			}
			connection.Config(("AuthFlags=" + authFlags));
			connection.SetPointOfSale(pointOfSale);
			connection.session.SetDelayAfterOpen(delayAfterOpen);
			if (pointOfSale)
			{
				connection.session.SetPractice(practice);
				connection.session.SetPointOfSaleVersion(pointOfSaleVersion);
			}
			switch (interactionType)
			{
				case 103:
					response = connection.OpenCompanyNames();
				break;
				case 104:
					response = connection.ResponseCount();
				break;
				case 1:
					response = connection.CompanyFileName();
				break;
				// On a request error the persistent connection is closed before the exception is
				// rethrown, so the next request reopens it.
				case 0:
					try
					{
						response = connection.ProcessRequest(request);
					}
					catch (Exception error)
					{
						connection.CloseConnection();
						this.Log("-1", ("QuickBooks Error: " + error.Message));
						this.Log("", "Closed persistent connection to QuickBooks.");
						throw error;
					}
				break;
				case 101:
					if (!this.IsConnectedToQuickBooks())
					{
						connection.OpenConnection();
						this.Log("", "Opened persistent connection to QuickBooks.");
					}
				break;
				case 102:
					// While an idle timeout is set, a close request from the client is ignored,
					// which keeps the persistent connection alive.
					if (connection.session.IdleTimeout() > 0)
					{
						this.Log("", "Persistent connection enabled, ignoring close connection request.");
					}
					else
					{
						if (this.IsConnectedToQuickBooks())
						{
							connection.CloseConnection();
						}
						this.Log("", "Closed persistent connection to QuickBooks.");
					}
				break;
			}
			return response;
		} // v

		/// <summary>
		/// Completes a request once its body is fully read: checks integrity against the MIC
		/// header, builds the connection string, runs the request and sends the reply; the socket
		/// is closed on every path.
		/// </summary>
		private void ProcessXmlRequest(string id)
		{
			System.Exception error;
			string body = "";
			string reply = "";
			string response = "";
			ConnectorRequestState state = null;
			try
			{
				state = (ConnectorRequestState)(requestStates[requestStates.IndexOf(id)]);
			}
			catch (Exception e)
			{
				error = e;
				Log(id, "No data at specified ConnectionId. (ProcessXMLRequest)");
				return;
			}
			body = state.body;
			try
			{
				MessageIntegrityCheck.Verify(body, state.messageIntegrityCode);
			}
			catch (RequestException)
			{
				// Integrity failures get status 400 and no body.
				reply = "HTTP/1.0 400 Bad Request\r\n";
				reply = (reply + ("Connection: close\r\n"));
				reply = (reply + ("\r\n"));
				reply = (reply + "\r\n");
				Send(id, TextHelper.ToUtf8(reply));
				this.CloseConnection(id, false);
				Log(id, "Integrity check failed, request was refused.");
				return;
			}

			string connectionString = defaultConnectionString;
			int applicationIndex = state.applicationIndex;
			// applicationIndex is -1 when the caller matched no application entry, and then the default
			// connection string is used as is.
			if (applicationIndex != -1)
			{
				ConnectorApplication application = (ConnectorApplication)(applications[applicationIndex]);
				connectionString = application.ConnectionString();
				// ApplicationName is our way of sending the connector's AppName/AppID to QuickBooks
				// via a web connection. It is only added when the connection string doesn't
				// already set one.
				if (connectionString.ToLower().IndexOf("applicationname=") == -1 &&
					state.applicationName.Length > 0)
				{
					if (connectionString.Length > 0)
					{
						connectionString += " ";
					}
					// Quotes are stripped from the application name so they cannot end the quoted
					// value early.
					connectionString = (connectionString + ("ApplicationName=\"" + state.applicationName.Replace("\"", "") + "\""));
				}
			}
			try
			{
				response = this.RunRequest(body, connectionString, state.interactionType, state.pointOfSale, state.practice, state.pointOfSaleVersion, state.delayAfterOpen);
			}
			catch (Exception ex)
			{
				error = ex;
				string message = ("Error: " + error.Message);
				Log(id, message);
				// Errors use the non-standard status 517 and repeat the message as the body.
				reply = ("HTTP/1.0 517 Server " + message + "\r\n");
				reply = (reply + ("X-AcctSyncConnectorVersion: 2.0\r\n"));
				reply = (reply + ("\r\n" + message + "\r\n"));
				Send(id, TextHelper.ToUtf8(reply));
				CloseConnection(id, false);
				return;
			}
			reply = ("HTTP/1.0 200 OK\r\n");
			reply = (reply + ("Content-Type: text/plain\r\n"));
			reply = (reply + ("X-AcctSyncConnectorVersion: 2.0\r\n"));
			// Adds 2 for the trailing CRLF written after the body; for example, a 10-character
			// reply declares 12.
			reply = (reply + ("Content-Length: " + (response.Length + 2) + "\r\n"));
			reply = (reply + ("\r\n" + response + "\r\n"));
			try
			{
				Send(id, TextHelper.ToUtf8(reply));
			}
			catch (ComponentException sendError)
			{
				Log(id, ("Send Error: " + sendError.Message));
				CloseConnection(id, false);
			}
			// The response event still fires after a failed send; c is then called a second time.
			FireResponse(id, applicationIndex, response);
			CloseConnection(id, false);
		} // ProcessXMLRequest

		private void CloseConnection(string id, bool abort)
		{
			this.GetConnection(id).Close(abort);
		} // CloseConnection

		private void SetEndOfLine(string id, string eol, int length)
		{
			this.GetConnection(id).SetEndOfLine(TextHelper.ToUtf8(eol), 0, length);
		} // SetEOL

		private string GetLocalAddress(string id)
		{
			return this.GetConnection(id).LocalAddress();
		} // GetLocalIP

		protected internal override void OnDataIn(string id, byte[] data, bool eol)
		{
			ReceivedText received = new ReceivedText();
			received.Load(data);
			ConnectorRequestState state = null;
			try
			{
				state = (ConnectorRequestState)(requestStates[requestStates.IndexOf(id)]);
			}
			catch (Exception)
			{
				Log(id, "No data at specified ConnectionId (DataIn).");
				return;
			}
			// Dispatches on the connection state; each state reads one piece of incoming data.
			switch (state.state)
			{
				case 4:
					// Only a POST to the root path is accepted; anything else gets 404 and the
					// connection is marked refused (0).
					if (received.IndexOf("POST / HTTP") == -1)
					{
						Log(id, "Invalid request refused: " + received.Text());
						Send(id, TextHelper.ToUtf8("HTTP/1.0 404 Not Found\r\nConnection: close\r\n\r\n\r\n"));
						this.CloseConnection(id, false);
						if (state != null)
						{
							state.state = 0;
						}
						break;
					}
					state.state = 2;
					break;
				case 2:
				string headerName = ColonPair.NamePart(received.Text());
				string headerValue = ColonPair.ValuePart(received.Text());
				FireHeader(id, headerName, headerValue);
				if (headerName.Equals("Content-Length"))
				{
					state.contentLength = this.ToNumber(headerValue.Trim());
				}
				else
				{
					if (headerName.Equals("Authorization"))
					{
						state.authorization = headerValue.Trim();
					}
					else
					{
						if (headerName.Equals("X-QBXMLVersion"))
						{
							state.qbxmlVersion = headerValue.Trim();
						}
						else
						{
							if (headerName.Equals("X-AcctSyncVersion"))
							{
								state.syncVersion = headerValue.Trim();
							}
							else
							{
								if (headerName.Equals("X-AcctSyncInteractionType"))
								{
									state.interactionType = this.ToNumber(headerValue.Trim());
								}
								else
								{
									if (headerName.Equals("X-AcctSyncApplicationName"))
									{
										state.applicationName = headerValue.Trim();
									}
									else
									{
										if (headerName.Equals("X-AcctSyncCompanyFile"))
										{
											state.companyFile = headerValue.Trim();
										}
										else
										{
											if (headerName.Equals("X-AcctSyncConnectionMode"))
											{
												state.connectionMode = this.ToNumber(headerValue.Trim());
											}
											else
											{
												if (headerName.Equals("X-AcctSyncMIC"))
												{
													state.messageIntegrityCode = headerValue.Trim();
												}
												else
												{
													if (headerName.Equals("X-AcctSyncAuthFlags"))
													{
														state.authFlags = headerValue.Trim();
													}
													else
													{
														if (headerName.Equals("X-QBPOS"))
														{
															state.pointOfSale = headerValue.ToLower().Equals("true");
														}
														else
														{
															if (headerName.Equals("X-QBPOSPractice"))
															{
																state.practice = headerValue.ToLower().Equals("true");
															}
															else
															{
																if (headerName.Equals("X-QBPOSVersion"))
																{
																	state.pointOfSaleVersion = headerValue.Trim();
																}
																else if (headerName.Equals("X-DelayAfterOpen"))
																{
																	state.delayAfterOpen = this.ToNumber(headerValue.Trim());
																}
																else if (received.Length() == 0)
																{
																	if (state.contentLength == 0)
																	{
																		state.state = 4;
																	}
																	else
																	{
																		state.state = 3;
																		SetEndOfLine(id, "", 0);
																		state.body = "";
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				break;
				case 3:
				// Every body chunk is authenticated again before it is appended, and a failure
				// closes the connection.
				if (Authenticate(id, state))
				{
					state.body = (state.body + (received.Text()));
					FireRequest(id, state.applicationIndex, received.Text());
					// Processing starts as soon as the buffered length reaches the declared
					// length; extra data is not trimmed.
					if (state.body.Length >= state.contentLength)
					{
						ProcessXmlRequest(id);
					}
				}
				break;
			}
		} // DataIn

		/// <summary>
		/// Returns the index of the first application whose name matches according to TextHelper.EqualsIgnoreCase, or
		/// -1.
		/// </summary>
		private int FindApplication(string name)
		{
			int result = -1;
			int index = 0;
			while (index < applications.Count)
			{
				ConnectorApplication application = (ConnectorApplication)(applications[index]);
				if (TextHelper.EqualsIgnoreCase(application.Name(), name))
				{
					result = index;
					break;
				}
				index++;
			}
			return result;
		} // k

		/// <summary>
		/// Authenticates the Basic Authorization header. applicationIndex is cleared first, so it keeps -1 unless
		/// the check passes. For an entry of kind 1 the credentials are checked against Windows
		/// with LogonUser; for any other kind the password must equal the stored one.
		/// </summary>
		private bool Authenticate(string id, ConnectorRequestState state)
		{
			state.applicationIndex = -1;
			string credentials = state.authorization.Trim();
			if (credentials.StartsWith("Basic "))
			{
				credentials = credentials.Substring(6).Trim();
			}
			// Strips an optional "Basic " prefix and decodes the rest; ColonPair splits it into user and
			// password.
			credentials = TextHelper.FromUtf8(TextHelper.FromBase64(TextHelper.ToUtf8(credentials))).Trim();
			string user, password;
			user = ColonPair.NamePart(credentials);
			password = ColonPair.ValuePart(credentials);
			if (user == null)
			{
				user = "";
			}
			if (password == null)
			{
				password = "";
			}
			bool[] accept = new bool[1];
			accept[0] = false;
			int applicationIndex = -1;
			try
			{
				applicationIndex = this.FindApplication(user);
				if (applicationIndex != -1)
				{
					ConnectorApplication application = (ConnectorApplication)(applications[applicationIndex]);
					if (application.Kind() == 1)
					{
						string domain = "";
						string userName = user;
						int backslash = userName.IndexOf("\\");
						if (backslash > -1)
						{
							domain = userName.Substring(0, backslash);
							userName = userName.Substring(backslash + 1);
						}
						IntPtr token = IntPtr.Zero;
						LogonUser(
							userName, // User name
							domain, // Domain name
							password, // Password
							this.interactiveLogon ? 2 : 3, // Logon type
							0, // Default logon provider
							out token); // Return pointer to token
						// A non-zero token means success; the token is closed immediately because
						// only the check is needed.
						if (token != IntPtr.Zero)
						{
							accept[0] = true;
							CloseHandle(token);
						}
						else
						{
							ReportStatus(Win32Error.LastErrorMessage());
							accept[0] = false;
						}
					}
					else
					{
						if (password.Equals(application.Password()))
						{
							accept[0] = true;
						}
					}
				}
			}
			catch (Exception)
			{
				accept[0] = false;
			}
			// The result is passed in a one-element array so an event handler can overrule it
			// before it is used.
			FireAuthorization(id, applicationIndex, user, password, accept);
			if (!accept[0])
			{
				string reply = ("HTTP/1.0 401 Authorization Required\r\n");
				reply = (reply + ("WWW-Authenticate: Basic realm=\"EvsaVelQB Remote Connector\"\r\n"));
				reply = (reply + ("Connection: close\r\n"));
				reply = (reply + ("\r\n"));
				reply = (reply + "\r\n");
				Send(id, TextHelper.ToUtf8(reply));
				CloseConnection(id, false);
				Log(id, "Connection refused: " + user);
				return false;
			}
			state.applicationIndex = applicationIndex;
			return true;
		} // x

		/// Add an authorized QuickBooks Connector Application?  The active list will be blank if
		/// this is not done.
		public void AddApplication(string name, string password, string connectionString, int kind)
		{
			applications.Add(new ConnectorApplication(name, password, connectionString, kind));
		} // App

		protected internal override void OnConnected(string id, int code, string text)
		{
			Log(id, "Client has connected.");
			// Sets the end of line to CRLF so DataIn gets one line at a time (an empty one, once the
			// headers end, hands on the body as it comes), then registers per-connection state 4 so
			// the request line is expected next.
			SetEndOfLine(id, "\r\n", 2);
			if (this.events != null)
			{
				this.events.FireConnected(id, code, text);
			}
			requestStates.Add(new rqo150v.ConnectorRequestState(id, 4));
		} // FireConnected

		protected internal override void OnDisconnected(string id, int code, string text)
		{
			Log(id, "Client has disconnected.");
			try
			{
				// The connection state is removed before the disconnect event; the event still
				// fires if removal throws.
				requestStates.RemoveAt(requestStates.IndexOf(id));
			}
			finally
			{
				if (this.events != null)
				{
					this.events.FireDisconnected(id, code, text);
				}
			}
		} // FireDisconnected

		protected internal void FireStatus(string id, string message)
		{
			if (this.events != null)
			{
				this.events.FireStatus(id, message);
			}
		} // FireStatus

		protected internal void FireAuthorization(string id, int application, string user, string password, bool[] accept)
		{
			if (this.events != null)
			{
				this.events.FireAuthorization(id, application, user, password, accept);
			}
		} // FireAuthorization

		protected internal void FireRequest(string id, int application, string data)
		{
			if (this.events != null)
			{
				this.events.FireRequest(id, application, data);
			}
		} // FireRequest

		protected internal void FireResponse(string id, int application, string data)
		{
			if (this.events != null)
			{
				this.events.FireResponse(id, application, data);
			}
		} // FireResponse

		protected internal void FireHeader(string id, string name, string value)
		{
			if (this.events != null)
			{
				this.events.FireHeader(id, name, value);
			}
		} // FireHeader

		protected internal override string HandleSetting(ConfigSetting option)
		{
			string result;
			// Configuration getters and setters: W() tells a read from a write. Names not handled
			// here are passed to the base class.
			if (option.IsNamed("DefaultAuthFlags") || option.IsNamed("AuthFlags"))
			{
				if (option.IsRead())
				{
					result = "" + authFlags;
				}
				else
				{
					authFlags = option.IntValue();
					result = "";
				}
			}
			else
			{
				if (option.IsNamed("DefaultConnectionString"))
				{
					if (option.IsRead())
					{
						result = defaultConnectionString;
					}
					else
					{
						defaultConnectionString = option.Value();
						result = "";
					}
				}
				else
				{
					if (option.IsNamed("ConnectedToQB"))
					{
						if (option.IsRead())
						{
							result = this.IsConnectedToQuickBooks() ? "True" : "False";
						}
						else
						{
							// Setting ConnectedToQB to false closes the connection; setting it to
							// true opens one with the default connection string and fails if a
							// connection is already open.
							if (!option.BoolValue())
							{
								connection.CloseConnection();
								result = "";
							}
							else
							{
								if (this.IsConnectedToQuickBooks())
								{
									throw new ComponentException(104, "Already connected to QuickBooks.")
										;
								}
								connection.ApplyConnectionString(defaultConnectionString);
								connection.OpenConnection();
								Log("", "Opened persistent connection to QuickBooks.");
								result = "";
							}
						}
					}
					else
					{
						if (option.IsNamed("UseInteractiveLogon"))
						{
							if (option.IsRead())
							{
									result = "" + interactiveLogon;
							}
							else
							{
								interactiveLogon = option.BoolValue();
								result = "";
							}
						}
						else
						{
							if (option.IsNamed("PersistentIdleTimeout"))
							{
								if (option.IsRead())
								{
									result = "" + connection.session.IdleTimeout();
								}
								else
								{
									connection.session.SetIdleTimeout(option.IntValue());
									result = "";
								}
							}
							else
							{
								if (option.IsNamed("QBPOS"))
								{
									if (option.IsRead())
									{
										result = "" + connection.session.IsPointOfSale();
									}
									else
									{
										connection.session.SetPointOfSale(option.BoolValue());
										result = "";
									}
								}
								else
								{
									if (option.IsNamed("QBPOSVersion"))
									{
										if (option.IsRead())
										{
											result = connection.session.PointOfSaleVersion();
										}
										else
										{
											connection.session.SetPointOfSaleVersion(option.Value());
											result = "";
										}
									}
									else
									{
										if (option.IsNamed("QBPOSComputerName"))
										{
											if (option.IsRead())
											{
												result = connection.session.ComputerName();
											}
											else
											{
												connection.session.SetComputerName(option.Value());
												result = "";
											}
										}
										else
										{
											if (option.IsNamed("QBPOSPractice"))
											{
												if (option.IsRead())
												{
													result = "" + connection.session.IsPractice();
												}
												else
												{
													connection.session.SetPractice(option.BoolValue());
													result = "";
												}
											}
											else
											{
												if (option.IsNamed("DelayAfterOpen"))
												{
													if (option.IsRead())
													{
														result = "" + connection.session.DelayAfterOpen();
													}
													else
													{
														connection.session.SetDelayAfterOpen(option.IntValue());
														result = "";
													}
												}
												else
												{
													result = base.HandleSetting(option);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		} // HandleSetting
		public void Notify(int code, string text)
		{}

		public void ReportStatus(string message)
		{
			this.FireStatus("-1", message);
		}
	} // QBXMLServer
} // rqo150v
