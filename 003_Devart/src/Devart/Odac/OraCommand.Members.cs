using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The members of OraCommand that its callers use and OraCommand.cs lacks. TOCICommand.Exec.cs
	// holds the same for the UniDac provider's command.
	public partial class OraCommand
	{
		/// <summary>The state of the cursor the command works on (its own or a REF cursor it was given).</summary>
		public override TCursorState GetCursorState()
		{
			return FCursorRef.State;
		}

		public override void SetCursorState(TCursorState Value)
		{
			FCursorRef.State = Value;
		}

		/// <summary>
		/// Runs the statement Iters times (array DML). In non-blocking mode the statement runs on
		/// a background thread and EndExecute reports the end through the ODAC window.
		/// </summary>
		public override void Execute(int Iters = 1)
		{
			if (FExecuting)
				return;
			FIterCount = Iters;
			FExecuting = true;
			if (FNonBlocking)
			{
				AsyncMethodDescriptor MethodDesc = new AsyncMethodDescriptor();
				MethodDesc.RunMethod = new RunHandler(DoExecute);
				MethodDesc.EndMethod = new ExceptionHandler(EndExecute);
				if (OraClasses.hODACWindow == 0)
					OraClasses.AllocODACWnd();
				MethodDesc.hWindow = OraClasses.hODACWindow;
				hExecThread = new MethodInvokerThread(MethodDesc, false);
				return;
			}
			Exception Error = null;
			try
			{
				DoExecute();
			}
			catch (Exception E)
			{
				Error = E;
				throw;
			}
			finally
			{
				EndExecute(Error);
			}
		}
	}
}
