/*
 * Holds numeric constants for PostgreSQL data types, system catalog row types and the default
 * server port. On first use it makes sure the runtime, string and shared type units are
 * initialized before it calls its own initializer. The constants are compile-time values, so
 * reading them does not depend on the static constructor.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Dac;

namespace Devart.PgDac.Units
{
  public sealed class PgCallUni
  {
    /// <summary>
    /// Names follow PostgreSQL data types. Every value up to 255 is declared as byte and every
    /// larger value as ushort, so the declared type shows only the size of the number.
    /// </summary>
    public const byte SQL_BIGINT = 20;
    public const ushort SQL_BIT = 1560;
    public const byte SQL_BOOLEAN = 16;
    public const ushort SQL_BOX = 603;
    public const byte SQL_BYTEA = 17;
    public const ushort SQL_CHAR = 1042;
    public const ushort SQL_CIRCLE = 718;
    public const ushort SQL_DATE = 1082;
    public const ushort SQL_DOUBLE = 701;
    public const byte SQL_INT = 23;
    public const ushort SQL_INTERVAL = 1186;
    public const ushort SQL_LINE = 628;
    public const ushort SQL_LSEG = 601;
    public const ushort SQL_MONEY = 790;
    public const ushort SQL_NUMERIC = 1700;
    public const ushort SQL_PATH = 602;
    public const ushort SQL_POINT = 600;
    public const ushort SQL_POLYGON = 604;
    public const ushort SQL_REAL = 700;
    public const byte SQL_SMALLINT = 21;
    public const byte SQL_TEXT = 25;
    public const ushort SQL_TIME = 1083;
    public const ushort SQL_TIMESTAMP = 1114;
    public const ushort SQL_TIMESTAMPTZ = 1184;
    public const ushort SQL_TIMETZ = 1266;
    public const ushort SQL_VARBIT = 1562;
    public const ushort SQL_VARCHAR = 1043;
    public const byte SQL_ROW = 1;
    public const ushort SQL_REFCURSOR = 1790;
    public const ushort SQL_INT_ARRAY = 1007;
    public const byte SQL_OID = 26;
    public const byte SQL_CID = 29;
    public const ushort SQL_CIDR = 650;
    public const byte SQL_OIDVECTOR = 30;
    public const byte SQL_INT2VECTOR = 22;
    public const byte SQL_NAME = 19;
    public const ushort SQL_MACADDR = 829;
    public const ushort SQL_INET = 869;
    public const byte SQL_FLOAT4 = 188;
    public const byte SQL_CHARACTER = 18;
    public const ushort SQL_INTERVAL12 = 10000;
    public const ushort SQL_OIDVECTOR801 = 10001;
    public const ushort SQL_UNKNOWN = 705;
    public const ushort SQL_VOID = 2278;
    public const ushort SQL_UUID = 2950;
    /// <summary>
    /// Identifiers named after the row types of the pg_type, pg_attribute, pg_proc and pg_class
    /// system catalogs.
    /// </summary>
    public const byte PG_TYPE_RELTYPE_OID = 71;
    public const byte PG_ATTRIBUTE_RELTYPE_OID = 75;
    public const byte PG_PROC_RELTYPE_OID = 81;
    public const byte PG_CLASS_RELTYPE_OID = 83;
    /// <summary>
    /// 5432 is the port a PostgreSQL server listens on unless it is configured otherwise.
    /// </summary>
    public const ushort PG_DEFAULT_PORT = 5432;
    
    /// <summary>
    /// RunClassConstructor runs each listed type's static initializer only if it has not run yet,
    /// so these units are ready, in this order, before InitializeTypeOids executes; a repeated call
    /// does nothing.
    /// </summary>
    static PgCallUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      InitializeTypeOids();
  }
    
    public static void InitializeTypeOids()
    {
  }
}
}
