using System;

namespace rqo150v
{
	/// <summary>
	/// Request processor for the accounting package. Only error codes are kept, and the
	/// point-of-sale settings are ignored.
	/// </summary>
	internal sealed class DesktopRequestProcessor: IRequestProcessor
	{
		private int errorCode;
		private Foy requestProcessor;

		public DesktopRequestProcessor()
		{
			errorCode = 0;
		} // Constructor

		//	Indicates that no true COM error exists
		public void ClearError()
		{
			errorCode = 0;
		} // HR

		//	Connect with QuickBooks
		public void OpenConnection(string appId, string appName)
		{
			try
			{
				Fok processor = new Fok();
				requestProcessor = processor;

				// Any failure here leaves d unusable; later calls through d then fail, and only
				// COM exceptions are caught there.
				requestProcessor.V(appId, appName);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
			}
			catch (System.InvalidCastException)
			{
				errorCode = -2;
			}
			catch (System.Exception)
			{
				errorCode = -1;
			}
		} // OpenConnection

		//	Open a session with QuickBooks
		public string BeginSession(string companyFile, int openMode)
		{
			string result;
			try
			{
				// Open mode 1 is single-user and 2 multi-user; any other number, including 0,
				// leaves the mode to the host.
				switch (openMode)
				{
					case 1:
						result = requestProcessor.t(companyFile, FoF.SingleUser);
						break;
					case 2:
						result = requestProcessor.t(companyFile, FoF.MultiUser);
						break;
					default:
						result = requestProcessor.t(companyFile, FoF.DoNotCare);
						break;
				}
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				result = "";
			}

			// Returns "" on failure; the code in a tells the cause.
			return result;
		} // BeginSession

		//	Process the request
		public string ProcessRequest(string ticket, string request)
		{
			try
			{
				return (requestProcessor.r(ticket, request));
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				return "";
			}
		}// ProcessRequest

		//	Close the session with QuickBooks
		public void EndSession(string ticket)
		{
			try
			{
				requestProcessor.R(ticket);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
			}
		} // EndSession

		//	Close the connection with QuickBooks
		public void CloseConnection()
		{
			try
			{
				requestProcessor.k();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
			}
		}// EndConnection

		//	Convert the session ticket to a file path
		public string GetCurrentCompanyFileName(string ticket)
		{
			try
			{
				return (requestProcessor.o(ticket));
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				return "";
			}
		} // ConvertTicketToCompanyFile

		public short GetCurrentResponseIndex()
		{			
			try
			{
				return requestProcessor.T();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				return -1;
			}
		} // GetCurrentResponseIndex

		public short GetResponseCount()
		{
			try
			{
				return requestProcessor.w();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				return -1;
			}
		} // GetResponseCount

		//	Returns the names of all the open companies as a newline-separated string.
		public string GetOpenCompanyNames(string ticket)
		{
			string result = "";
			string[] array = null;
			try
			{
				array = requestProcessor.c(ticket);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				return "";
			}

			// A null array gives ""; otherwise every name ends with '\n'.
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					result = result + array[i] + '\n';
				}
			}
			return result;
		} // GetOpenCompanyNames

		//	Setting a default timeout is not supported.
		public void SetDefaultTimeout(int timeout)
		{
		}

		//	Returns a default timeout value
		public int GetDefaultTimeout()
		{
			return 0;
		}

		//	Query if the authenticated user has admin privileges.
		public bool QueryAuthUserAdmin()
		{
			return false;
		} // QueryAuthUserAdmin

		//	Query if the authenticated user wants to log into their company file
		//	using SQL authentication instead of Windows authentication. 
		public void SetSqlAuthentication(bool b)
		{
		}

		//	Query if the authenticated user wants to log into their company file
		//	using SQL authentication instead of Windows authentication. 
		public int GetSqlAuthentication()
		{
			return 2;
		}

		//	Set whether the server should give the user a chance to open a new company
		public void SetOpenNewCompany(int b)
		{
		}

		//	Query whether the server should give the user a chance to open a new company
		public int GetOpenNewCompany()
		{
			return 2;
		}

		//	Query if the server should always make the application close the session
		public void SetAlwaysCloseSession(int b)
		{
		}

		public void SetComputerName(string computerName)
		{
		}

		public string GetComputerName()
		{
			return "";
		}

		public void SetPointOfSaleVersion(string version)
		{
		}

		public string GetPointOfSaleVersion()
		{
			return "";
		}

		public bool IsPractice()
		{
			return false;
		}

		public void SetPractice(bool practice)
		{
		}

		public bool HE()
		{
			return false;
		}

		public void HK(bool b)
		{
		}

		//	Returns the last COM error message
		public string GetLastErrorMessage()
		{
			return "Error messages not supported by RequestProcessor object.";
		}

		//	Returns the last COM error code
		public int GetLastErrorCode()
		{
			return errorCode;
		}
	}
}
