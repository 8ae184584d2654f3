/*
 * Runs the MySQL server inside the process: LoadMySQLLib, after the base loads the library, copies
 * Params into unmanaged strings and starts the embedded server; FreeMySQLLib stops it, frees those
 * strings and then calls the base. FServerArgs being non-null marks a started server between the
 * two calls.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPIEmbedded : Devart.MyDac.TMySQLAPIClient
	{
		protected internal Elrevia.Vcl.TStrings FParams;
		protected internal System.IntPtr[] FServerArgs;

		/// <summary>The embedded server's start parameters, one "--name=value" a line.</summary>
		public Elrevia.Vcl.TStrings Params
		{
			get { return FParams; }
			set { FParams = value; }
		}

		/// <summary>
		/// Loads the library and starts the embedded server with Params; the argument strings stay
		/// allocated while the server runs.
		/// </summary>
		public override void LoadMySQLLib()
		{
			base.LoadMySQLLib();
			// Skips all of this when the library did not load or the server was already started,
			// so a second call does not start it twice.
			if (LoadedMySQLLib() && FServerArgs == null)
			{
				int Count = FParams != null ? FParams.Count : 0;
				FServerArgs = new System.IntPtr[Count + 1];
				// Slot 0 is an empty string, where an argv-style list keeps the program name, so
				// the parameters start at 1: with two lines in Params the array has 3 entries and
				// 3 is passed as the count.
				FServerArgs[0] = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi("");
				for (int i = 0; i < Count; i++)
					FServerArgs[i + 1] = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(FParams[i]);
				// Pinning keeps the array from moving only during the init call; the strings it
				// points to are unmanaged and stay until FreeMySQLLib.
				System.Runtime.InteropServices.GCHandle Args = System.Runtime.InteropServices.GCHandle.Alloc(FServerArgs, System.Runtime.InteropServices.GCHandleType.Pinned);
				try
				{
					if (mysql_server_init(FServerArgs.Length, Args.AddrOfPinnedObject(), System.IntPtr.Zero) != 0)
						Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.MyDac.Units.MyConstsUni), Devart.MyDac.Units.MyConstsUni.SEServInitErr), null);
				}
				finally
				{
					Args.Free();
				}
			}
		}

		public override void FreeMySQLLib()
		{
			// The server is stopped only if this object started it and the library is still
			// loaded, and before the base class unloads the library.
			if (FServerArgs != null && LoadedMySQLLib())
				mysql_server_end();
			if (FServerArgs != null)
			{
				foreach (System.IntPtr Arg in FServerArgs)
					System.Runtime.InteropServices.Marshal.FreeHGlobal(Arg);
				FServerArgs = null;
			}
			base.FreeMySQLLib();
		}

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class EmbeddedFactory : Devart.MyDac.TMySQLAPIClient.LibraryNameProvider
		{
			public static new EmbeddedFactory Instance;
			public EmbeddedFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLAPIEmbedded).TypeHandle;
				this.FClassParent = Devart.MyDac.TMySQLAPIClient.LibraryNameProvider.Instance;
			}
			
			static EmbeddedFactory()
			{
				EmbeddedFactory.Instance = new Devart.MyDac.TMySQLAPIEmbedded.EmbeddedFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLAPIEmbedded).TypeHandle);
			}
			
			protected internal override string GetLibraryName()
			{
				string Result;
				// The embedded server's library, not the client library.
				Result = "libmysqld.dll";
				return Result;
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLAPIEmbedded();
				return Result;
			}
		}
	}
}
