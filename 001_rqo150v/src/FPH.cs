using System;
using System.Threading;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;

namespace rqo150v
{
	/// <summary>
	/// Request-handling server that drives a per-connection state machine (4 = awaiting request
	/// line, 2 = reading headers, 3 = reading body, 0 = refused) and forwards each authenticated
	/// body through cjg, replying with a plain HTTP/1.0 response and then closing the socket.
	/// </summary>
	internal sealed class FPH: FPi, FSA, FXl, FHH
	{
		private string r;
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		internal static extern bool CloseHandle(IntPtr handle);
		// DllImport for the windows API
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool LogonUser(String lpszUsername,
		  String lpszDomain,String lpszPassword, int dwLogonType,
		  int dwLogonProvider, out IntPtr phToken);

		private FyR cjd = null;

		private yFR cje = new yFR();

		// The default QuickBooks connection string
		private string cjf = "";

		// The default authentication flags for MakeConnection (
		// DefaultAuthFlags )
		private int X = 0;

		private FHB cjg = null;

		private bool y = false;

		private yFR cjh = new yFR();

		/// <summary>
		/// cjg is built here, before U() runs, because U() dereferences it; events are only raised
		/// when w is an FyR.
		/// </summary>
		public FPH(object w, object aa) : base(w, aa)
		{
			if (w is FyR)
			{
				this.cjd = (FyR)w;
			}
			cjg = new FHB(this, aa);
			this.U();
		}

		/// Returns the Companies collection.
		public yFR Y()
		{
			return cje;
		} // Y

		/// Returns whether this connector is persistently connected to
		/// QuickBooks.
		public bool p()
		{
			// The connection counts as persistent only while the ticket returned by rY() is
			// non-empty.
			return cjg.bqm.rY().Length > 0;
		} // p

		/// Get the default action timeout.
		public int W()
		{
			return f();
		}
		
		/// Is this a synchronous connection?
		public bool l()
		{
			return this.LP() == 1;
		}

		/// Change the timeout.
		public void Q(int w)
		{
			// A timeout of zero is rejected, so every connection keeps a positive action timeout.
			if (w == 0)
			{
				throw new FHm(105, "Invalid timeout. "
					+ "All connections must be synchronous.")
					;
			}
			this.p(w);
		}

		/// Make this a synchronous connection? (Default is asynchronous.)
		/// A synchronous connection will cause all events to be fired in
		/// the context of the main form's thread.  Events will not be
		/// fired until some control calls Application.DoEvents(), so
		/// DoEvents should be called frequently within an application
		/// that uses a synchronous connector.
		public void l(bool w)
		{
			if (w)
			{
				this.m(1);
			}
			else
			{
				// Leaving synchronous mode also clears the xw flag before switching to mode 3.
				this.xw(false);
				this.m(3);
			}
		}

		/// Reset all settings to the defaults.
		public void U()
		{
			// Shuts the server down before resetting, so no request can use the connection while
			// settings are replaced.
			this.V();
			if (this.p())
			{
				cjg.Js();
			}
			this.xw(false);
			this.m(3);
			this.xL(2080);
			cjg.xN();
			cjg.n("ParseResponse=False");
			r = "";
			cjf = "";
			X = 0;
			// The timeout goes through Q, so the default of 30 also passes the non-zero check.
			this.Q(30);
			// Replaces the application list, so every entry added through p(string, string,
			// string, int) is lost and index-based lookups start over.
			cje = new yFR();
		} // Reset

		/// Shut down the server.
		public void V()
		{
			this.t("", "Shutting down server.");
			try
			{
				base.U();
			}
			finally
			{
				// The package connection is closed in finally, so a failing base shutdown still
				// releases it.
				if (this.p())
				{
					cjg.Js();
				}
			}
		} // Shutdown

		protected internal override void HH()
		{
			// The idle-keeping thread starts only when a persistent idle timeout is set.
			if (cjg.bqm.rv() != 0)
			{
				Thread w = new Thread(new ThreadStart(this.i));
				w.Start();
			}
			base.HH();
		} // Startup

