/*
 * Sequential struct with 8-byte packing that carries one column's metadata (name, table, a raw
 * pointer, type, lengths, flags, decimals) in a fixed field order for marshalling.
 */
namespace Devart.MyDac
{
using System.Runtime.InteropServices;
using System;
using Elrevia.Delphi;
using Elrevia;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.MyDac;
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TMYSQL_FIELD3
{
    public string name;
    public string table;
    public System.IntPtr def;
    public TMySqlFieldType _type;
    public uint length;
    public uint max_length;
    public uint flags;
    public uint decimals;
    static TMYSQL_FIELD3()
    {
        // Runs the MyCallUni unit's class constructor before this struct's statics are used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyCallUni).TypeHandle);
    }
}
}
