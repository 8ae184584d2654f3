/*
 * Reads and writes the fields of an unmanaged XSQLVAR record through a raw pointer, and adds
 * charset, character length, SQL subtype and domain name to the IbDac field description.
 * TSQLVARAccessor holds the record address and a layout kind. Each Get/Set pair picks the byte
 * offset for its field by checking whether the layout is vtGDS7 or not, then reads or writes that
 * memory directly. The lower-case public properties are thin wrappers over those pairs. SetXSQLVAR
 * must run before any of them, because until then the stored pointer is zero. The four name fields
 * are each stored as a 16-bit length followed by the text, which ReadStringValue and
 * WriteStringValue handle.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Devart.IbDac
{
[Elrevia.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
public partial class TIBCFieldDesc : Devart.Dac.TCRFieldDesc
{
/// <summary>
/// Metadata kept alongside the inherited field description and exposed through the hidden
/// properties below. No validation is done here, so any integer can be stored.
/// </summary>
protected internal int FCharsetID; // Integer;
protected internal int FCharLength; // Integer;
protected internal int FSQLSubType; // Integer;
protected internal string FDomainName; // string
[Browsable(false)]
public string DomainName 
{
	get { string Result = FDomainName; return Result; }
	set {  FDomainName = value;  } 
}

[Browsable(false)]
public int CharsetID 
{
	get { int Result = default(int); Result = FCharsetID; return Result; }
	set {  FCharsetID = value;  } 
}

[Browsable(false)]
public int CharLength 
{
	get { int Result = default(int); Result = FCharLength; return Result; }
	set {  FCharLength = value;  } 
}

[Browsable(false)]
public int SQLSubType 
{
	get { int Result = default(int); Result = FSQLSubType; return Result; }
	set {  FSQLSubType = value;  } 
}
}

[Elrevia.Delphi.TUnitName("Devart.IbDac.IBCClassesUni")]
public partial class TSQLVARAccessor
{
/// <summary>
/// Only the owner is stored here. FXSQLVAR stays IntPtr.Zero and FXSQLVARType keeps its default
/// until SetXSQLVAR is called. The owner's connection is read later, when text is decoded.
/// </summary>
public TSQLVARAccessor(TSQLDA AOwner)
{
	FOwner = AOwner;
}
internal TSQLDA FOwner; // TSQLDA
/// <summary>
/// Address of the record currently being accessed. Every offset used in this class is relative to
/// it.
/// </summary>
internal IntPtr FXSQLVAR; // IntPtr
/// <summary>
/// Selects between the two offset layouts. Any value other than vtGDS7 gets the shorter layout,
/// where precision does not exist and the later fields sit earlier in the record.
/// </summary>
internal TXSQLVARType FXSQLVARType; // TXSQLVARType

/// <summary>
/// The text's character count is the 16-bit value two bytes before Offset. For example, GetSqlName
/// in the vtGDS7 layout passes 22, so the length comes from offset 20, the same slot
/// GetSqlName_length reads. The text is decoded according to the owning connection's FUseUnicode
/// flag, so FOwner and its connection must be set.
/// </summary>
internal void ReadStringValue(int Offset, ref string Value)
{
	int Length;
	Length = Marshal.ReadInt16(FXSQLVAR, Offset - 2);
	Value = Devart.IbDac.Units.IBCCallUni.PtrToStringGDS(
      Devart.Dac.Units.MemUtils.PtrOffset(FXSQLVAR, Offset), Length, FOwner.FConnection.FUseUnicode);
}

/// <summary>
/// Writes the length slot first and then copies the characters after it. A null Value writes length
/// 0 and copies nothing. The count written is the string's character count, and the copy reuses
/// that same count from the ANSI conversion.
/// </summary>
internal void WriteStringValue(int Offset, [In] string Value)
{
	Marshal.WriteInt16(FXSQLVAR, Offset - 2, (short)(((Value == null)) ? 0 : Value.Length));
	Elrevia.Delphi.AnsiString TempARef;
	TempARef = Devart.Dac.Units.MemUtils.StrToAnsiChar(Value);
	Devart.Dac.Units.MemUtils.CopyBufferAnsi(TempARef, Devart.Dac.Units.MemUtils.PtrOffset(
      FXSQLVAR, Offset), ((Value == null)) ? 0 : Value.Length);
}

internal short GetSqlType()
{
	short Result = default(short);
	// Bit 0 of the type word is the nullable flag read by GetIsNullable, so it is cleared here.
	// For example, a raw value of 453 is returned as 452.
	Result = (short)(Marshal.ReadInt16(FXSQLVAR) & ~1);
	return Result;
}

internal void SetSqlType([In] short Value)
{
	// Writes the whole 16-bit word. Bit 0 of the value given therefore becomes the nullable flag
	// that GetIsNullable reports.
	Marshal.WriteInt16(FXSQLVAR, Value);
}

internal short GetSqlScale()
{
	short Result = default(short);
	// The scale is at offset 2 in both layouts, so no layout check is needed.
	Result = Marshal.ReadInt16(FXSQLVAR, 2);
	return Result;
}

internal void SetSQLScale([In] short Value)
{
	Marshal.WriteInt16(FXSQLVAR, 2, Value);
}

internal short GetSqlPrecision()
{
	short Result = default(short);
	// Only the vtGDS7 layout has a precision slot. In the other layout this returns 0, and
	// SetSqlPrecision does nothing.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadInt16(FXSQLVAR, 4);
	else
  Result = 0;
	return Result;
}

internal void SetSqlPrecision([In] short Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 4, Value);
}

internal short GetSqlSubtype()
{
	var return_value = default(short);
	// Every field from here on lies two bytes further into the record under vtGDS7 than under the
	// other layout, because vtGDS7 has the precision slot at offset 4.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  return_value = Marshal.ReadInt16(FXSQLVAR, 6);
	else
  return_value = Marshal.ReadInt16(FXSQLVAR, 4);
	return return_value;
}

internal void SetSqlSubtype([In] short Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 6, Value);
	else
  Marshal.WriteInt16(FXSQLVAR, 4, Value);
}

internal ushort GetSqlLen()
{
	ushort Result = default(ushort);
	// The stored value is a signed 16-bit value, reinterpreted as unsigned. A raw -1 comes back as
	// 65535.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = (ushort)Marshal.ReadInt16(FXSQLVAR, 8);
	else
  Result = (ushort)Marshal.ReadInt16(FXSQLVAR, 6);
	return Result;
}

internal void SetSqlLen([In] ushort Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 8, (short)Value);
	else
  Marshal.WriteInt16(FXSQLVAR, 6, (short)Value);
}

internal IntPtr GetSqlData()
{
	IntPtr Result;
	// Pointer-sized read. The data pointer sits at 12 under vtGDS7 and at 8 otherwise, so the
	// fields after it in the record depend on the process's pointer size only through these fixed
	// offsets.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadIntPtr(FXSQLVAR, 12);
	else
  Result = Marshal.ReadIntPtr(FXSQLVAR, 8);
	return Result;
}

internal void SetSqlData([In] IntPtr Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteIntPtr(FXSQLVAR, 12, Value);
	else
  Marshal.WriteIntPtr(FXSQLVAR, 8, Value);
}

internal IntPtr GetSqlInd()
{
	IntPtr Result;
	// Reads the pointer to the null indicator, not the indicator value itself.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadIntPtr(FXSQLVAR, 16);
	else
  Result = Marshal.ReadIntPtr(FXSQLVAR, 12);	
	return Result;
}

internal void SetSqlInd([In] IntPtr Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteIntPtr(FXSQLVAR, 16, Value);
	else
  Marshal.WriteIntPtr(FXSQLVAR, 12, Value);
}

internal short GetSqlName_length()
{
	short Result = default(short);
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadInt16(FXSQLVAR, 20);
	else
  Result = Marshal.ReadInt16(FXSQLVAR, 16);
	return Result;
}

internal void SetSqlName_length([In] short Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 20, Value);
	else
  Marshal.WriteInt16(FXSQLVAR, 16, Value);
}

internal string GetSqlName()
{
	string Result;
	Result = default(string);
	// The name text begins two bytes after its length slot: 22 after 20 under vtGDS7, and 18 after
	// 16 otherwise.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  ReadStringValue(22, ref Result);
	else
  ReadStringValue(18, ref Result);
	return Result;
}

internal void SetSqlName([In] string Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  WriteStringValue(22, Value);
	else
  WriteStringValue(18, Value);
}

internal short GetRelName_Length()
{
	short Result = default(short);
	// The relation-name length sits at 90 under vtGDS7 and at 50 otherwise, with its text two
	// bytes later.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadInt16(FXSQLVAR, 90);
	else
  Result = Marshal.ReadInt16(FXSQLVAR, 50);
	return Result;
}

internal void SetRelName_Length([In] short Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 90, Value);
	else
  Marshal.WriteInt16(FXSQLVAR, 50, Value);
}

internal string GetRelName()
{
	string Result;
	Result = default(string);
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  ReadStringValue(92, ref Result);
	else
  ReadStringValue(52, ref Result);
	return Result;
}

internal void SetRelName([In] string Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  WriteStringValue(92, Value);
	else
  WriteStringValue(52, Value);
}

internal short GetOwnName_Length()
{
	short Result = default(short);
	// The owner-name length is at 160 under vtGDS7 and at 84 otherwise. GetOwnName reads the text
	// from the next two bytes on.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadInt16(FXSQLVAR, 160);
	else
  Result = Marshal.ReadInt16(FXSQLVAR, 84);
	return Result;
}

internal void SetOwnName_Length([In] short Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 160, Value);
	else
  Marshal.WriteInt16(FXSQLVAR, 84, Value);
}

internal string GetOwnName()
{
	string Result;
	Result = default(string);
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  ReadStringValue(162, ref Result);
	else
  ReadStringValue(86, ref Result);
	return Result;
}

internal void SetOwnName([In] string Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  WriteStringValue(162, Value);
	else
  WriteStringValue(86, Value);
}

internal short GetAliasName_Length()
{
	short Result = default(short);
	// The alias-name length is at 230 under vtGDS7 and at 118 otherwise. GetAliasName and
	// SetAliasName use 232 and 120 for the text.
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Result = Marshal.ReadInt16(FXSQLVAR, 230);
	else
  Result = Marshal.ReadInt16(FXSQLVAR, 118);
	return Result;
}

internal void SetAliasName_Length([In] short Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  Marshal.WriteInt16(FXSQLVAR, 230, Value);
	else
  Marshal.WriteInt16(FXSQLVAR, 118, Value);
}

internal string GetAliasName()
{
	string Result;
	Result = default(string);
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  ReadStringValue(232, ref Result);
	else
  ReadStringValue(120, ref Result);
	return Result;
}

internal void SetAliasName([In] string Value)
{
	if (FXSQLVARType == TXSQLVARType.vtGDS7)
  WriteStringValue(232, Value);
	else
  WriteStringValue(120, Value);
}

internal bool GetIsNullable()
{
	bool Result;
	// Tests bit 0 of the same word that GetSqlType reads, so a record's type and nullability
	// always come from the same 16 bits.
	Result = (Marshal.ReadInt16(FXSQLVAR) & 1) == 1;
	return Result;
}

/// <summary>
/// Retargets the accessor to a different record and layout. It can be called again to reuse one
/// accessor across several records, and nothing is copied.
/// </summary>
protected internal void SetXSQLVAR(IntPtr XSQLVAR, TXSQLVARType XSQLVARType)
{
	FXSQLVAR = XSQLVAR;
	FXSQLVARType = XSQLVARType;
}

/// <summary>
/// Each of these properties forwards to the matching Get/Set method, so its value depends on
/// whatever record SetXSQLVAR last pointed at.
/// </summary>
[Browsable(false)]
public short sqltype 
{
	get { short Result = default(short); Result = GetSqlType(); return Result; }
	[param: In]
	set { SetSqlType(value); } 
}

[Browsable(false)]
public short sqlscale 
{
	get { short Result = default(short); Result = GetSqlScale(); return Result; }
	[param: In]
	set { SetSQLScale(value); } 
}

[Browsable(false)]
public short sqlprecision 
{
	get { short Result = default(short); Result = GetSqlPrecision(); return Result; }
	[param: In]
	set { SetSqlPrecision(value); } 
}

[Browsable(false)]
public short sqlsubtype 
{
	get { short Result = default(short); Result = GetSqlSubtype(); return Result; }
	[param: In]
	set { SetSqlSubtype(value); } 
}

[Browsable(false)]
public ushort sqllen 
{
	get { ushort Result = default(ushort); Result = GetSqlLen(); return Result; }
	[param: In]
	set { SetSqlLen(value); } 
}

[Browsable(false)]
public IntPtr sqldata 
{
	get { IntPtr Result = default(IntPtr); Result = GetSqlData(); return Result; }
	[param: In]
	set { SetSqlData(value); } 
}

[Browsable(false)]
public IntPtr sqlind 
{
	get { IntPtr Result = default(IntPtr); Result = GetSqlInd(); return Result; }
	[param: In]
	set { SetSqlInd(value); } 
}

[Browsable(false)]
public short sqlname_length 
{
	get { short Result = default(short); Result = GetSqlName_length(); return Result; }
	[param: In]
	set { SetSqlName_length(value); } 
}

[Browsable(false)]
public string sqlname 
{
	get { string Result = default(string); Result = GetSqlName(); return Result; }
	[param: In]
	set { SetSqlName(value); } 
}

[Browsable(false)]
public short relname_length 
{
	get { short Result = default(short); Result = GetRelName_Length(); return Result; }
	[param: In]
	set { SetRelName_Length(value); } 
}

[Browsable(false)]
public string relname 
{
	get { string Result = default(string); Result = GetRelName(); return Result; }
	[param: In]
	set { SetRelName(value); } 
}

[Browsable(false)]
public short ownname_length 
{
	get { short Result = default(short); Result = GetOwnName_Length(); return Result; }
	[param: In]
	set { SetOwnName_Length(value); } 
}

[Browsable(false)]
public string ownname 
{
	get { string Result = default(string); Result = GetOwnName(); return Result; }
	[param: In]
	set { SetOwnName(value); } 
}

[Browsable(false)]
public short aliasname_length 
{
	get { short Result = default(short); Result = GetAliasName_Length(); return Result; }
	[param: In]
	set { SetAliasName_Length(value); } 
}

[Browsable(false)]
public string aliasname 
{
	get { string Result = default(string); Result = GetAliasName(); return Result; }
	[param: In]
	set { SetAliasName(value); } 
}

/// <summary>
/// Read-only. Nullability can only be changed by setting sqltype with bit 0 set or cleared.
/// </summary>
[Browsable(false)]
public bool IsNullable 
{
	get { bool Result = default(bool); Result = GetIsNullable(); return Result; }
}

/// <summary>
/// Release goes through the shared object helper, not through IDisposable.
/// </summary>
public void Free()
{
	Elrevia.Delphi.TObjectHelper.Free(this);
}

[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public Elrevia.Delphi.ClassReference ClassType()
{
	return Elrevia.Delphi.TObjectHelper.ClassType(this);
}

/// <summary>
/// These static class-level queries take the factory as Self and forward it to TObjectHelper. They
/// need no instance and never touch FXSQLVAR.
/// </summary>
[Elrevia.Delphi.TMethod(4u)]
public static string ClassName(TSQLVARAccessor.SQLVARAccessorFactory Self)
{
	return Elrevia.Delphi.TObjectHelper.ClassName(Self);
}

[Elrevia.Delphi.TMethod(4u)]
public static bool ClassNameIs(TSQLVARAccessor.SQLVARAccessorFactory Self, [In] string Name)
{
	return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}

[Elrevia.Delphi.TMethod(4u)]
[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
public static Elrevia.Delphi.ClassReference ClassParent(TSQLVARAccessor.SQLVARAccessorFactory Self)
{
	return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
}

[Elrevia.Delphi.TMethod(4u)]
public static System.Type ClassInfo(TSQLVARAccessor.SQLVARAccessorFactory Self)
{
	return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
}

[Elrevia.Delphi.TMethod(4u)]
public static bool InheritsFrom(TSQLVARAccessor.SQLVARAccessorFactory Self, Elrevia.Delphi.ClassReference AClass)
{
	return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}

[Elrevia.Delphi.TMethod(4u)]
public static System.Reflection.MemberInfo MethodAddress(TSQLVARAccessor.SQLVARAccessorFactory Self, [In] string AName)
{
	return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
}

[Elrevia.Delphi.TMethod(4u)]
public static string MethodName(TSQLVARAccessor.SQLVARAccessorFactory Self, System.Reflection.MemberInfo ACode)
{
	return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
}

/// <summary>
/// These instance helpers forward this to TObjectHelper, with the name or message passed through
/// unchanged.
/// </summary>
public object FieldAddress([In] string AName)
{
	return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref object Message)
{
	Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
}

}
