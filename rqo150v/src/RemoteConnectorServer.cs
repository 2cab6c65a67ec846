using System;
using System.Threading;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;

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

		private ObjectList applications = new ObjectList();

		// The default QuickBooks connection string
		private string defaultConnectionString = "";

		// The default authentication flags for MakeConnection (
		// DefaultAuthFlags )
		private int authFlags = 0;

		private RawRequestConnection connection = null;

		private bool interactiveLogon = false;

		private ObjectList requestStates = new ObjectList();

		/// <summary>
		/// connection is built here, before U() runs, because U() dereferences it; events are only raised
		/// when w is a ConnectorOwner.
		/// </summary>
		public RemoteConnectorServer(object w, object aa) : base(w, aa)
		{
			if (w is ConnectorOwner)
			{
				this.events = (ConnectorOwner)w;
			}
			connection = new RawRequestConnection(this, aa);
			this.Reset();
		}

		/// Returns the Companies collection.
		public ObjectList Applications()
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
		public void SetTimeout(int w)
		{
			// A timeout of zero is rejected, so every connection keeps a positive action timeout.
			if (w == 0)
			{
				throw new ComponentException(105, "Invalid timeout. "
					+ "All connections must be synchronous.")
					;
			}
			this.SetIdleTimeout(w);
		}

		/// Make this a synchronous connection? (Default is asynchronous.)
		/// A synchronous connection will cause all events to be fired in
		/// the context of the main form's thread.  Events will not be
		/// fired until some control calls Application.DoEvents(), so
		/// DoEvents should be called frequently within an application
		/// that uses a synchronous connector.
		public void SetSynchronous(bool w)
		{
			if (w)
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
			applications = new ObjectList();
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
				Thread w = new Thread(new ThreadStart(this.WatchIdleSession));
				w.Start();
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
						MonitorHelper.PulseAll(this.lockObject);
					}
					else
					{
						if (this.IsConnectedToQuickBooks())
						{
							connection.session.Close();
							MonitorHelper.PulseAll(this.lockObject);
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

		private void Log(string w, string aa)
		{
			string ab = DateHelper.Format(DateTime.Now, "MM/dd/yyyy HH:mm:ss");
			string ac = ("[" + ab);
			// "-1" and an empty id mean a server-level message, so no client address is added.
			if (!w.Equals("-1") && w.Length > 0)
			{
				ac = (ac + (" - " + this.GetLocalAddress(w)));
			}
			ac = (ac + ("] " + aa));
			this.FireStatus(w.Length > 0 ? w : "-1", ac);
		} // h

		/// <summary>
		/// Runs one request: w is the XML, aa the connection string, ab the interaction type (-1 is
		/// treated as 0), ac selects POS mode, ad and ae the POS practice flag and version, af the
		/// delay after open.
		/// </summary>
		private string RunRequest(string w, string aa, int ab, bool ac, bool ad, string ae, int af)
		{
			string ag = "";
			if (ab == -1)
			{
				ab = 0;
			}
			// Changing between the two modes drops the current connection, because a session
			// opened for one mode is not reused for the other.
			if (ac != connection.IsPointOfSale())
			{
				connection.CloseConnection();
				connection.Reset();
				connection.Config("ParseResponse=False");
			}
			if (this.IsConnectedToQuickBooks() && ac)
			{
				// In POS mode, a different practice flag or version also forces a reconnect.
				if (ad != connection.session.IsPractice() || !ae.Equals(connection.session.PointOfSaleVersion()))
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
				if (!openConnectionString.Equals(aa))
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
				connection.ApplyConnectionString(aa);
				connection.Config("ParseResponse=False");
				openConnectionString = aa;
			}
			connection.Config(("AuthFlags=" + authFlags));
			connection.SetPointOfSale(ac);
			connection.session.SetDelayAfterOpen(af);
			if (ac)
			{
				connection.session.SetPractice(ad);
				connection.session.SetPointOfSaleVersion(ae);
			}
			switch (ab)
			{
				case 103:
					ag = connection.OpenCompanyNames();
				break;
				case 104:
					ag = connection.ResponseCount();
				break;
				case 1:
					ag = connection.CompanyFileName();
				break;
				// On a request error the persistent connection is closed before the exception is
				// rethrown, so the next request reopens it.
				case 0:
					try
					{
						ag = connection.ProcessRequest(w);
					}
					catch (Exception ah)
					{
						connection.CloseConnection();
						this.Log("-1", ("QuickBooks Error: " + ah.Message));
						this.Log("", "Closed persistent connection to QuickBooks.");
						throw ah;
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
			return ag;
		} // v

		/// <summary>
		/// Completes a request once its body is fully read: checks integrity against the MIC
		/// header, builds the connection string, runs the request and sends the reply; the socket
		/// is closed on every path.
		/// </summary>
		private void ProcessXmlRequest(string w)
		{
			System.Exception ae;
			string aa = "";
			string ab = "";
			string ac = "";
			ConnectorRequestState ad = null;
			try
			{
				ad = (ConnectorRequestState)(requestStates.ItemAt(requestStates.IndexOf(w)));
			}
			catch (Exception ao)
			{
				ae = ao;
				Log(w, "No data at specified ConnectionId. (ProcessXMLRequest)");
				return;
			}
			aa = ad.body;
			try
			{
				MessageIntegrityCheck.Verify(aa, ad.messageIntegrityCode);
			}
			catch (RequestException)
			{
				// Integrity failures get status 400 and no body.
				ab = "HTTP/1.0 400 Bad Request\r\n";
				ab = (ab + ("Connection: close\r\n"));
				ab = (ab + ("\r\n"));
				ab = (ab + "\r\n");
				Send(w, TextHelper.ToUtf8(ab));
				this.CloseConnection(w, false);
				Log(w, "Integrity check failed, request was refused.");
				return;
			}

			string ag = defaultConnectionString;
			int ah = ad.applicationIndex;
			// applicationIndex is -1 when the caller matched no application entry, and then the default
			// connection string is used as is.
			if (ah != -1)
			{
				ConnectorApplication ai = (ConnectorApplication)(applications.ItemAt(ah));
				ag = ai.ConnectionString();
				// ApplicationName is our way of sending the connector's AppName/AppID to QuickBooks
				// via a web connection. It is only added when the connection string doesn't
				// already set one.
				if (ag.ToLower().IndexOf("applicationname=") == -1 &&
					ad.applicationName.Length > 0)
				{
					if (ag.Length > 0)
					{
						ag += " ";
					}
					// Quotes are stripped from the application name so they cannot end the quoted
					// value early.
					ag = (ag + ("ApplicationName=\"" + ad.applicationName.Replace("\"", "") + "\""));
				}
			}
			try
			{
				ac = this.RunRequest(aa, ag, ad.interactionType, ad.pointOfSale, ad.practice, ad.pointOfSaleVersion, ad.delayAfterOpen);
			}
			catch (Exception ar)
			{
				ae = ar;
				string aj = ("Error: " + ae.Message);
				Log(w, aj);
				// Errors use the non-standard status 517 and repeat the message as the body.
				ab = ("HTTP/1.0 517 Server " + aj + "\r\n");
				ab = (ab + ("X-AcctSyncConnectorVersion: 2.0\r\n"));
				ab = (ab + ("\r\n" + aj + "\r\n"));
				Send(w, TextHelper.ToUtf8(ab));
				CloseConnection(w, false);
				return;
			}
			ab = ("HTTP/1.0 200 OK\r\n");
			ab = (ab + ("Content-Type: text/plain\r\n"));
			ab = (ab + ("X-AcctSyncConnectorVersion: 2.0\r\n"));
			// Adds 2 for the trailing CRLF written after the body; for example, a 10-character
			// reply declares 12.
			ab = (ab + ("Content-Length: " + (ac.Length + 2) + "\r\n"));
			ab = (ab + ("\r\n" + ac + "\r\n"));
			try
			{
				Send(w, TextHelper.ToUtf8(ab));
			}
			catch (ComponentException aq)
			{
				Log(w, ("Send Error: " + aq.Message));
				CloseConnection(w, false);
			}
			// The response event still fires after a failed send; c is then called a second time.
			FireResponse(w, ah, ac);
			CloseConnection(w, false);
		} // ProcessXMLRequest

		private void CloseConnection(string w, bool aa)
		{
			this.GetConnection(w).Close(aa);
		} // CloseConnection

		private void SetEndOfLine(string w, string aa, int ab)
		{
			this.GetConnection(w).SetEndOfLine(TextHelper.ToUtf8(aa), 0, ab);
		} // SetEOL

		private string GetLocalAddress(string w)
		{
			return this.GetConnection(w).LocalAddress();
		} // GetLocalIP

		protected internal override void OnDataIn(string w, byte[] aa, bool ab)
		{
			ReceivedText ac = new ReceivedText();
			ac.Load(aa);
			ConnectorRequestState ad = null;
			try
			{
				ad = (ConnectorRequestState)(requestStates.ItemAt(requestStates.IndexOf(w)));
			}
			catch (Exception)
			{
				Log(w, "No data at specified ConnectionId (DataIn).");
				return;
			}
			// Dispatches on the connection state; each state reads one piece of incoming data.
			switch (ad.state)
			{
				case 4:
					// Only a POST to the root path is accepted; anything else gets 404 and the
					// connection is marked refused (0).
					if (ac.IndexOf("POST / HTTP") == -1)
					{
						Log(w, "Invalid request refused: " + ac.Text());
						Send(w, TextHelper.ToUtf8("HTTP/1.0 404 Not Found\r\nConnection: close\r\n\r\n\r\n"));
						this.CloseConnection(w, false);
						if (ad != null)
						{
							ad.state = 0;
						}
						break;
					}
					ad.state = 2;
					break;
				case 2:
				string af = ColonPair.NamePart(ac.Text());
				string ag = ColonPair.ValuePart(ac.Text());
				FireHeader(w, af, ag);
				if (af.Equals("Content-Length"))
				{
					ad.contentLength = this.ToNumber(ag.Trim());
				}
				else
				{
					if (af.Equals("Authorization"))
					{
						ad.authorization = ag.Trim();
					}
					else
					{
						if (af.Equals("X-QBXMLVersion"))
						{
							ad.qbxmlVersion = ag.Trim();
						}
						else
						{
							if (af.Equals("X-AcctSyncVersion"))
							{
								ad.syncVersion = ag.Trim();
							}
							else
							{
								if (af.Equals("X-AcctSyncInteractionType"))
								{
									ad.interactionType = this.ToNumber(ag.Trim());
								}
								else
								{
									if (af.Equals("X-AcctSyncApplicationName"))
									{
										ad.applicationName = ag.Trim();
									}
									else
									{
										if (af.Equals("X-AcctSyncCompanyFile"))
										{
											ad.companyFile = ag.Trim();
										}
										else
										{
											if (af.Equals("X-AcctSyncConnectionMode"))
											{
												ad.connectionMode = this.ToNumber(ag.Trim());
											}
											else
											{
												if (af.Equals("X-AcctSyncMIC"))
												{
													ad.messageIntegrityCode = ag.Trim();
												}
												else
												{
													if (af.Equals("X-AcctSyncAuthFlags"))
													{
														ad.authFlags = ag.Trim();
													}
													else
													{
														if (af.Equals("X-QBPOS"))
														{
															ad.pointOfSale = ag.ToLower().Equals("true");
														}
														else
														{
															if (af.Equals("X-QBPOSPractice"))
															{
																ad.practice = ag.ToLower().Equals("true");
															}
															else
															{
																if (af.Equals("X-QBPOSVersion"))
																{
																	ad.pointOfSaleVersion = ag.Trim();
																}
																else if (af.Equals("X-DelayAfterOpen"))
																{
																	ad.delayAfterOpen = this.ToNumber(ag.Trim());
																}
																else if (ac.Length() == 0)
																{
																	if (ad.contentLength == 0)
																	{
																		ad.state = 4;
																	}
																	else
																	{
																		ad.state = 3;
																		SetEndOfLine(w, "", 0);
																		ad.body = "";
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
				if (Authenticate(w, ad))
				{
					ad.body = (ad.body + (ac.Text()));
					FireRequest(w, ad.applicationIndex, ac.Text());
					// Processing starts as soon as the buffered length reaches the declared
					// length; extra data is not trimmed.
					if (ad.body.Length >= ad.contentLength)
					{
						ProcessXmlRequest(w);
					}
				}
				break;
			}
		} // DataIn

		/// <summary>
		/// Returns the index of the first application whose name matches according to TextHelper.EqualsIgnoreCase, or
		/// -1.
		/// </summary>
		private int FindApplication(string w)
		{
			int aa = -1;
			int ab = 0;
			while (ab < applications.Size())
			{
				ConnectorApplication ac = (ConnectorApplication)(applications.ItemAt(ab));
				if (TextHelper.EqualsIgnoreCase(ac.Name(), w))
				{
					aa = ab;
					break;
				}
				ab++;
			}
			return aa;
		} // k

		/// <summary>
		/// Authenticates the Basic Authorization header. applicationIndex is cleared first, so it keeps -1 unless
		/// the check passes. For an entry of kind 1 the credentials are checked against Windows
		/// with LogonUser; for any other kind the password must equal the stored one.
		/// </summary>
		private bool Authenticate(string w, ConnectorRequestState aa)
		{
			aa.applicationIndex = -1;
			string ab = aa.authorization.Trim();
			if (ab.StartsWith("Basic "))
			{
				ab = ab.Substring(6).Trim();
			}
			// Strips an optional "Basic " prefix and decodes the rest; ColonPair splits it into user and
			// password.
			ab = TextHelper.FromUtf8(TextHelper.FromBase64(TextHelper.ToUtf8(ab))).Trim();
			string ac, ad;
			ac = ColonPair.NamePart(ab);
			ad = ColonPair.ValuePart(ab);
			if (ac == null)
			{
				ac = "";
			}
			if (ad == null)
			{
				ad = "";
			}
			bool[] ae = new bool[1];
			ae[0] = false;
			int af = -1;
			try
			{
				af = this.FindApplication(ac);
				if (af != -1)
				{
					ConnectorApplication ag = (ConnectorApplication)(applications.ItemAt(af));
					if (ag.Kind() == 1)
					{
						string ah = "";
						string ai = ac;
						int aj = ai.IndexOf("\\");
						if (aj > -1)
						{
							ah = ai.Substring(0, aj);
							ai = ai.Substring(aj + 1);
						}
						IntPtr ak = IntPtr.Zero;
						LogonUser(
							ai, // User name
							ah, // Domain name
							ad, // Password
							this.interactiveLogon ? 2 : 3, // Logon type
							0, // Default logon provider
							out ak); // Return pointer to token
						// A non-zero token means success; the token is closed immediately because
						// only the check is needed.
						if (ak != IntPtr.Zero)
						{
							ae[0] = true;
							CloseHandle(ak);
						}
						else
						{
							ReportStatus(Win32Error.LastErrorMessage());
							ae[0] = false;
						}
					}
					else
					{
						if (ad.Equals(ag.Password()))
						{
							ae[0] = true;
						}
					}
				}
			}
			catch (Exception)
			{
				ae[0] = false;
			}
			// The result is passed in a one-element array so an event handler can overrule it
			// before it is used.
			FireAuthorization(w, af, ac, ad, ae);
			if (!ae[0])
			{
				string am = ("HTTP/1.0 401 Authorization Required\r\n");
				am = (am + ("WWW-Authenticate: Basic realm=\"EvsaVelQB Remote Connector\"\r\n"));
				am = (am + ("Connection: close\r\n"));
				am = (am + ("\r\n"));
				am = (am + "\r\n");
				Send(w, TextHelper.ToUtf8(am));
				CloseConnection(w, false);
				Log(w, "Connection refused: " + ac);
				return false;
			}
			aa.applicationIndex = af;
			return true;
		} // x

		/// Add an authorized QuickBooks Connector Application?  The active list will be blank if
		/// this is not done.
		public void AddApplication(string w, string aa, string ab, int ac)
		{
			applications.Add(new ConnectorApplication(w, aa, ab, ac));
		} // App

		protected internal override void OnConnected(string w, int aa, string ab)
		{
			Log(w, "Client has connected.");
			// Sets the end of line to CRLF so DataIn gets one line at a time (an empty one, once the
			// headers end, hands on the body as it comes), then registers per-connection state 4 so
			// the request line is expected next.
			SetEndOfLine(w, "\r\n", 2);
			if (this.events != null)
			{
				this.events.FireConnected(w, aa, ab);
			}
			requestStates.Append(new rqo150v.ConnectorRequestState(w, 4));
		} // FireConnected

		protected internal override void OnDisconnected(string w, int aa, string ab)
		{
			Log(w, "Client has disconnected.");
			try
			{
				// The connection state is removed before the disconnect event; the event still
				// fires if removal throws.
				requestStates.RemoveItemAt(requestStates.IndexOf(w));
			}
			finally
			{
				if (this.events != null)
				{
					this.events.FireDisconnected(w, aa, ab);
				}
			}
		} // FireDisconnected

		protected internal void FireStatus(string w, string aa)
		{
			if (this.events != null)
			{
				this.events.FireStatus(w, aa);
			}
		} // FireStatus

		protected internal void FireAuthorization(string w, int aa, string ab, string ac, bool[] ad)
		{
			if (this.events != null)
			{
				this.events.FireAuthorization(w, aa, ab, ac, ad);
			}
		} // FireAuthorization

		protected internal void FireRequest(string w, int aa, string ab)
		{
			if (this.events != null)
			{
				this.events.FireRequest(w, aa, ab);
			}
		} // FireRequest

		protected internal void FireResponse(string w, int aa, string ab)
		{
			if (this.events != null)
			{
				this.events.FireResponse(w, aa, ab);
			}
		} // FireResponse

		protected internal void FireHeader(string w, string aa, string ab)
		{
			if (this.events != null)
			{
				this.events.FireHeader(w, aa, ab);
			}
		} // FireHeader

		protected internal override string HandleSetting(ConfigSetting w)
		{
			string aa;
			// Configuration getters and setters: W() tells a read from a write. Names not handled
			// here are passed to the base class.
			if (w.IsNamed("DefaultAuthFlags") || w.IsNamed("AuthFlags"))
			{
				if (w.IsRead())
				{
					aa = "" + authFlags;
				}
				else
				{
					authFlags = w.IntValue();
					aa = "";
				}
			}
			else
			{
				if (w.IsNamed("DefaultConnectionString"))
				{
					if (w.IsRead())
					{
						aa = defaultConnectionString;
					}
					else
					{
						defaultConnectionString = w.Value();
						aa = "";
					}
				}
				else
				{
					if (w.IsNamed("ConnectedToQB"))
					{
						if (w.IsRead())
						{
							aa = this.IsConnectedToQuickBooks() ? "True" : "False";
						}
						else
						{
							// Setting ConnectedToQB to false closes the connection; setting it to
							// true opens one with the default connection string and fails if a
							// connection is already open.
							if (!w.BoolValue())
							{
								connection.CloseConnection();
								aa = "";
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
								aa = "";
							}
						}
					}
					else
					{
						if (w.IsNamed("UseInteractiveLogon"))
						{
							if (w.IsRead())
							{
									aa = "" + interactiveLogon;
							}
							else
							{
								interactiveLogon = w.BoolValue();
								aa = "";
							}
						}
						else
						{
							if (w.IsNamed("PersistentIdleTimeout"))
							{
								if (w.IsRead())
								{
									aa = "" + connection.session.IdleTimeout();
								}
								else
								{
									connection.session.SetIdleTimeout(w.IntValue());
									aa = "";
								}
							}
							else
							{
								if (w.IsNamed("QBPOS"))
								{
									if (w.IsRead())
									{
										aa = "" + connection.session.IsPointOfSale();
									}
									else
									{
										connection.session.SetPointOfSale(w.BoolValue());
										aa = "";
									}
								}
								else
								{
									if (w.IsNamed("QBPOSVersion"))
									{
										if (w.IsRead())
										{
											aa = connection.session.PointOfSaleVersion();
										}
										else
										{
											connection.session.SetPointOfSaleVersion(w.Value());
											aa = "";
										}
									}
									else
									{
										if (w.IsNamed("QBPOSComputerName"))
										{
											if (w.IsRead())
											{
												aa = connection.session.ComputerName();
											}
											else
											{
												connection.session.SetComputerName(w.Value());
												aa = "";
											}
										}
										else
										{
											if (w.IsNamed("QBPOSPractice"))
											{
												if (w.IsRead())
												{
													aa = "" + connection.session.IsPractice();
												}
												else
												{
													connection.session.SetPractice(w.BoolValue());
													aa = "";
												}
											}
											else
											{
												if (w.IsNamed("DelayAfterOpen"))
												{
													if (w.IsRead())
													{
														aa = "" + connection.session.DelayAfterOpen();
													}
													else
													{
														connection.session.SetDelayAfterOpen(w.IntValue());
														aa = "";
													}
												}
												else
												{
													aa = base.HandleSetting(w);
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
			return aa;
		} // HandleSetting
		public void Notify(int w, string aa)
		{}

		public void ReportStatus(string w)
		{
			this.FireStatus("-1", w);
		}
	} // QBXMLServer
} // rqo150v
