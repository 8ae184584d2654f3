/*
 * Keeps the factory object for TPgSQLLargeObject under LargeObjectTypeInfo. It builds large
 * objects bound to a TPgSQLConnection, and its parent link is the CompressedBlobFactory singleton.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgObjectsUni")]
public partial class TPgSQLLargeObject : Devart.Dac.TCompressedBlob {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class LargeObjectFactory : Devart.Dac.TCompressedBlob.CompressedBlobFactory {
		public static LargeObjectFactory LargeObjectTypeInfo;
		public LargeObjectFactory() {
			FInstanceTypeHandle = typeof(TPgSQLLargeObject).TypeHandle;
			FClassParent = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
		}

		static LargeObjectFactory() {
			LargeObjectTypeInfo = new TPgSQLLargeObject.LargeObjectFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLargeObject).TypeHandle);
		}

		/// <summary>
		/// This is a new virtual overload and not an override, so it is reachable only through this
		/// factory's type. The connection is handed to the constructor as given.
		/// </summary>
		public virtual System.Object CreateInstance(TPgSQLConnection Connection)
		{
			System.Object ret = new TPgSQLLargeObject(Connection);
			return ret;}
	}
}

}
