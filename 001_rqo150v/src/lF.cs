using System;

namespace rqo150v
{
	/// <summary>
	/// The script context an operation runs in: its inputs and its output rows.
	/// </summary>
	internal interface lF
	{
		// the input value, null when absent
		string sw(string name);

		// the i-th (0-based) value of a multi-valued input
		string sq(string name, int i);

		int sC(string name);

		// sets a value on the current output row; "name#" appends
		void su(string name, string value);

		// emits the current output row and starts a new one
		void dx();

		void sP(string message, object data);

		tu dd();

		tu dK();

		tu dN();

		object sL(string name);
	}
}
