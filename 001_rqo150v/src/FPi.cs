using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace rqo150v
{
	/// <summary>
	/// A TCP server: listens on a port, accepts connections and hands what they send to DataIn (sH)
	/// one line at a time, or as it comes once a connection's end of line is set empty. One loop
	/// serves everything, on the thread that starts it in synchronous mode (1), else on a thread of
	/// its own; events are raised under the lock v. A connection idle longer than the timeout is
	/// closed.
	/// </summary>
	internal class FPi : FRm
	{
		protected internal volatile bool A;
		private TcpListener a;
		private Thread b;
		private string c = "0.0.0.0";
		private int d;
		private int e = 3;
		private int g = 60;
		private int h;
		private volatile bool q;
		private Dictionary<string, Connection> j = new Dictionary<string, Connection>();

		public FPi(object owner, object ctx)
		{
		}

		public void xL(int port)
		{
			d = port;
		}

		public int LP()
		{
			return e;
		}

		public void m(int mode)
		{
			e = mode;
		}

		public int f()
		{
			return g;
		}

		public void p(int seconds)
		{
			g = seconds;
		}

		/// Starts or stops listening; connections already made are still served.
		public void xw(bool listen)
		{
			if (listen)
			{
				HH();
			}
			else
			{
				q = true;
			}
		}

		// Startup
		protected internal virtual void HH()
		{
			if (A)
			{
				return;
			}
			q = false;
			a = new TcpListener(IPAddress.Parse(c), d);
			a.Start();
			A = true;
			if (e == 1)
			{
				i();
			}
			else
			{
				b = new Thread(i);
				b.IsBackground = true;
				b.Start();
			}
		}

		// Shutdown: stops the loop, which closes every connection
		public void U()
		{
			A = false;
			if (b != null && b != Thread.CurrentThread)
			{
				b.Join();
			}
			b = null;
		}

		public Connection W(string id)
		{
			Connection connection;
			if (!j.TryGetValue(id, out connection))
			{
				throw new FHm(101, "No connection " + id + ".");
			}
			return connection;
		}

		// Send
		public void f(string id, byte[] data)
		{
			try
			{
				W(id).d.Send(data);
			}
			catch (SocketException error)
			{
				throw new FHm(error.ErrorCode, error.Message);
			}
		}

		protected internal virtual void sH(string id, byte[] data, bool eol)
		{
		}

		protected internal virtual void sx(string id, int code, string text)
		{
		}

		protected internal virtual void sT(string id, int code, string text)
		{
		}

		protected internal virtual string KH(yDH option)
		{
			string result = "";
			if (option.f("LocalHost"))
			{
				if (option.W()) result = c;
				else c = option.l();
			}
			else if (option.f("LocalPort"))
			{
				if (option.W()) result = "" + (a != null ? ((IPEndPoint)a.LocalEndpoint).Port : d);
				else d = option.R();
			}
			return result;
		}

		private void i()
		{
			byte[] buffer = new byte[8192];
			try
			{
				while (A)
				{
					if (q && a != null)
					{
						a.Stop();
						a = null;
					}
					List<Socket> readable = new List<Socket>();
					if (a != null)
					{
						readable.Add(a.Server);
					}
					foreach (Connection n in j.Values)
					{
						readable.Add(n.d);
					}
					if (readable.Count == 0)
					{
						Thread.Sleep(100);
						continue;
					}
					Socket.Select(readable, null, null, 100000);
					foreach (Socket s in readable)
					{
						if (a != null && s == a.Server)
						{
							Connection n = new Connection("" + (++h), a.AcceptSocket());
							j[n.a] = n;
							try
							{
								lock (v)
								{
									sx(n.a, 0, "");
								}
							}
							catch (Exception error)
							{
								k(n, error.Message);
							}
							continue;
						}
						Connection connection = null;
						foreach (Connection n in j.Values)
						{
							if (n.d == s)
							{
								connection = n;
							}
						}
						int count = 0;
						try
						{
							count = connection == null ? 0 : s.Receive(buffer);
						}
						catch (SocketException)
						{
						}
						if (connection != null && count == 0)
						{
							k(connection, "");
						}
						else if (connection != null && !connection.e)
						{
							connection.g = DateTime.Now;
							connection.i.Write(buffer, 0, count);
							o(connection);
						}
					}
					foreach (Connection n in new List<Connection>(j.Values))
					{
						if (n.h)
						{
							k(n, "");
						}
						else if ((DateTime.Now - n.g).TotalSeconds > g)
						{
							k(n, "Timeout.");
						}
					}
				}
			}
			finally
			{
				if (a != null)
				{
					a.Stop();
					a = null;
				}
				foreach (Connection n in new List<Connection>(j.Values))
				{
					k(n, "");
				}
			}
		}

		// Hands the buffered data on: whole lines while an end of line is set, else all of it.
		private void o(Connection n)
		{
			while (n.i.Length > 0 && !n.e && j.ContainsKey(n.a))
			{
				byte[] data = n.i.ToArray();
				int at = n.f.Length == 0 ? data.Length : l(data, n.f);
				if (at < 0)
				{
					return;
				}
				byte[] chunk = new byte[at];
				Array.Copy(data, chunk, at);
				int used = n.f.Length == 0 ? at : at + n.f.Length;
				n.i.SetLength(0);
				n.i.Write(data, used, data.Length - used);
				try
				{
					lock (v)
					{
						sH(n.a, chunk, n.f.Length > 0);
					}
				}
				catch (Exception error)
				{
					n.cU(true);
					n.i.SetLength(0);
					k(n, error.Message);
				}
			}
		}

		private static int l(byte[] data, byte[] eol)
		{
			for (int at = 0; at + eol.Length <= data.Length; at++)
			{
				int k = 0;
				while (k < eol.Length && data[at + k] == eol[k])
				{
					k++;
				}
				if (k == eol.Length)
				{
					return at;
				}
			}
			return -1;
		}

		// Closes a connection after its Disconnected event, which may still use it.
		private void k(Connection n, string text)
		{
			try
			{
				lock (v)
				{
					sT(n.a, 0, text);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				j.Remove(n.a);
				n.d.Close();
			}
		}

		/// <summary>
		/// One accepted connection: B sets the end of line DataIn splits on (empty for data as it
		/// comes), cU closes it, LH gives the local address.
		/// </summary>
		internal class Connection
		{
			internal string a;
			internal Socket d;
			internal bool e;
			internal bool h;
			internal byte[] f = new byte[0];
			internal DateTime g = DateTime.Now;
			internal System.IO.MemoryStream i = new System.IO.MemoryStream();

			public Connection(string id, Socket socket)
			{
				a = id;
				d = socket;
			}

			public void B(byte[] eol, int offset, int length)
			{
				f = new byte[length];
				Array.Copy(eol, offset, f, 0, length);
			}

			/// Closes the connection: at once when abort is set, else it ends sending and waits for
			/// the other side to close, dropping what still comes.
			public void cU(bool abort)
			{
				if (e && !abort)
				{
					return;
				}
				e = true;
				if (abort)
				{
					d.LingerState = new LingerOption(true, 0);
					h = true;
				}
				else
				{
					d.Shutdown(SocketShutdown.Send);
				}
			}

			public string LH()
			{
				return ((IPEndPoint)d.LocalEndPoint).Address.ToString();
			}
		}
	}
}
