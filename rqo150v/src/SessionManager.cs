using System;
using System.Threading;

namespace rqo150v
{
	/// <summary>
	/// The session manager of a connection: opens the processor (DesktopRequestProcessor, or PointOfSaleRequestProcessor in point-of-sale
	/// mode), begins a session on the company file and sends requests in it. A request made with
	/// no persistent session open has a session of its own. Processor failures become ComponentException errors
	/// with the processor's code.
	/// </summary>
	internal class SessionManager
	{
		private IRequestProcessor processor;
		private string ticket = "";
		private bool pointOfSale;
		private string pointOfSaleVersion = "";
		private string computerName = "";
		private bool practice;
		private int delayAfterOpen;
		private int idleTimeout;
		private DateTime lastUsed;
		protected internal string companyFile = "";
		protected internal string applicationId = "";
		protected internal string applicationName = "rqo150v";
		protected internal int connectionMode = 2;

		public string Ticket()
		{
			return ticket;
		}

		public int IdleTimeout()
		{
			return idleTimeout;
		}

		public void SetIdleTimeout(int idleTimeout)
		{
			this.idleTimeout = idleTimeout;
		}

		public bool IsPointOfSale()
		{
			return pointOfSale;
		}

		public void SetPointOfSale(bool pos)
		{
			pointOfSale = pos;
		}

		public string PointOfSaleVersion()
		{
			return pointOfSaleVersion;
		}

		public void SetPointOfSaleVersion(string version)
		{
			pointOfSaleVersion = version;
		}

		public string ComputerName()
		{
			return computerName;
		}

		public void SetComputerName(string computerName)
		{
			this.computerName = computerName;
		}

		public bool IsPractice()
		{
			return practice;
		}

		public void SetPractice(bool practice)
		{
			this.practice = practice;
		}

		public int DelayAfterOpen()
		{
			return delayAfterOpen;
		}

		public void SetDelayAfterOpen(int delayAfterOpen)
		{
			this.delayAfterOpen = delayAfterOpen;
		}

		// opens the processor and begins a session on the company file
		public void Open()
		{
			if (this.ticket.Length > 0)
			{
				return;
			}
			processor = pointOfSale ? new PointOfSaleRequestProcessor() : new DesktopRequestProcessor();
			processor.ClearError();
			if (pointOfSale)
			{
				if (computerName.Length > 0)
				{
					processor.SetComputerName(computerName);
				}
				processor.SetPointOfSaleVersion(pointOfSaleVersion);
				processor.SetPractice(practice);
			}
			processor.OpenConnection(applicationId, applicationName);
			CheckProcessorError();
			string ticket = processor.BeginSession(companyFile, connectionMode);
			CheckProcessorError();
			this.ticket = ticket;
			lastUsed = DateTime.Now;
			if (delayAfterOpen > 0)
			{
				Thread.Sleep(delayAfterOpen);
			}
		}

		// ends the session and closes the processor
		public void Close()
		{
			if (this.ticket.Length == 0)
			{
				return;
			}
			string ticket = this.ticket;
			this.ticket = "";
			processor.EndSession(ticket);
			processor.CloseConnection();
			CheckProcessorError();
		}

		// keeps a persistent session open until it has been idle for the idle timeout (seconds)
		public void CloseIfIdle()
		{
			if (ticket.Length > 0 && idleTimeout > 0 && (DateTime.Now - lastUsed).TotalSeconds > idleTimeout)
			{
				Close();
			}
		}

		// sends a request and returns the response
		public string ProcessRequest(string request)
		{
			bool own = ticket.Length == 0;
			Open();
			try
			{
				string response = processor.ProcessRequest(ticket, request);
				lastUsed = DateTime.Now;
				CheckProcessorError();
				return response;
			}
			finally
			{
				if (own)
				{
					Close();
				}
			}
		}

		// asks the processor about the session: 0 its company file, 1 the open company names, 2 the
		// number of responses of the last request
		public string SessionInfo(int what)
		{
			bool own = ticket.Length == 0;
			Open();
			try
			{
				string result = what == 0 ? processor.GetCurrentCompanyFileName(ticket) : what == 1 ? processor.GetOpenCompanyNames(ticket) : "" + processor.GetResponseCount();
				CheckProcessorError();
				return result;
			}
			finally
			{
				if (own)
				{
					Close();
				}
			}
		}

		private void CheckProcessorError()
		{
			int code = processor.GetLastErrorCode();
			if (code != 0)
			{
				string message = processor.GetLastErrorMessage();
				processor.ClearError();
				throw new ComponentException(code, message + " (0x" + code.ToString("X8") + ")");
			}
		}
	}
}
