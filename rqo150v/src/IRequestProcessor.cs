using System;

namespace rqo150v
{
	/// <summary>
	/// A request processor of the accounting package: DesktopRequestProcessor for the desktop
	/// package, PointOfSaleRequestProcessor for the point of sale. Failures are recorded
	/// (GetLastErrorCode, GetLastErrorMessage), not thrown.
	/// </summary>
	internal interface IRequestProcessor
	{
		void ClearError();

		void OpenConnection(string appId, string appName);

		string BeginSession(string companyFile, int openMode);

		string ProcessRequest(string ticket, string request);

		void EndSession(string ticket);

		void CloseConnection();

		string GetCurrentCompanyFileName(string ticket);

		short GetResponseCount();

		string GetOpenCompanyNames(string ticket);

		void SetComputerName(string computerName);

		void SetPointOfSaleVersion(string version);

		void SetPractice(bool practice);

		string GetLastErrorMessage();

		int GetLastErrorCode();
	}
}
