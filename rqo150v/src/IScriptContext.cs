using System;

namespace rqo150v
{
	/// <summary>
	/// The script context an operation runs in: its inputs and its output rows.
	/// </summary>
	internal interface IScriptContext
	{
		// the input value, null when absent
		string GetInput(string name);

		// the i-th (0-based) value of a multi-valued input
		string GetInputAt(string name, int i);

		int GetInputCount(string name);

		// sets a value on the current output row; "name#" appends
		void SetOutput(string name, string value);

		// emits the current output row and starts a new one
		void EmitRow();

		void EmitRowWithMessage(string message, object data);

		AttributeItem GetInputs();

		AttributeItem NewItem();

		AttributeItem GetCurrentRow();

		object GetService(string name);
	}
}
