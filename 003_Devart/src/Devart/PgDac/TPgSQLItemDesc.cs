/*
 * Describes one parameter or result field: its name, source table oid and column, type oid, size,
 * modifier and format code; loading it first initializes PgCallUni.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.PgDac.Units;

namespace Devart.PgDac {
	[StructLayout(LayoutKind.Auto)]
	public struct TPgSQLItemDesc {
		public AnsiString FieldName;

		public int TableOid;

		public short TableCol;

		public int TypeOid;

		public short TypeSize;

		public int TypeModifier;

		public short FormatCode;

		static TPgSQLItemDesc() {
			RuntimeHelpers.RunClassConstructor(typeof(PgCallUni).TypeHandle);
		}
	};
}
