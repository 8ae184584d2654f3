/*
 * Native-style handle objects that keep string attributes as ANSI byte strings. EnvironmentHolder
 * remembers its parent writer, and NetChannelBatch stores three string attributes set through
 * SetProperty, choosing the decoding from the owning writer's UnicodeEnabled flag. Both static
 * constructors run the OraNetUni unit's class constructor before either type is used.
 */
namespace OraNetUni
{
	
	using Elrevia.Delphi;
	
	internal  class EnvironmentHolder : NativeObject
	{
		
		internal Elrevia.Delphi.AnsiString AnsiBuffer;
		
		internal NetChannelWriter FOCIEnv;
		
		public EnvironmentHolder(NativeObject Parent) : 
				base(Parent)
		{
			// Because of "as", this stays null when the parent is not a NetChannelWriter.
			this.FOCIEnv = Parent as NetChannelWriter;
		}

		static EnvironmentHolder()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

	}
	
	internal  class NetChannelBatch : NativeObject
	{
		
		internal Elrevia.Delphi.AnsiString ValueOne;
		
		internal Elrevia.Delphi.AnsiString ValueTwo;
		
		internal Elrevia.Delphi.AnsiString ValueThree;
		
		/// <summary>
		/// For codes 22, 23 and 278, N_304 points to a null-terminated string, so size is not used.
		/// The method returns 0 for those codes and the base result for any other.
		/// </summary>
		public override int SetProperty(nint N_304, uint size, uint N_306, nint N_307)
		{
			int 
				Result = default(int);
			switch (N_306)
			{
				case 22:
					// With Unicode on, the text is read as UTF-16 and stored UTF-8 encoded,
					// otherwise it is read as ANSI.
					if ((this.Owner as NetChannelWriter).UnicodeEnabled)
					{
						ValueOne = Devart.Dac.Units.CRFunctions.Utf8Encode(System.Runtime.InteropServices.Marshal.PtrToStringUni(N_304));
					}
					else
					{
						ValueOne.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(N_304));
					}
					break;
				case 23:
					if ((this.Owner as NetChannelWriter).UnicodeEnabled)
					{
						ValueTwo = Devart.Dac.Units.CRFunctions.Utf8Encode(System.Runtime.InteropServices.Marshal.PtrToStringUni(N_304));
					}
					else
					{
						ValueTwo.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(N_304));
					}
					break;
				case 278:
					if ((this.Owner as NetChannelWriter).UnicodeEnabled)
					{
						ValueThree = Devart.Dac.Units.CRFunctions.Utf8Encode(System.Runtime.InteropServices.Marshal.PtrToStringUni(N_304));
					}
					else
					{
						ValueThree.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(N_304));
					}
					break;
				default:
					Result = base.SetProperty(N_304, size, N_306, N_307);
					break;
			}
			return Result;
		}

		static NetChannelBatch()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

		public NetChannelBatch(NativeObject Parent) : 
				base(Parent)
		{
		}

	}
}
