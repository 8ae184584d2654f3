/*
 * Singleton factory producing TIBCServerEnumerator objects without arguments. Its constructor
 * links it to the base enumerator factory's singleton. Its static constructor sets Instance before
 * forcing the enumerator class's static initialization, so that initializer can already read the
 * factory.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCServicesUni")]
public partial class TIBCServerEnumerator : TCRServerEnumerator
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public new partial class ServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory{
		public static new ServerEnumeratorFactory Instance;
		public ServerEnumeratorFactory()
		{
			FInstanceTypeHandle = typeof(TIBCServerEnumerator).TypeHandle;
			FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
		}

		static ServerEnumeratorFactory(){
			Instance = new TIBCServerEnumerator.ServerEnumeratorFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TIBCServerEnumerator).TypeHandle);
		}

		public override object CreateInstance(){
			return new TIBCServerEnumerator();
		}
	}
}
}
