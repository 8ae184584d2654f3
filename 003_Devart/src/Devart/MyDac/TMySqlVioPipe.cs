/*
 * A channel to the MySQL server over a named pipe, built on NamedPipeClientStream. Connect opens
 * the pipe with the timeout set through SetTimeout; reads and writes turn I/O failures into a
 * result of 0 with the message kept in FLastError; Close can be called with no pipe open.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlVioPipeUni")]
	public partial class TMySqlVioPipe : Devart.Dac.TCRVio
	{
		protected internal string FHostname;
		protected internal string FPipeName;
		protected internal int FTimeout;
		protected internal System.IO.Pipes.NamedPipeClientStream FPipe;

		/// <summary>
		/// A named pipe to the server on hostname ("." for this machine); unix_socket names the pipe,
		/// "MySQL" when empty. The port is not used by pipes.
		/// </summary>
		public TMySqlVioPipe([In]string hostname, [In]int port, [In]string unix_socket)
		{
			// Both empty and the local-host name map to ".", the pipe-client name for this
			// machine.
			FHostname = string.IsNullOrEmpty(hostname) || hostname == Devart.MyDac.Units.MyCallUni.LOCAL_HOST ? "." : hostname;
			FPipeName = string.IsNullOrEmpty(unix_socket) ? "MySQL" : unix_socket;
		}

		protected internal override int GetTimeout()
		{
			return FTimeout;
		}

		protected internal override void SetTimeout(int Value)
		{
			FTimeout = Value;
		}

		public override void Connect()
		{
			// Drops any pipe left from an earlier connect before making a new one.
			Close();
			FPipe = new System.IO.Pipes.NamedPipeClientStream(FHostname, FPipeName, System.IO.Pipes.PipeDirection.InOut);
			try
			{
				// FTimeout is in seconds and Connect wants milliseconds: 30 becomes 30000; 0 or a
				// negative value waits without limit.
				FPipe.Connect(FTimeout > 0 ? FTimeout * 1000 : System.Threading.Timeout.Infinite);
			}
			catch (System.Exception E)
			{
				// The message is kept for the caller's error text, the half-made pipe is disposed,
				// and the exception still propagates.
				FLastError = E.Message;
				Close();
				throw;
			}
		}

		public override void Close()
		{
			if (FPipe != null)
			{
				FPipe.Dispose();
				FPipe = null;
			}
		}

		public override int ReadNoWait(ref byte[] buffer, int offset, int count)
		{
			try
			{
				return FPipe.Read(buffer, offset, count);
			}
			catch (System.IO.IOException E)
			{
				FLastError = E.Message;
				// A read error returns 0, the same value Read gives at the end of the stream; only
				// IOException is caught, so other failures still throw.
				return 0;
			}
		}

		public override int WriteNoWait([In]byte[] buffer, int offset, int count)
		{
			try
			{
				FPipe.Write(buffer, offset, count);
				// Write sends all count bytes or throws, so success reports count.
				return count;
			}
			catch (System.IO.IOException E)
			{
				FLastError = E.Message;
				return 0;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class VioPipeFactory : Devart.Dac.TCRVio.VioFactory
		{
			public static new VioPipeFactory Instance;
			public VioPipeFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlVioPipe).TypeHandle;
				this.FClassParent = Devart.Dac.TCRVio.VioFactory.Instance;
			}
			
			static VioPipeFactory()
			{
				VioPipeFactory.Instance = new Devart.MyDac.TMySqlVioPipe.VioPipeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlVioPipe).TypeHandle);
			}
			
			public virtual System.Object CreateInstance([In]string hostname, [In]int port, [In]string unix_socket)
			{
				System.Object Result;
				Result = new TMySqlVioPipe(hostname, port, unix_socket);
				return Result;
			}
		}
	}
}
