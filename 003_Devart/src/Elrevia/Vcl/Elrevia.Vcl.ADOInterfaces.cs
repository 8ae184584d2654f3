/*
 * Declares COM interop interfaces for commands, connections, collections and parameters, plus a
 * managed XmlNodeRef interface that returns an XmlNode. Each ComImport interface is dual and bound
 * to a fixed GUID. Members map to interface slots in declaration order, so adding, removing or
 * reordering members shifts every later slot and sends calls to the wrong method. Properties
 * marked Browsable(false) are hidden from designer property grids.
 */
namespace Elrevia.Vcl {
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using Elrevia.Delphi;

[Guid("5EF5DAA1-2729-11D4-83DA-00C04F60B2DD")]
public interface XmlNodeRef
{
  XmlNode GetXMLDOMNode();
}
[Guid("00000534-0000-0010-8000-00AA006D2EA4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _ADO
{
  [Browsable(false)]
  Properties Properties { get; }
}
[Guid("00000512-0000-0010-8000-00AA006D2EA4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _Collection
{
  [Browsable(false)]
  int Count { get; }
  /// <summary>
  /// The enumerator is marshaled as a bare IUnknown object.
  /// </summary>
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object _NewEnum();
  void Refresh();
}
[Guid("0000054E-0000-0010-8000-00AA006D2EA4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _Command
{
  [Browsable(false)]
  Properties Properties { get; }
  /// <summary>
  /// The connection accessors are explicit methods rather than a property. _set_ActiveConnection
  /// takes a variant, so it can receive values other than a _Connection.
  /// </summary>
  _Connection get_ActiveConnection();
  void set_ActiveConnection([In] _Connection ppvObject);
  void _set_ActiveConnection([OleVariant] object ppvObject);
  [Browsable(false)]
  string CommandText { get; [param: In] set; }
  [Browsable(false)]
  int CommandTimeout { get; set; }
  [Browsable(false)]
  WordBool Prepared { get; set; }
  /// <summary>
  /// RecordsAffected comes back through an out variant, and Parameters is passed by reference, so
  /// the callee can write it back.
  /// </summary>
  _Recordset Execute([OleVariant] out object RecordsAffected, [In, 
    OleVariant] ref object Parameters, int Options);
  _Parameter CreateParameter([In] string Name, 
    [TOleEnum] uint Type_, [TOleEnum] uint Direction, int Size, 
    [OleVariant] object Value);
  [Browsable(false)]
  Parameters Parameters { get; }
  [Browsable(false)]
  uint CommandType { [return: TOleEnum] get; [param: TOleEnum] set; }
  [Browsable(false)]
  string Name { get; [param: In] set; }
  [Browsable(false)]
  int State { get; }
  void Cancel();
}
[Guid("00000550-0000-0010-8000-00AA006D2EA4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _Connection
{
  [Browsable(false)]
  Properties Properties { get; }
  [Browsable(false)]
  string ConnectionString { get; [param: In] set; }
  [Browsable(false)]
  int CommandTimeout { get; set; }
  [Browsable(false)]
  int ConnectionTimeout { get; set; }
  [Browsable(false)]
  string Version { get; }
  void Close();
  _Recordset Execute([In] string CommandText, 
    [OleVariant] out object RecordsAffected, int Options);
  int BeginTrans();
  void CommitTrans();
  void RollbackTrans();
  void Open([In] string ConnectionString, 
    [In] string UserID, [In] string Password, int Options);
  [Browsable(false)]
  Errors Errors { get; }
  [Browsable(false)]
  string DefaultDatabase { get; [param: In] set; }
  /// <summary>
  /// IsolationLevel, CursorLocation and Mode are carried as uint values marked with TOleEnum rather
  /// than as typed enums.
  /// </summary>
  [Browsable(false)]
  uint IsolationLevel { [return: TOleEnum] get; [param: TOleEnum] set; }
  [Browsable(false)]
  int Attributes { get; set; }
  [Browsable(false)]
  uint CursorLocation { [return: TOleEnum] get; [param: TOleEnum] set; }
  [Browsable(false)]
  uint Mode { [return: TOleEnum] get; [param: TOleEnum] set; }
  [Browsable(false)]
  string Provider { get; [param: In] set; }
  [Browsable(false)]
  int State { get; }
  _Recordset OpenSchema([TOleEnum] uint Schema, [OleVariant] object Restrictions, 
    [OleVariant] object SchemaID);
  void Cancel();
}
[Guid("00000513-0000-0010-8000-00AA006D2EA4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _DynaCollection
{
  [Browsable(false)]
  int Count { get; }
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object _NewEnum();
  void Refresh();
  /// <summary>
  /// Append marshals its argument as IDispatch, while Delete takes a variant index.
  /// </summary>
  void Append([In, MarshalAs(UnmanagedType.IDispatch)] object Object_);
  void Delete([OleVariant] object Index);
}
[Guid("0000050C-0000-0010-8000-00AA006D2EA4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _Parameter
{
  [Browsable(false)]
  Properties Properties { get; }
  [Browsable(false)]
  string Name { get; [param: In] set; }
  [Browsable(false)]
  TOleVarData Value { get; set; }
  [Browsable(false)]
  uint Type_ { [return: TOleEnum] get; [param: TOleEnum] set; }
  [Browsable(false)]
  uint Direction { [return: TOleEnum] get; [param: TOleEnum] set; }
  [Browsable(false)]
  byte Precision { get; set; }
  [Browsable(false)]
  byte NumericScale { get; set; }
  [Browsable(false)]
  int Size { get; set; }
  void AppendChunk([OleVariant] object Val);
  [Browsable(false)]
  int Attributes { get; set; }
}
}
