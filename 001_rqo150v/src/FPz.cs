using System;

namespace rqo150v
{
	/// <summary>
	/// COM processor for the point-of-sale package. Errors are stored in k and U instead of being
	/// thrown; k is -1 for an unknown failure and -2 for a failed cast.
	/// </summary>
	internal sealed class FPz: FPo
	{
		private int k;
		private string U;
		private bool y;
		private FPP F;

		private string cji = "";

		private string x = "";

		public FPz()
		{
			k = 0;
			// The computer name defaults to this machine's name and can be replaced through Hd.
			x = System.Environment.MachineName;
		} // Constructor

		///	Indicates that no true COM error exists
		public void Hy()
		{
			k = 0;
		} // HR

		///	Connect with QuickBooks
		public void NG(string a, string b)
		{
			FPX mySessionObj;
			try
			{
				// try to make a new COM instance
				mySessionObj = new FPX();
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				return;
			}
			// if COM wasn't working the constructor will catch that here
			catch (Exception)
			{
				k = -1;
				return;
			}
			// if it went well cast the object
			try
			{
				F = mySessionObj;
			}
				// if it didn't leave
			catch (InvalidCastException)
			{
				k = -2;
				return;
			}

			try
			{
				//And instantiate our transaction processor, passing in our App ID
				//and App name. This is required to identify our app to QuickBooks.
				F.G(a, b);
			}
			catch (InvalidCastException)
			{
				k = -2;
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
			}
			catch (Exception)
			{
				k = -1;
				U = "Unknown Error.";
			}
		} // OpenConnection

		///	Open a session with QuickBooks
		public string NF(string a, int b)
		{
			string result;
			try
			{
				if (string.IsNullOrEmpty(x))
				{
					// Failures from these checks are not COMException, so they escape this method
					// instead of being stored.
					throw new rqo150v.FHm(701, "Can't get computer name, please set the value manually.");
				}

				if (string.IsNullOrEmpty(cji))
				{
					throw new rqo150v.FHm(701, "Please set QuickBooks POS version number.");
				}
				
				result = "";

				// Practice mode adds ";Practice=Yes" to the end of the string.
				if (this.y) 
				{
					result = string.Format("Computer Name={0};Company Data={1};Version={2};Practice=Yes", x, a, cji);
				}
				else
				{
					result = string.Format("Computer Name={0};Company Data={1};Version={2}", x, a, cji);
				}
				
				result = F.c(result);
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				result = "";
			}
			return result;
		} // BeginSession

		///	Process the request
		public string NE(string a, string b)
		{
			string result;
			try
			{
				result = F.l(a, b);
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				result = "";
			}
			return result;
		}// ProcessRequest

		///	Close the session with QuickBooks
		public void xF(string a)
		{
			try
			{
				F.e(a);
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
			}
		} // EndSession

		///	Close the connection with QuickBooks
		public void Hq()
		{
			try
			{
				F.F();
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
			}
		}// EndConnection

		///	Convert the session ticket to a file path
		public string xE(string a)
		{
			string result;
			try
			{
				result = F.S(a);
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				result = "";
			}
			return result;
		} // ConvertTicketToCompanyFile

		/// <summary>
		/// Returns -1 when the call fails, with the COM error stored.
		/// </summary>
		public short Hr()
		{
			short result;
			try
			{
				result = F.g();
				return result;
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				result = -1;
			}
			return result;
		} // GetCurrentResponseIndex

		public short Ho()
		{
			short result;
			try
			{
				result = F.t();
				return result;
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				result = -1;
			}
			return result;
		} // GetResponseCount

		///	Returns the names of all the open companies as a newline-separated string.
		public string xM(string a)
		{
			string str = "";
			string[] array = null;
			try
			{
				array = F.u(a);
			}
			catch (System.Runtime.InteropServices.COMException Error)
			{
				k = Error.ErrorCode;
				U = Error.Message;
				return "";
			}
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					object obj = str;
					string msg1;
					msg1 = System.Convert.ToString(obj) + array[i] + '\n';
					str = msg1;
				}
			}
			return str;
		} // GetOpenCompanyNames

		///	Setting a default timeout is not supported.
		public void xA(int a)
		{
			;
		}

		///	Returns a default timeout value
		public int HC()
		{
			return 0;
		}

		///	Query if the authenticated user has admin privileges.
		public bool Hw()
		{
			return false;
		} // QueryAuthUserAdmin

		///	Query if the authenticated user wants to
		///	log into their company file using SQL authentication instead of Windows 
		///	authentication. 
		public void xz(bool a)
		{
			;
		}

		///	Query if the authenticated user wants to
		///	log into their company file using SQL authentication instead of Windows 
		///	authentication. 
		public int HI()
		{
			return 2;
		}

		///	Set whether the server should give the user a chance to open a new company
		public void Hv(int a)
		{ }	//SetMaximumRequestsPerConnection

		///	Query whether the server should give the user
		///	a chance to open a new company
		public int Hj()
		{
			return 2;
		}

		///	Query if the server should always make the application close the session
		public void Hs(int a)
		{}

		public bool HE()
		{
			return false;
		}

		public void HK(bool a)
		{}

		public void Hd(string a)
		{
			x = a;
		}
		
		public string HL()
		{
			return x;
		}

		public void HN(string a)
		{
			cji = a;
		}

		public string HG()
		{
			return cji;
		}

		public bool HF()
		{
			return this.y;
		}

		public void Hb(bool a)
		{
			this.y = a;
		}

		///	Returns the last COM error message
		public string Hu()
		{
			return U;
		}

		///	Returns the last COM error code
		public int HP()
		{
			return k;
		}
	}
}
