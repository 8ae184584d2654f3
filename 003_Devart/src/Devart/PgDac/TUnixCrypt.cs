/*
 * Gives TUnixCrypt a single shared factory, created in the factory's static constructor, which
 * also forces TUnixCrypt's own static constructor to run. Instance exposes that factory, and
 * CreateInstance returns a new TUnixCrypt on every call. No parent factory is linked.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.PgDac
{
    #pragma warning disable 1591

	[TUnitName("Devart.PgDac.PgCryptUni")]
    public partial class TUnixCrypt
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class UnixCryptFactory : ClassReference
		{
			public static UnixCryptFactory UnixCryptTypeInfo;
			public static UnixCryptFactory Instance => UnixCryptTypeInfo;
			public UnixCryptFactory() : base()
			{
				FInstanceTypeHandle = typeof(TUnixCrypt).TypeHandle;
			}
			
			static UnixCryptFactory()
			{
				UnixCryptTypeInfo = new TUnixCrypt.UnixCryptFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TUnixCrypt).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object result = new TUnixCrypt();
				return result;
			}
		}
	}

    #pragma warning restore 1591
}