		/// <summary>
		/// Spins until the server reports active, then calls ru() every 100 ms under the lock v;
		/// once the server stops, it ends the persistent session before the thread exits.
		/// </summary>
		private void i()
		{
			while (!this.A)
			{
			};
			while (this.A)
			{
				System.Threading.Monitor.Enter(((FRm)this).v);
				try
				{
					// A is checked again under the lock, because it can change between the loop
					// test and acquiring the monitor.
					if (this.A)
					{
						cjg.bqm.ru();
						yDP.m(((FRm)this).v);
					}
					else
					{
						if (this.p())
						{
							cjg.bqm.rP();
							yDP.m(((FRm)this).v);
						}
						return;
					}
				}
				finally
				{
					Monitor.Exit(((FRm)this).v);
				}
				// the pause is taken outside the lock, so that the server loop gets it meanwhile
				Thread.Sleep(100);
			}
		} // i

		private void h(string w, string aa)
		{
			string ab = yFB.t(DateTime.Now, "MM/dd/yyyy HH:mm:ss");
			string ac = ("[" + ab);
			// "-1" and an empty id mean a server-level message, so no client address is added.
			if (!w.Equals("-1") && w.Length > 0)
			{
				ac = (ac + (" - " + this.i(w)));
			}
			ac = (ac + ("] " + aa));
			this.t(w.Length > 0 ? w : "-1", ac);
		} // h

