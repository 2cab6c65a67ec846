using System;

namespace rqo150v
{
	/// <summary>
	/// Request processor for the accounting package. Only error codes are kept, and the
	/// point-of-sale settings are ignored.
	/// </summary>
	internal sealed class FoD: FPo
	{
		private int a;
		private Foy d;

		public FoD()
		{
			a = 0;
		} // Constructor

		//	Indicates that no true COM error exists
		public void Hy()
		{
			a = 0;
		} // HR

		//	Connect with QuickBooks
		public void NG(string b, string c)
		{
			try
			{
				Fok fok = new Fok();
				d = fok;

				// Any failure here leaves d unusable; later calls through d then fail, and only
				// COM exceptions are caught there.
				d.V(b, c);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
			}
			catch (System.InvalidCastException)
			{
				a = -2;
			}
			catch (System.Exception)
			{
				a = -1;
			}
		} // OpenConnection

		//	Open a session with QuickBooks
		public string NF(string b, int c)
		{
			string result;
			try
			{
				// Open mode 1 is single-user and 2 multi-user; any other number, including 0,
				// leaves the mode to the host.
				switch (c)
				{
					case 1:
						result = d.t(b, FoF.SingleUser);
						break;
					case 2:
						result = d.t(b, FoF.MultiUser);
						break;
					default:
						result = d.t(b, FoF.DoNotCare);
						break;
				}
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
				result = "";
			}

			// Returns "" on failure; the code in a tells the cause.
			return result;
		} // BeginSession

		//	Process the request
		public string NE(string b, string c)
		{
			try
			{
				return (d.r(b, c));
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
				return "";
			}
		}// ProcessRequest

		//	Close the session with QuickBooks
		public void xF(string b)
		{
			try
			{
				d.R(b);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
			}
		} // EndSession

		//	Close the connection with QuickBooks
		public void Hq()
		{
			try
			{
				d.k();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
			}
		}// EndConnection

		//	Convert the session ticket to a file path
		public string xE(string b)
		{
			try
			{
				return (d.o(b));
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
				return "";
			}
		} // ConvertTicketToCompanyFile

		public short Hr()
		{			
			try
			{
				return d.T();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
				return -1;
			}
		} // GetCurrentResponseIndex

		public short Ho()
		{
			try
			{
				return d.w();
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
				return -1;
			}
		} // GetResponseCount

		//	Returns the names of all the open companies as a newline-separated string.
		public string xM(string b)
		{
			string result = "";
			string[] array = null;
			try
			{
				array = d.c(b);
			}
			catch (System.Runtime.InteropServices.COMException error)
			{
				a = error.ErrorCode;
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
		public void xA(int b)
		{
		}

		//	Returns a default timeout value
		public int HC()
		{
			return 0;
		}

		//	Query if the authenticated user has admin privileges.
		public bool Hw()
		{
			return false;
		} // QueryAuthUserAdmin

		//	Query if the authenticated user wants to log into their company file
		//	using SQL authentication instead of Windows authentication. 
		public void xz(bool b)
		{
		}

		//	Query if the authenticated user wants to log into their company file
		//	using SQL authentication instead of Windows authentication. 
		public int HI()
		{
			return 2;
		}

		//	Set whether the server should give the user a chance to open a new company
		public void Hv(int b)
		{
		}

		//	Query whether the server should give the user a chance to open a new company
		public int Hj()
		{
			return 2;
		}

		//	Query if the server should always make the application close the session
		public void Hs(int b)
		{
		}

		public void Hd(string b)
		{
		}

		public string HL()
		{
			return "";
		}

		public void HN(string b)
		{
		}

		public string HG()
		{
			return "";
		}

		public bool HF()
		{
			return false;
		}

		public void Hb(bool b)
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
		public string Hu()
		{
			return "Error messages not supported by RequestProcessor object.";
		}

		//	Returns the last COM error code
		public int HP()
		{
			return a;
		}
	}
}
