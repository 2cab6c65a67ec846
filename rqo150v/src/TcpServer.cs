using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace rqo150v
{
	/// <summary>
	/// A TCP server: listens on a port, accepts connections and hands what they send to DataIn (OnDataIn)
	/// one line at a time, or as it comes once a connection's end of line is set empty. One loop
	/// serves everything, on the thread that starts it in synchronous mode (1), else on a thread of
	/// its own; events are raised under the lock v. A connection idle longer than the timeout is
	/// closed.
	/// </summary>
	internal class TcpServer : ComponentBase
	{
		protected internal volatile bool active;
		private TcpListener listener;
		private Thread serverThread;
		private string localHost = "0.0.0.0";
		private int localPort;
		private int mode = 3;
		private int idleTimeout = 60;
		private int connectionCount;
		private volatile bool stopListening;
		private Dictionary<string, Connection> connections = new Dictionary<string, Connection>();

		public TcpServer(object owner, object context)
		{
		}

		public void SetLocalPort(int port)
		{
			localPort = port;
		}

		public int Mode()
		{
			return mode;
		}

		public void SetMode(int mode)
		{
			this.mode = mode;
		}

		public int IdleTimeout()
		{
			return idleTimeout;
		}

		public void SetIdleTimeout(int seconds)
		{
			idleTimeout = seconds;
		}

		/// Starts or stops listening; connections already made are still served.
		public void SetListening(bool listen)
		{
			if (listen)
			{
				Startup();
			}
			else
			{
				stopListening = true;
			}
		}

		// Startup
		protected internal virtual void Startup()
		{
			if (active)
			{
				return;
			}
			stopListening = false;
			listener = new TcpListener(IPAddress.Parse(localHost), localPort);
			listener.Start();
			active = true;
			if (mode == 1)
			{
				Serve();
			}
			else
			{
				serverThread = new Thread(Serve);
				serverThread.IsBackground = true;
				serverThread.Start();
			}
		}

		// Shutdown: stops the loop, which closes every connection
		public void Shutdown()
		{
			active = false;
			if (serverThread != null && serverThread != Thread.CurrentThread)
			{
				serverThread.Join();
			}
			serverThread = null;
		}

		public Connection GetConnection(string id)
		{
			Connection connection;
			if (!connections.TryGetValue(id, out connection))
			{
				throw new ComponentException(101, "No connection " + id + ".");
			}
			return connection;
		}

		// Send
		public void Send(string id, byte[] data)
		{
			try
			{
				GetConnection(id).socket.Send(data);
			}
			catch (SocketException error)
			{
				throw new ComponentException(error.ErrorCode, error.Message);
			}
		}

		protected internal virtual void OnDataIn(string id, byte[] data, bool eol)
		{
		}

		protected internal virtual void OnConnected(string id, int code, string text)
		{
		}

		protected internal virtual void OnDisconnected(string id, int code, string text)
		{
		}

		protected internal virtual string HandleSetting(ConfigSetting option)
		{
			string result = "";
			if (option.IsNamed("LocalHost"))
			{
				if (option.IsRead()) result = localHost;
				else localHost = option.Value();
			}
			else if (option.IsNamed("LocalPort"))
			{
				if (option.IsRead()) result = "" + (listener != null ? ((IPEndPoint)listener.LocalEndpoint).Port : localPort);
				else localPort = option.IntValue();
			}
			return result;
		}

		private void Serve()
		{
			byte[] buffer = new byte[8192];
			try
			{
				while (active)
				{
					if (stopListening && listener != null)
					{
						listener.Stop();
						listener = null;
					}
					List<Socket> readable = new List<Socket>();
					if (listener != null)
					{
						readable.Add(listener.Server);
					}
					foreach (Connection client in connections.Values)
					{
						readable.Add(client.socket);
					}
					if (readable.Count == 0)
					{
						Thread.Sleep(100);
						continue;
					}
					Socket.Select(readable, null, null, 100000);
					foreach (Socket socket in readable)
					{
						if (listener != null && socket == listener.Server)
						{
							Connection client = new Connection("" + (++connectionCount), listener.AcceptSocket());
							connections[client.id] = client;
							try
							{
								lock (lockObject)
								{
									OnConnected(client.id, 0, "");
								}
							}
							catch (Exception error)
							{
								Disconnect(client, error.Message);
							}
							continue;
						}
						Connection connection = null;
						foreach (Connection client in connections.Values)
						{
							if (client.socket == socket)
							{
								connection = client;
							}
						}
						int count = 0;
						try
						{
							count = connection == null ? 0 : socket.Receive(buffer);
						}
						catch (SocketException)
						{
						}
						if (connection != null && count == 0)
						{
							Disconnect(connection, "");
						}
						else if (connection != null && !connection.closing)
						{
							connection.lastActivity = DateTime.Now;
							connection.buffer.Write(buffer, 0, count);
							DeliverData(connection);
						}
					}
					foreach (Connection client in new List<Connection>(connections.Values))
					{
						if (client.aborted)
						{
							Disconnect(client, "");
						}
						else if ((DateTime.Now - client.lastActivity).TotalSeconds > idleTimeout)
						{
							Disconnect(client, "Timeout.");
						}
					}
				}
			}
			finally
			{
				if (listener != null)
				{
					listener.Stop();
					listener = null;
				}
				foreach (Connection client in new List<Connection>(connections.Values))
				{
					Disconnect(client, "");
				}
			}
		}

		// Hands the buffered data on: whole lines while an end of line is set, else all of it.
		private void DeliverData(Connection connection)
		{
			while (connection.buffer.Length > 0 && !connection.closing && connections.ContainsKey(connection.id))
			{
				byte[] data = connection.buffer.ToArray();
				int at = connection.endOfLine.Length == 0 ? data.Length : FindEndOfLine(data, connection.endOfLine);
				if (at < 0)
				{
					return;
				}
				byte[] chunk = new byte[at];
				Array.Copy(data, chunk, at);
				int used = connection.endOfLine.Length == 0 ? at : at + connection.endOfLine.Length;
				connection.buffer.SetLength(0);
				connection.buffer.Write(data, used, data.Length - used);
				try
				{
					lock (lockObject)
					{
						OnDataIn(connection.id, chunk, connection.endOfLine.Length > 0);
					}
				}
				catch (Exception error)
				{
					connection.Close(true);
					connection.buffer.SetLength(0);
					Disconnect(connection, error.Message);
				}
			}
		}

		private static int FindEndOfLine(byte[] data, byte[] eol)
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
		private void Disconnect(Connection connection, string text)
		{
			try
			{
				lock (lockObject)
				{
					OnDisconnected(connection.id, 0, text);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				connections.Remove(connection.id);
				connection.socket.Close();
			}
		}

		/// <summary>
		/// One accepted connection: SetEndOfLine sets the end of line DataIn splits on (empty for data as it
		/// comes), Close closes it, LocalAddress gives the local address.
		/// </summary>
		internal class Connection
		{
			internal string id;
			internal Socket socket;
			internal bool closing;
			internal bool aborted;
			internal byte[] endOfLine = new byte[0];
			internal DateTime lastActivity = DateTime.Now;
			internal System.IO.MemoryStream buffer = new System.IO.MemoryStream();

			public Connection(string id, Socket socket)
			{
				this.id = id;
				this.socket = socket;
			}

			public void SetEndOfLine(byte[] eol, int offset, int length)
			{
				endOfLine = new byte[length];
				Array.Copy(eol, offset, endOfLine, 0, length);
			}

			/// Closes the connection: at once when abort is set, else it ends sending and waits for
			/// the other side to close, dropping what still comes.
			public void Close(bool abort)
			{
				if (closing && !abort)
				{
					return;
				}
				closing = true;
				if (abort)
				{
					socket.LingerState = new LingerOption(true, 0);
					aborted = true;
				}
				else
				{
					socket.Shutdown(SocketShutdown.Send);
				}
			}

			public string LocalAddress()
			{
				return ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
			}
		}
	}
}