		/// <summary>
		/// Runs one request: w is the XML, aa the connection string, ab the interaction type (-1 is
		/// treated as 0), ac selects POS mode, ad and ae the POS practice flag and version, af the
		/// delay after open.
		/// </summary>
		private string v(string w, string aa, int ab, bool ac, bool ad, string ae, int af)
		{
			string ag = "";
			if (ab == -1)
			{
				ab = 0;
			}
			// Changing between the two modes drops the current connection, because a session
			// opened for one mode is not reused for the other.
			if (ac != cjg.h())
			{
				cjg.Js();
				cjg.xN();
				cjg.n("ParseResponse=False");
			}
			if (this.p() && ac)
			{
				// In POS mode, a different practice flag or version also forces a reconnect.
				if (ad != cjg.bqm.rw() || !ae.Equals(cjg.bqm.J()))
				{
					cjg.Js();
					cjg.xN();
					cjg.n("ParseResponse=False");
				}
			}
			if (this.p())
			{
				// A different connection string forces a reconnect; r holds the string of the open
				// connection.
				if (!r.Equals(aa))
				{
					cjg.Js();
					cjg.xN();
					cjg.n("ParseResponse=False");
				}
			}
			if (!this.p())
			{
				// Reconnects only when nothing is open, so requests with matching settings share
				// one session.
				cjg.a(aa);
				cjg.n("ParseResponse=False");
				r = aa;
			}
			cjg.n(("AuthFlags=" + X));
			cjg.Y(ac);
			cjg.bqm.n(af);
			if (ac)
			{
				cjg.bqm.Y(ad);
				cjg.bqm.g(ae);
			}
			switch (ab)
			{
				case 103:
					ag = cjg.JL();
				break;
				case 104:
					ag = cjg.Jx();
				break;
				case 1:
					ag = cjg.Jn();
				break;
				// On a request error the persistent connection is closed before the exception is
				// rethrown, so the next request reopens it.
				case 0:
					try
					{
						ag = cjg.R(w);
					}
					catch (Exception ah)
					{
						cjg.Js();
						this.h("-1", ("QuickBooks Error: " + ah.Message));
						this.h("", "Closed persistent connection to QuickBooks.");
						throw ah;
					}
				break;
				case 101:
					if (!this.p())
					{
						cjg.Jq();
						this.h("", "Opened persistent connection to QuickBooks.");
					}
				break;
				case 102:
					// While an idle timeout is set, a close request from the client is ignored,
					// which keeps the persistent connection alive.
					if (cjg.bqm.rv() > 0)
					{
						this.h("", "Persistent connection enabled, ignoring close connection request.");
					}
					else
					{
						if (this.p())
						{
							cjg.Js();
						}
						this.h("", "Closed persistent connection to QuickBooks.");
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
		private void V(string w)
		{
			System.Exception ae;
			string aa = "";
			string ab = "";
			string ac = "";
			FPC ad = null;
			try
			{
				ad = (FPC)(cjh.i(cjh.IndexOf(w)));
			}
			catch (Exception ao)
			{
				ae = ao;
				h(w, "No data at specified ConnectionId. (ProcessXMLRequest)");
				return;
			}
			aa = ad.i;
			try
			{
				FiW.n(aa, ad.T);
			}
			catch (FHE)
			{
				// Integrity failures get status 400 and no body.
				ab = "HTTP/1.0 400 Bad Request\r\n";
				ab = (ab + ("Connection: close\r\n"));
				ab = (ab + ("\r\n"));
				ab = (ab + "\r\n");
				f(w, yDX.AH(ab));
				this.c(w, false);
				h(w, "Integrity check failed, request was refused.");
				return;
			}

			string ag = cjf;
			int ah = ad.E;
			// E is -1 when the caller matched no application entry, and then the default
			// connection string is used as is.
			if (ah != -1)
			{
				FPl ai = (FPl)(cje.i(ah));
				ag = ai.U();
				// ApplicationName is our way of sending the connector's AppName/AppID to QuickBooks
				// via a web connection. It is only added when the connection string doesn't
				// already set one.
				if (ag.ToLower().IndexOf("applicationname=") == -1 &&
					ad.e.Length > 0)
				{
					if (ag.Length > 0)
					{
						ag += " ";
					}
					// Quotes are stripped from the application name so they cannot end the quoted
					// value early.
					ag = (ag + ("ApplicationName=\"" + ad.e.Replace("\"", "") + "\""));
				}
			}
			try
			{
				ac = this.v(aa, ag, ad.cgj, ad.cgk, ad.cgl, ad.L, ad.cgm);
			}
			catch (Exception ar)
			{
				ae = ar;
				string aj = ("Error: " + ae.Message);
				h(w, aj);
				// Errors use the non-standard status 517 and repeat the message as the body.
				ab = ("HTTP/1.0 517 Server " + aj + "\r\n");
				ab = (ab + ("X-AcctSyncConnectorVersion: 2.0\r\n"));
				ab = (ab + ("\r\n" + aj + "\r\n"));
				f(w, yDX.AH(ab));
				c(w, false);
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
				f(w, yDX.AH(ab));
			}
			catch (FHm aq)
			{
				h(w, ("Send Error: " + aq.Message));
				c(w, false);
			}
			// The response event still fires after a failed send; c is then called a second time.
			B(w, ah, ac);
			c(w, false);
		} // ProcessXMLRequest

		private void c(string w, bool aa)
		{
			this.W(w).cU(aa);
		} // CloseConnection

		private void f(string w, string aa, int ab)
		{
			this.W(w).B(yDX.AH(aa), 0, ab);
		} // SetEOL

		private string i(string w)
		{
			return this.W(w).LH();
		} // GetLocalIP

		protected internal override void sH(string w, byte[] aa, bool ab)
		{
			yAj ac = new yAj();
			ac.D(aa);
			FPC ad = null;
			try
			{
				ad = (FPC)(cjh.i(cjh.IndexOf(w)));
			}
			catch (Exception)
			{
				h(w, "No data at specified ConnectionId (DataIn).");
				return;
			}
			// Dispatches on the connection state; each state reads one piece of incoming data.
			switch (ad.v)
			{
				case 4:
					// Only a POST to the root path is accepted; anything else gets 404 and the
					// connection is marked refused (0).
					if (ac.c("POST / HTTP") == -1)
					{
						h(w, "Invalid request refused: " + ac.S());
						f(w, yDX.AH("HTTP/1.0 404 Not Found\r\nConnection: close\r\n\r\n\r\n"));
						this.c(w, false);
						if (ad != null)
						{
							ad.v = 0;
						}
						break;
					}
					ad.v = 2;
					break;
				case 2:
				string af = yum.X(ac.S());
				string ag = yum.B(ac.S());
				a(w, af, ag);
				if (af.Equals("Content-Length"))
				{
					ad.cgi = this.k(ag.Trim());
				}
				else
				{
					if (af.Equals("Authorization"))
					{
						ad.F = ag.Trim();
					}
					else
					{
						if (af.Equals("X-QBXMLVersion"))
						{
							ad.u = ag.Trim();
						}
						else
						{
							if (af.Equals("X-AcctSyncVersion"))
							{
								ad.j = ag.Trim();
							}
							else
							{
								if (af.Equals("X-AcctSyncInteractionType"))
								{
									ad.cgj = this.k(ag.Trim());
								}
								else
								{
									if (af.Equals("X-AcctSyncApplicationName"))
									{
										ad.e = ag.Trim();
									}
									else
									{
										if (af.Equals("X-AcctSyncCompanyFile"))
										{
											ad.H = ag.Trim();
										}
										else
										{
											if (af.Equals("X-AcctSyncConnectionMode"))
											{
												ad.f = this.k(ag.Trim());
											}
											else
											{
												if (af.Equals("X-AcctSyncMIC"))
												{
													ad.T = ag.Trim();
												}
												else
												{
													if (af.Equals("X-AcctSyncAuthFlags"))
													{
														ad.B = ag.Trim();
													}
													else
													{
														if (af.Equals("X-QBPOS"))
														{
															ad.cgk = ag.ToLower().Equals("true");
														}
														else
														{
															if (af.Equals("X-QBPOSPractice"))
															{
																ad.cgl = ag.ToLower().Equals("true");
															}
															else
															{
																if (af.Equals("X-QBPOSVersion"))
																{
																	ad.L = ag.Trim();
																}
																else if (af.Equals("X-DelayAfterOpen"))
																{
																	ad.cgm = this.k(ag.Trim());
																}
																else if (ac.e() == 0)
																{
																	if (ad.cgi == 0)
																	{
																		ad.v = 4;
																	}
																	else
																	{
																		ad.v = 3;
																		f(w, "", 0);
																		ad.i = "";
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
				if (J(w, ad))
				{
					ad.i = (ad.i + (ac.S()));
					e(w, ad.E, ac.S());
					// Processing starts as soon as the buffered length reaches the declared
					// length; extra data is not trimmed.
					if (ad.i.Length >= ad.cgi)
					{
						V(w);
					}
				}
				break;
			}
		} // DataIn

		/// <summary>
		/// Returns the index of the first application whose name matches according to yDX.YN, or
		/// -1.
		/// </summary>
		private int e(string w)
		{
			int aa = -1;
			int ab = 0;
			while (ab < cje.D())
			{
				FPl ac = (FPl)(cje.i(ab));
				if (yDX.YN(ac.O(), w))
				{
					aa = ab;
					break;
				}
				ab++;
			}
			return aa;
		} // k

		/// <summary>
		/// Authenticates the Basic Authorization header. E is cleared first, so it keeps -1 unless
		/// the check passes. For an entry of kind 1 the credentials are checked against Windows
		/// with LogonUser; for any other kind the password must equal the stored one.
		/// </summary>
		private bool J(string w, FPC aa)
		{
			aa.E = -1;
			string ab = aa.F.Trim();
			if (ab.StartsWith("Basic "))
			{
				ab = ab.Substring(6).Trim();
			}
			// Strips an optional "Basic " prefix and decodes the rest; yum splits it into user and
			// password.
			ab = yDX.Ap(yDX.U(yDX.AH(ab))).Trim();
			string ac, ad;
			ac = yum.X(ab);
			ad = yum.B(ab);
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
				af = this.e(ac);
				if (af != -1)
				{
					FPl ag = (FPl)(cje.i(af));
					if (ag.W() == 1)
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
							this.y ? 2 : 3, // Logon type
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
							xy(ykE.X());
							ae[0] = false;
						}
					}
					else
					{
						if (ad.Equals(ag.t()))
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
			h(w, af, ac, ad, ae);
			if (!ae[0])
			{
				string am = ("HTTP/1.0 401 Authorization Required\r\n");
				am = (am + ("WWW-Authenticate: Basic realm=\"EvsaVelQB Remote Connector\"\r\n"));
				am = (am + ("Connection: close\r\n"));
				am = (am + ("\r\n"));
				am = (am + "\r\n");
				f(w, yDX.AH(am));
				c(w, false);
				h(w, "Connection refused: " + ac);
				return false;
			}
			aa.E = af;
			return true;
		} // x

		/// Add an authorized QuickBooks Connector Application?  The active list will be blank if
		/// this is not done.
		public void p(string w, string aa, string ab, int ac)
		{
			cje.Add(new FPl(w, aa, ab, ac));
		} // App

		protected internal override void sx(string w, int aa, string ab)
		{
			h(w, "Client has connected.");
			// Sets the end of line to CRLF so DataIn gets one line at a time (an empty one, once the
			// headers end, hands on the body as it comes), then registers per-connection state 4 so
			// the request line is expected next.
			f(w, "\r\n", 2);
			if (this.cjd != null)
			{
				this.cjd.FireConnected(w, aa, ab);
			}
			cjh.h(new rqo150v.FPC(w, 4));
		} // FireConnected

		protected internal override void sT(string w, int aa, string ab)
		{
			h(w, "Client has disconnected.");
			try
			{
				// The connection state is removed before the disconnect event; the event still
				// fires if removal throws.
				cjh.O(cjh.IndexOf(w));
			}
			finally
			{
				if (this.cjd != null)
				{
					this.cjd.FireDisconnected(w, aa, ab);
				}
			}
		} // FireDisconnected

		protected internal void t(string w, string aa)
		{
			if (this.cjd != null)
			{
				this.cjd.FireStatus(w, aa);
			}
		} // FireStatus

		protected internal void h(string w, int aa, string ab, string ac, bool[] ad)
		{
			if (this.cjd != null)
			{
				this.cjd.FireAuthorization(w, aa, ab, ac, ad);
			}
		} // FireAuthorization

		protected internal void e(string w, int aa, string ab)
		{
			if (this.cjd != null)
			{
				this.cjd.FireRequest(w, aa, ab);
			}
		} // FireRequest

		protected internal void B(string w, int aa, string ab)
		{
			if (this.cjd != null)
			{
				this.cjd.FireResponse(w, aa, ab);
			}
		} // FireResponse

		protected internal void a(string w, string aa, string ab)
		{
			if (this.cjd != null)
			{
				this.cjd.FireHeader(w, aa, ab);
			}
		} // FireHeader

		protected internal override string KH(yDH w)
		{
			string aa;
			// Configuration getters and setters: W() tells a read from a write. Names not handled
			// here are passed to the base class.
			if (w.f("DefaultAuthFlags") || w.f("AuthFlags"))
			{
				if (w.W())
				{
					aa = "" + X;
				}
				else
				{
					X = w.R();
					aa = "";
				}
			}
			else
			{
				if (w.f("DefaultConnectionString"))
				{
					if (w.W())
					{
						aa = cjf;
					}
					else
					{
						cjf = w.l();
						aa = "";
					}
				}
				else
				{
					if (w.f("ConnectedToQB"))
					{
						if (w.W())
						{
							aa = this.p() ? "True" : "False";
						}
						else
						{
							// Setting ConnectedToQB to false closes the connection; setting it to
							// true opens one with the default connection string and fails if a
							// connection is already open.
							if (!w.D())
							{
								cjg.Js();
								aa = "";
							}
							else
							{
								if (this.p())
								{
									throw new FHm(104, "Already connected to QuickBooks.")
										;
								}
								cjg.a(cjf);
								cjg.Jq();
								h("", "Opened persistent connection to QuickBooks.");
								aa = "";
							}
						}
					}
					else
					{
						if (w.f("UseInteractiveLogon"))
						{
							if (w.W())
							{
									aa = "" + y;
							}
							else
							{
								y = w.D();
								aa = "";
							}
						}
						else
						{
							if (w.f("PersistentIdleTimeout"))
							{
								if (w.W())
								{
									aa = "" + cjg.bqm.rv();
								}
								else
								{
									cjg.bqm.m(w.R());
									aa = "";
								}
							}
							else
							{
								if (w.f("QBPOS"))
								{
									if (w.W())
									{
										aa = "" + cjg.bqm.O();
									}
									else
									{
										cjg.bqm.B(w.D());
										aa = "";
									}
								}
								else
								{
									if (w.f("QBPOSVersion"))
									{
										if (w.W())
										{
											aa = cjg.bqm.J();
										}
										else
										{
											cjg.bqm.g(w.l());
											aa = "";
										}
									}
									else
									{
										if (w.f("QBPOSComputerName"))
										{
											if (w.W())
											{
												aa = cjg.bqm.Z();
											}
											else
											{
												cjg.bqm.p(w.l());
												aa = "";
											}
										}
										else
										{
											if (w.f("QBPOSPractice"))
											{
												if (w.W())
												{
													aa = "" + cjg.bqm.rw();
												}
												else
												{
													cjg.bqm.Y(w.D());
													aa = "";
												}
											}
											else
											{
												if (w.f("DelayAfterOpen"))
												{
													if (w.W())
													{
														aa = "" + cjg.bqm.rr();
													}
													else
													{
														cjg.bqm.n(w.R());
														aa = "";
													}
												}
												else
												{
													aa = base.KH(w);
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
		} // KH
		public void Nr(int w, string aa)
		{}

		public void xy(string w)
		{
			this.t("-1", w);
		}
	} // QBXMLServer
} // rqo150v
