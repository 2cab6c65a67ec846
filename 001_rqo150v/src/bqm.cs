using System;
using System.Threading;

namespace rqo150v
{
	/// <summary>
	/// The session manager of a connection: opens the processor (FoD, or FPz in point-of-sale
	/// mode), begins a session on the company file and sends requests in it. A request made with
	/// no persistent session open has a session of its own. Processor failures become FHm errors
	/// with the processor's code.
	/// </summary>
	internal class bqm
	{
		private FPo a;
		private string b = "";
		private bool c;
		private string d = "";
		private string e = "";
		private bool f;
		private int q;
		private int h;
		private DateTime r;
		protected internal string i = "";
		protected internal string j = "";
		protected internal string k = "rqo150v";
		protected internal int l = 2;

		public string rY()
		{
			return b;
		}

		public int rv()
		{
			return h;
		}

		public void m(int idleTimeout)
		{
			h = idleTimeout;
		}

		public bool O()
		{
			return c;
		}

		public void B(bool pos)
		{
			c = pos;
		}

		public string J()
		{
			return d;
		}

		public void g(string version)
		{
			d = version;
		}

		public string Z()
		{
			return e;
		}

		public void p(string computerName)
		{
			e = computerName;
		}

		public bool rw()
		{
			return f;
		}

		public void Y(bool practice)
		{
			f = practice;
		}

		public int rr()
		{
			return q;
		}

		public void n(int delayAfterOpen)
		{
			q = delayAfterOpen;
		}

		// opens the processor and begins a session on the company file
		public void rX()
		{
			if (b.Length > 0)
			{
				return;
			}
			a = c ? new FPz() : new FoD();
			a.Hy();
			if (c)
			{
				if (e.Length > 0)
				{
					a.Hd(e);
				}
				a.HN(d);
				a.Hb(f);
			}
			a.NG(j, k);
			rT();
			string ticket = a.NF(i, l);
			rT();
			b = ticket;
			r = DateTime.Now;
			if (q > 0)
			{
				Thread.Sleep(q);
			}
		}

		// ends the session and closes the processor
		public void rP()
		{
			if (b.Length == 0)
			{
				return;
			}
			string ticket = b;
			b = "";
			a.xF(ticket);
			a.Hq();
			rT();
		}

		// keeps a persistent session open until it has been idle for the idle timeout (seconds)
		public void ru()
		{
			if (b.Length > 0 && h > 0 && (DateTime.Now - r).TotalSeconds > h)
			{
				rP();
			}
		}

		// sends a request and returns the response
		public string rU(string request)
		{
			bool own = b.Length == 0;
			rX();
			try
			{
				string response = a.NE(b, request);
				r = DateTime.Now;
				rT();
				return response;
			}
			finally
			{
				if (own)
				{
					rP();
				}
			}
		}

		// asks the processor about the session: 0 its company file, 1 the open company names, 2 the
		// number of responses of the last request
		public string rK(int what)
		{
			bool own = b.Length == 0;
			rX();
			try
			{
				string result = what == 0 ? a.xE(b) : what == 1 ? a.xM(b) : "" + a.Ho();
				rT();
				return result;
			}
			finally
			{
				if (own)
				{
					rP();
				}
			}
		}

		private void rT()
		{
			int code = a.HP();
			if (code != 0)
			{
				string message = a.Hu();
				a.Hy();
				throw new FHm(code, message + " (0x" + code.ToString("X8") + ")");
			}
		}
	}
}
