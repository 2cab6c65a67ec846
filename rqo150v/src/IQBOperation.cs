using System;

namespace rqo150v
{
	/// <summary>
	/// An operation: K runs it in a script context, o describes its inputs and outputs.
	/// </summary>
	internal interface IQBOperation
	{
		void Run(IScriptContext context);

		string GetDescription();
	}
}
