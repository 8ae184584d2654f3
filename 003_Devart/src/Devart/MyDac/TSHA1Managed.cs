/*
 * Wraps a managed SHA-1 hash object behind a ComputeHash call and a Free that releases it, and
 * supplies a class reference that builds new wrappers.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlSessionUni")]
	public partial class TSHA1Managed
	{
		protected internal System.Security.Cryptography.SHA1 FHash;

		public TSHA1Managed()
		{
			FHash = new System.Security.Cryptography.SHA1Managed();
		}

		public byte[] ComputeHash(byte[] buffer)
		{
			// Hashes the whole buffer at once and returns a new 20-byte array; the same object can
			// hash many buffers in turn.
			return FHash.ComputeHash(buffer);
		}

		public void Free()
		{
			// Clear releases the hash object, so ComputeHash must not follow Free.
			FHash.Clear();
		}

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class SHA1Factory : Elrevia.Delphi.ClassReference
		{
			public static SHA1Factory Instance;
			public SHA1Factory() : base()
			{
				this.FInstanceTypeHandle = typeof(TSHA1Managed).TypeHandle;
			}
			
			static SHA1Factory()
			{
				SHA1Factory.Instance = new Devart.MyDac.TSHA1Managed.SHA1Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TSHA1Managed).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TSHA1Managed();
				return Result;
			}
		}
	}
}
