/*
 * Declares callback delegates for the universal data access layer and small internal structs that
 * bundle state. The structs hold a connection reference, the inputs and output buffer of a SQL
 * parameter parse, and a conditional nesting count with its results.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl;
using Devart.Dac;
namespace Devart.UniDac
{
    public delegate void TOnAssignValue(object InternalObject, [Variant()] object Value);
    public delegate void TOnGetValuesList(TStrings List);
    public delegate bool TSetPropFunc(int Prop, [Variant()] object Value);
    public delegate TUniProvider TGetUniProviderFunc();
    public delegate Elrevia.Delphi.ClassReference TConnectDialogClassProc();

    [StructLayout(LayoutKind.Auto)]
    internal struct ConnectionHolder
    {
        public TCRConnection Connection;
    }
    
    /// <summary>
    /// Auto layout lets the runtime reorder fields, so these structs are for managed use only and
    /// cannot be marshaled to native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ParseContext
    {
        public TSQLParser Parser;
        public TDAParams Params;
        public string RenamePrefix;
        public char LeftQuote;
        public char RightQuote;
        public TStringList AllParams;
        public StringBuilder ParsedSQL;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct IfState
    {
        public int IfCount;
        public Boolean[] IfResults;
    }
}
