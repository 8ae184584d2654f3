/*
 * A class reference for TDataBuffer with no parent link set here; its single Instance is made on
 * first use of the factory type, and CreateInstance builds a buffer for the given chunk size.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.Dac.CRDataBuffer")]
	public partial class TDataBuffer : System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class DataBufferFactory : Elrevia.Delphi.ClassReference
		{
			public static DataBufferFactory Instance;
			public DataBufferFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TDataBuffer).TypeHandle;
			}
			
			static DataBufferFactory()
			{
				DataBufferFactory.Instance = new Devart.Dac.TDataBuffer.DataBufferFactory();
				// Makes sure TDataBuffer's own static setup has run before any buffer is built.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDataBuffer).TypeHandle);
			}
			
			public virtual System.Object CreateInstance(int ChunkSize)
			{
				System.Object Result;
				Result = new TDataBuffer(ChunkSize);
				return Result;
			}
		}
	}
}
