using System;

namespace rqo150v
{
	/// <summary>
	/// COM processor for the point-of-sale package. Errors are stored in k and U instead of being
	/// thrown; k is -1 for an unknown failure and -2 for a failed cast.
	/// </summary>
	internal sealed class PointOfSaleRequestProcessor: IRequestProcessor
	{
		private int errorCode;
		private string errorMessage;
		private bool practice;
		private FPP requestProcessor;

		private string version = "";

		private string computerName = "";

		public PointOfSaleRequestProcessor()
		{
			errorCode = 0;
			// The computer name defaults to this machine's name and can be replaced through SetComputerName.
			computerName = System.Environment.MachineName;
		} // Constructor

		///	Indicates that no true COM error exists
		public void ClearError()
		{
			errorCode = 0;
		} // HR

		///	Connect with QuickBooks
		public void OpenConnection(string appId, string appName)
		{
			FPX processor;
			try
			{
				// try to make a new COM instance
				processor = new FPX();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				return;
			}
			// if COM wasn't working the constructor will catch that here
			catch (Exception)
			{
				errorCode = -1;
				return;
			}
			// if it went well cast the object
			try
			{
				requestProcessor = processor;
			}
				// if it didn't leave
			catch (InvalidCastException)
			{
				errorCode = -2;
				return;
			}

			try
			{
				//And instantiate our transaction processor, passing in our App ID
				//and App name. This is required to identify our app to QuickBooks.
				requestProcessor.G(appId, appName);
			}
			catch (InvalidCastException)
			{
				errorCode = -2;
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
			}
			catch (Exception)
			{
				errorCode = -1;
				errorMessage = "Unknown Error.";
			}
		} // OpenConnection

		///	Open a session with QuickBooks
		public string BeginSession(string companyFile, int openMode)
		{
			string result;
			try
			{
				if (string.IsNullOrEmpty(computerName))
				{
					// Failures from these checks are not COMException, so they escape this method
					// instead of being stored.
					throw new rqo150v.ComponentException(701, "Can't get computer name, please set the value manually.");
				}

				if (string.IsNullOrEmpty(version))
				{
					throw new rqo150v.ComponentException(701, "Please set QuickBooks POS version number.");
				}
				
				result = "";

				// Practice mode adds ";Practice=Yes" to the end of the string.
				if (this.practice) 
				{
					result = string.Format("Computer Name={0};Company Data={1};Version={2};Practice=Yes", computerName, companyFile, version);
				}
				else
				{
					result = string.Format("Computer Name={0};Company Data={1};Version={2}", computerName, companyFile, version);
				}
				
				result = requestProcessor.c(result);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				result = "";
			}
			return result;
		} // BeginSession

		///	Process the request
		public string ProcessRequest(string ticket, string request)
		{
			string result;
			try
			{
				result = requestProcessor.l(ticket, request);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				result = "";
			}
			return result;
		}// ProcessRequest

		///	Close the session with QuickBooks
		public void EndSession(string ticket)
		{
			try
			{
				requestProcessor.e(ticket);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
			}
		} // EndSession

		///	Close the connection with QuickBooks
		public void CloseConnection()
		{
			try
			{
				requestProcessor.F();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
			}
		}// EndConnection

		///	Convert the session ticket to a file path
		public string GetCurrentCompanyFileName(string ticket)
		{
			string result;
			try
			{
				result = requestProcessor.S(ticket);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				result = "";
			}
			return result;
		} // ConvertTicketToCompanyFile

		/// <summary>
		/// Returns -1 when the call fails, with the COM error stored.
		/// </summary>
		public short GetCurrentResponseIndex()
		{
			short result;
			try
			{
				result = requestProcessor.g();
				return result;
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				result = -1;
			}
			return result;
		} // GetCurrentResponseIndex

		public short GetResponseCount()
		{
			short result;
			try
			{
				result = requestProcessor.t();
				return result;
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				result = -1;
			}
			return result;
		} // GetResponseCount

		///	Returns the names of all the open companies as a newline-separated string.
		public string GetOpenCompanyNames(string ticket)
		{
			string names = "";
			string[] array = null;
			try
			{
				array = requestProcessor.u(ticket);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				errorCode = error.ErrorCode;
				errorMessage = error.Message;
				return "";
			}
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					object namesSoFar = names;
					string extended;
					extended = System.Convert.ToString(namesSoFar) + array[i] + '\n';
					names = extended;
				}
			}
			return names;
		} // GetOpenCompanyNames

		///	Setting a default timeout is not supported.
		public void SetDefaultTimeout(int timeout)
		{
			;
		}

		///	Returns a default timeout value
		public int GetDefaultTimeout()
		{
			return 0;
		}

		///	Query if the authenticated user has admin privileges.
		public bool QueryAuthUserAdmin()
		{
			return false;
		} // QueryAuthUserAdmin

		///	Query if the authenticated user wants to
		///	log into their company file using SQL authentication instead of Windows 
		///	authentication. 
		public void SetSqlAuthentication(bool a)
		{
			;
		}

		///	Query if the authenticated user wants to
		///	log into their company file using SQL authentication instead of Windows 
		///	authentication. 
		public int GetSqlAuthentication()
		{
			return 2;
		}

		///	Set whether the server should give the user a chance to open a new company
		public void SetOpenNewCompany(int a)
		{ }	//SetMaximumRequestsPerConnection

		///	Query whether the server should give the user
		///	a chance to open a new company
		public int GetOpenNewCompany()
		{
			return 2;
		}

		///	Query if the server should always make the application close the session
		public void SetAlwaysCloseSession(int a)
		{}

		public bool HE()
		{
			return false;
		}

		public void HK(bool a)
		{}

		public void SetComputerName(string name)
		{
			computerName = name;
		}
		
		public string GetComputerName()
		{
			return computerName;
		}

		public void SetPointOfSaleVersion(string pointOfSaleVersion)
		{
			version = pointOfSaleVersion;
		}

		public string GetPointOfSaleVersion()
		{
			return version;
		}

		public bool IsPractice()
		{
			return this.practice;
		}

		public void SetPractice(bool practice)
		{
			this.practice = practice;
		}

		///	Returns the last COM error message
		public string GetLastErrorMessage()
		{
			return errorMessage;
		}

		///	Returns the last COM error code
		public int GetLastErrorCode()
		{
			return errorCode;
		}
	}
}
