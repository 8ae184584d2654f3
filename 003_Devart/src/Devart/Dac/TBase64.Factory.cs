/*
 * Supplies the single ClassReference for TBase64, which records TBase64's type handle and creates
 * new instances on request.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.Dac.CRBase64")]
	public partial class TBase64
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class Base64Factory : Elrevia.Delphi.ClassReference
		{
			public static Base64Factory Instance;
			public Base64Factory() : base()
			{
				// The base class's FInstanceTypeHandle tells this reference that it stands for
				// TBase64.
				this.FInstanceTypeHandle = typeof(TBase64).TypeHandle;
			}
			
			static Base64Factory()
			{
				// Instance is assigned before TBase64 is initialised. Every CreateInstance call
				// then returns a new TBase64.
				Base64Factory.Instance = new Devart.Dac.TBase64.Base64Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TBase64).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TBase64();
				return Result;
			}
		}
	}
}
