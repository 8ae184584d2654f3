/*
 * Serves a memory dataset (FDataset): it owns an updater object, tightens numeric field bounds
 * from each field descriptor's length and scale, and writes the dataset as XML. SaveToXML drives
 * the export. It opens the dataset and remembers the current record. It then writes a schema
 * section, calling WriteFieldXMLAttributeType and WriteFieldXMLDataType for each stored field, and
 * a data section that calls GetFieldXMLValue for each non-null value of each record. Field names
 * that are not plain identifiers get aliases c1, c2… in schema order, and the row pass looks them
 * up again through FindOrAddAlias. Finally it restores the dataset's active state and position.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
public partial class TDataSetService : System.IDisposable 
{
  /// <summary>
  /// Dataset served by this object; set once by the constructor and read by every other member.
  /// </summary>
  protected internal TMemDataSet FDataset;
  /// <summary>
  /// Updater owned by this service; it is freed when replaced and on Dispose.
  /// </summary>
  protected internal TDataSetUpdater FUpdater;
  /// <summary>
  /// Set by the first Dispose so a second call does nothing.
  /// </summary>
  protected internal bool Disposed_ = false;

  /// <summary>
  /// Called from the constructor; virtual so a descendant can install another updater class, and
  /// routed through SetDataSetUpdater so any earlier updater is freed first.
  /// </summary>
  protected internal virtual void CreateDataSetUpdater() { SetDataSetUpdater(new TDataSetUpdater(this)); }

  /// <summary>
  /// Takes ownership of Value after freeing whatever updater was installed before.
  /// </summary>
  protected internal virtual void SetDataSetUpdater(TDataSetUpdater Value) {
    FreeDataSetUpdater();
    FUpdater = Value;
  }

  /// <summary>
  /// Clearing the field after freeing it keeps later code from reaching the freed updater.
  /// </summary>
  protected internal void FreeDataSetUpdater() {
    Elrevia.Delphi.TObjectHelper.Free(FUpdater);
    FUpdater = null;
  }

  /// <summary>
  /// Only integer types from ftSmallint to ftInteger, ftFloat and ftLargeint are handled, and only
  /// when the dataset has a field with the def's name. Bounds come from the descriptor's Length as
  /// a digit count: an integer with Length 5 gets MaxValue 10^5-1 = 99999 and MinValue -99999. A
  /// float with Length 10 and Scale 2 gets Precision 10 and MaxValue 10^8 - 10^-2 = 99999999.99.
  /// </summary>
  protected internal virtual void SetNumberRange(TFieldDef FieldDef) {
    if (((FieldDef.DataType >= TFieldType.ftSmallint) && (FieldDef.DataType <= TFieldType.ftInteger)) || (FieldDef.DataType == TFieldType.ftFloat) || (FieldDef.DataType == TFieldType.ftLargeint)) {
      TField NewField = FDataset.FindField(FieldDef.Name);
      if (NewField != null) {
        FDataset.CheckFieldCompatibility(NewField, FieldDef);
        TFieldDesc FieldDesc = FDataset.Data.FindField(FieldDef.Name);
        
        // The cast to int is unchecked, so a 10^Length-1 above the int range wraps instead of
        // throwing.
        if ((FieldDef.DataType >= TFieldType.ftSmallint) && (FieldDef.DataType <= TFieldType.ftInteger)) {
          System.Diagnostics.Debug.Assert(NewField is TIntegerField);
          (NewField as TIntegerField).MaxValue = unchecked((int)((long)System.Math.Round(Elrevia.Vcl.Units.Math.IntPower(10, FieldDesc.Length)) - 1));
          (NewField as TIntegerField).MinValue = -(NewField as TIntegerField).MaxValue;
        }
        else if (FieldDef.DataType == TFieldType.ftLargeint) {
          System.Diagnostics.Debug.Assert(NewField is TLargeintField);
          (NewField as TLargeintField).MaxValue = (long)System.Math.Round(Elrevia.Vcl.Units.Math.IntPower(10, FieldDesc.Length)) - 1;
          (NewField as TLargeintField).MinValue = -(NewField as TLargeintField).MaxValue;
        } else {
          // Float lengths outside 1..15 leave the field's precision and range unchanged.
          if ((FieldDesc.Length <= 0) || (FieldDesc.Length > 15))
            return;
          System.Diagnostics.Debug.Assert(NewField is TFloatField);
          (NewField as TFloatField).Precision = FieldDesc.Length;
          (NewField as TFloatField).MaxValue = Elrevia.Vcl.Units.Math.IntPower(10, FieldDesc.Length - FieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -FieldDesc.Scale);
          (NewField as TFloatField).MinValue = -(NewField as TFloatField).MaxValue;
        }
      }
    }
  }

  /// <summary>
  /// Indexes the default class table by the field type's ordinal; descendants can override to map
  /// types to their own field classes.
  /// </summary>
  protected internal virtual TField.FieldClass GetFieldClass(TFieldType FieldType) {
    TField.FieldClass Result = Elrevia.Vcl.Units.Db.DefaultFieldClasses[(int)(FieldType)];
    return Result;
  }

  /// <summary>
  /// Empty hook for descendants.
  /// </summary>
  protected internal virtual void PreInitCursor() {
  }

  /// <summary>
  /// Writes attributes onto the s:datatype element that SaveToXML has just opened. The branch is
  /// chosen by the descriptor's numeric data type, not by the TField class.
  /// </summary>
  protected internal virtual void WriteFieldXMLDataType(TField Field, TFieldDesc FieldDesc, string FieldAlias, System.Xml.XmlTextWriter XMLWriter) {
    switch ((ushort)(FieldDesc.DataType)) {
      case 11 :
			  XMLWriter.WriteAttributeString("dt:type", "i8");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", "19");
        break;
      case 13 :
      case 21 :
      case 22 :
      case 23 :
			  XMLWriter.WriteAttributeString("dt:type", "bin.hex");
        // Code 13 always declares the largest int length, 2147483647; codes 21–23 declare the
        // descriptor's Length.
        if (FieldDesc.DataType == 13)
			    XMLWriter.WriteAttributeString("dt:maxLength", "2147483647");
        else
			    XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Length));
        // rs:long is written only when the field's class reports itself as a blob and the
        // descriptor is not fixed-length.
        if (((object)Elrevia.Delphi.TObjectHelper.ClassType(Field) as TField.FieldClass).IsBlob() && !FieldDesc.Fixed)
			    XMLWriter.WriteAttributeString("rs:long", "true");
        break;
      case 10 :
			  XMLWriter.WriteAttributeString("dt:type", "boolean");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
        break;
      case 1 :
      case 14 :
      case 20 :
      case 25 :
      case 26 :
      case 30 :
			  XMLWriter.WriteAttributeString("dt:type", "string");
        // Codes 14 and 30 declare length 2147483647; the other string codes declare the
        // descriptor's Length.
        if ((FieldDesc.DataType == 14) || (FieldDesc.DataType == 30))
			    XMLWriter.WriteAttributeString("dt:maxLength", "2147483647");
        else
			    XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Length));
        // rs:dbtype 'str' is written for codes 1, 14 and 20 only; 25, 26 and 30 get no dbtype.
        if (!((((FieldDesc.DataType >= 25) && (FieldDesc.DataType < 27)) || (FieldDesc.DataType == 30))))
			    XMLWriter.WriteAttributeString("rs:dbtype", "str");
        if (((object)Elrevia.Delphi.TObjectHelper.ClassType(Field) as TField.FieldClass).IsBlob() && !FieldDesc.Fixed)
  			  XMLWriter.WriteAttributeString("rs:long", "true");
        break;
      case 12 :
      case 27 :
			  XMLWriter.WriteAttributeString("dt:type", "number");
			  XMLWriter.WriteAttributeString("rs:dbtype", "currency");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 8 :
			  XMLWriter.WriteAttributeString("dt:type", "datetime");
			  XMLWriter.WriteAttributeString("rs:dbtype", "variantdate");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:scale", SysUtils.IntToStr(FieldDesc.Scale));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 6 :
			  XMLWriter.WriteAttributeString("dt:type", "date");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:scale", SysUtils.IntToStr(FieldDesc.Scale));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 7 :
			  XMLWriter.WriteAttributeString("dt:type", "time");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:scale", SysUtils.IntToStr(FieldDesc.Scale));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 5 :
        // Length decides the float form: Length 7 gives r4 with maxLength 4, while Length 15 gives
        // float with the descriptor's Size.
        if (FieldDesc.Length <= 7) {
			    XMLWriter.WriteAttributeString("dt:type", "r4");
			    XMLWriter.WriteAttributeString("dt:maxLength", "4");
        }
        else {
			    XMLWriter.WriteAttributeString("dt:type", "float");
			    XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
        }
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 29 :
			  XMLWriter.WriteAttributeString("dt:type", "uuid");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(16));
        break;
      case 4 :
			  XMLWriter.WriteAttributeString("dt:type", "int");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", "10");
        break;
      case 28 :
			  XMLWriter.WriteAttributeString("dt:type", "number");
			  XMLWriter.WriteAttributeString("rs:dbtype", "numeric");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:scale", SysUtils.IntToStr(FieldDesc.Scale));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 3 :
			  XMLWriter.WriteAttributeString("dt:type", "i2");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", "5");
        break;
      case 2 :
			  XMLWriter.WriteAttributeString("dt:type", "i1");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 24 :
			  XMLWriter.WriteAttributeString("dt:type", "ui4");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      case 9 :
			  XMLWriter.WriteAttributeString("dt:type", "ui2");
			  XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(FieldDesc.Size));
			  XMLWriter.WriteAttributeString("rs:precision", SysUtils.IntToStr(FieldDesc.Length));
        break;
      // Codes 0 and 19 get only a string type, with no length.
      case 0 :
      case 19 :
			  XMLWriter.WriteAttributeString("dt:type", "string");
        break;
      default:
        // Any other code is reported through DatabaseError with the unsupported-type message;
        // inside SaveToXML the finally block still restores the dataset.
        Elrevia.Vcl.Units.Db.DatabaseError(DAConsts.SDataTypeNotSupported, FDataset);
        break;
    }
    // Fixed descriptors are marked fixed-length, except codes 0 and 19, which declared no length
    // above.
    if (FieldDesc.Fixed)
      switch ((ushort)(FieldDesc.DataType)) { 
        case 0 :
        case 19 :
          break;
        default:
			    XMLWriter.WriteAttributeString("rs:fixedlength", "true");
          break;
      }
    // maybenull=false is written only for fields that are both required and writable.
    if (Field.Required && !Field.ReadOnly)
			XMLWriter.WriteAttributeString("rs:maybenull", "false");
  }

  /// <summary>
  /// Writes the s:AttributeType attributes. With an alias, 'name' carries the alias and rs:name the
  /// real name, so row attributes written under the alias can be mapped back.
  /// </summary>
  protected internal virtual void WriteFieldXMLAttributeType(TField Field, TFieldDesc FieldDesc, string FieldAlias, System.Xml.XmlTextWriter XMLWriter) {
    if (string.IsNullOrEmpty(FieldAlias))
			XMLWriter.WriteAttributeString("name", FieldDesc.Name);
    else {
			XMLWriter.WriteAttributeString("name", FieldAlias);
			XMLWriter.WriteAttributeString("rs:name", FieldDesc.Name);
    }
		// rs:number comes from the descriptor's FieldNo, not from the field's position in Fields.
		XMLWriter.WriteAttributeString("rs:number", SysUtils.IntToStr(FieldDesc.FieldNo));
    // Optional, writable fields are nullable; read-only fields get neither nullable nor
    // writeunknown.
    if (!Field.Required && !Field.ReadOnly)
			XMLWriter.WriteAttributeString("rs:nullable", "true");
    if (!Field.ReadOnly)
			XMLWriter.WriteAttributeString("rs:writeunknown", "true");
    if (!string.IsNullOrEmpty(FieldDesc.ActualName))
			XMLWriter.WriteAttributeString("rs:basecolumn", FieldDesc.ActualName);
    if (FieldDesc.IsKey)
			XMLWriter.WriteAttributeString("rs:keycolumn", "true");
    // Auto-increment is read from the descriptor that FDataset returns for Field, not from the
    // FieldDesc parameter.
    if (FDataset.GetFieldDesc(Field).IsAutoIncrement)
			XMLWriter.WriteAttributeString("rs:autoincrement", "true");
  }

  /// <summary>
  /// Returns the text form of one field value. SaveToXML calls it only for non-null fields.
  /// </summary>
  protected unsafe internal virtual string GetFieldXMLValue(TField Field, TFieldDesc FieldDesc) {
    string Result = "";
    byte[] BinData, HexData;
		TBlob Blob;
    PPieceHeader Piece;
    IntPtr PieceData;
    switch ((ushort)(FieldDesc.DataType)) {
      case 2 :
      case 3 :
      case 4 :
      case 9 :
      case 11 :
      case 24 :
        Result = Field.AsString;
        break;
      case 5 :
        // The locale's decimal separator is replaced by '.', so output does not depend on regional
        // settings.
        Result = MemDS.ChangeDecimalSeparator(SysUtils.FloatToStr(Field.AsFloat), SysUtils.DecimalSeparator, ".");
        break;
      case 6 :
      case 8 :
        // Codes 6 and 8 both use the full date-time form, so a date value also carries a time
        // part.
        Result = FormatDateTimeValue(Field.AsDateTime);
        break;
      case 7 :
        Result = FormatTimeValue(Field.AsDateTime);
        break;
      case 10 :
        // Passing true makes BoolToStr return the word form rather than a number.
        Result = SysUtils.BoolToStr(Field.AsBoolean, true);
        break;
      case 12 :
      case 27 :
        Result = MemDS.ChangeDecimalSeparator(SysUtils.CurrToStr(Field.AsCurrency), SysUtils.DecimalSeparator, ".");
        break;
      case 13 :
        // Walks the blob's linked pieces. Each piece's data sits right after its header, so Used
        // bytes are copied from that address, turned into hex and appended in order.
        Blob = FDataset.InternalGetBlob(FieldDesc);
        Piece = Blob.FirstPiece();
        System.Text.StringBuilder TempStr = new System.Text.StringBuilder();
        while ((IntPtr)Piece != IntPtr.Zero) {
          BinData = new byte[Piece.Used];
          PieceData = (IntPtr)((long)(IntPtr)Piece + sizeof(TPieceHeader));
          System.Runtime.InteropServices.Marshal.Copy(PieceData, BinData, 0, Piece.Used);
          // BinToHex emits two characters per byte; sizeof(char) is 2, so the buffer holds exactly
          // that.
          HexData = new byte[BinData.Length * sizeof(char)];
          Classes.BinToHex(BinData, 0, ref HexData, 0, BinData.Length);
          // The hex digits are ASCII, so decoding with the default encoding yields them unchanged.
          TempStr.Append(System.Text.Encoding.Default.GetString(HexData));
          Piece = Piece.Next;
        }
        Result = TempStr.ToString();
        break;
      case 21 :
      case 22 :
      case 23 :
        // A null Value gives an empty buffer and so an empty string.
        BinData = (byte[])Field.Value;
        HexData = new byte[(BinData == null ? 0 : BinData.Length) * sizeof(char)];
        Classes.BinToHex(BinData, 0, ref HexData, 0, BinData == null ? 0 : BinData.Length);
        Result = System.Text.Encoding.Default.GetString(HexData);
        break;
      case 28 :
        Result = Elrevia.Vcl.Units.FMTBcd.BcdToStr(Field.AsBCD);
        break;
      default:
        // Wide string fields pass their Value through unchanged; other types use AsString.
        if (Field is TWideStringField)
          Result = (string)Field.Value;
        else
          Result = Field.AsString;
        break;
    }
    return Result;
  }

  /// <summary>
  /// Stores the owner first, then runs the virtual CreateDataSetUpdater, which descendants may
  /// override.
  /// </summary>
  public TDataSetService(TMemDataSet AOwner) {
    FDataset = AOwner;
    CreateDataSetUpdater();
  }
  
  /// <summary>
  /// Repeated calls do nothing after the first.
  /// </summary>
  public virtual void Dispose() {
    if (!Disposed_) {
      FreeDataSetUpdater();
      Disposed_ = true;
    }
  }

  /// <summary>
  /// The base version asserts in debug builds and returns false; descendants that support
  /// properties override it.
  /// </summary>
  public virtual bool SetProp(int Prop, object Value) {
    bool Result = false;
    System.Diagnostics.Debug.Assert(false);
    return Result;
  }
  
  /// <summary>
  /// Same as SetProp: the base asserts in debug builds and returns false.
  /// </summary>
  public virtual bool GetProp(int Prop, ref object Value) {
    bool Result = false;
    System.Diagnostics.Debug.Assert(false);
    return Result;
  }

  /// <summary>
  /// Writes the whole dataset to Destination as UTF-8 XML: a rowset schema followed by one z:row
  /// element per record.
  /// </summary>
  public void SaveToXML(TStream Destination) {
	  int i;
	  string Value = "";
	  bool OldActive;
	  IntPtr B;
    XmlTextWriter XMLWriter;
    StreamWriter TmpStream = null;
    FieldAliasHolder FA = new FieldAliasHolder();
    // Saved so the finally block can put the dataset back as it was.
    OldActive = FDataset.Active;
    B = IntPtr.Zero;
    FA.FieldAliases = null;
    XMLWriter = null;
    try {
      // Stops linked controls from redrawing during the scan; the finally block always re-enables
      // them.
      FDataset.DisableControls();
		  FDataset.Active = true;
		  // The current record's bookmark is copied into an unmanaged buffer of BookmarkSize bytes
		  // so the position can be restored after First/Next move the cursor.
		  if (FDataset.BookmarkAvailable()) {
			  B = System.Runtime.InteropServices.Marshal.AllocHGlobal(FDataset.BookmarkSize);
				FDataset.GetBookmarkData(FDataset.ActiveBuffer(), ref B);
			}
			else
      	B = IntPtr.Zero;
      FA.FieldAliases = new TStringList();
      // Output goes through a UTF-8 writer over the stream adapter, with single-quoted attributes
      // and two-space indentation.
      TmpStream = new StreamWriter(new TStreamWriteAdapter(Destination), System.Text.Encoding.UTF8);
      XMLWriter = new XmlTextWriter(TmpStream);
      XMLWriter.QuoteChar = '\'';
      XMLWriter.Formatting = CRTypes.fmtIndented;
      XMLWriter.Indentation = 2;
      XMLWriter.IndentChar = ' ';
			XMLWriter.WriteStartElement("xml");
			XMLWriter.WriteAttributeString("xmlns:s", "uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882");
			XMLWriter.WriteAttributeString("xmlns:dt", "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882");
			XMLWriter.WriteAttributeString("xmlns:rs", "urn:schemas-microsoft-com:rowset");
			XMLWriter.WriteAttributeString("xmlns:z", "#RowsetSchema");
			XMLWriter.WriteStartElement("s:Schema");
			XMLWriter.WriteAttributeString("id", "RowsetSchema");
			XMLWriter.WriteStartElement("s:ElementType");
			XMLWriter.WriteAttributeString("name", "row");
			XMLWriter.WriteAttributeString("content", "eltOnly");
			XMLWriter.WriteAttributeString("rs:updatable", "true");
			// Calculated and lookup fields are skipped, as are fields with no descriptor, since
			// they have no stored column.
			for (i = 0; i < FDataset.Fields.Count; ++i)
        if (!((FDataset.Fields[i].FieldKind == TFieldKind.fkCalculated) || (FDataset.Fields[i].FieldKind == TFieldKind.fkLookup))) {
          TFieldDesc FieldDesc = FDataset.GetFieldDesc(FDataset.Fields[i]);
          if (FieldDesc != null) {
            TField Field = FDataset.Fields[i];
            string FieldName = FieldDesc.Name;
            string FieldAlias;
            // The alias number is the list count plus one, taken before the add: the first
            // non-plain name becomes c1, the second c2. FindOrAddAlias maps list index i back to
            // c(i+1).
            if (!IsPlainFieldName(FieldName)) {
              FieldAlias = "c" + SysUtils.IntToStr(FA.FieldAliases.Count + 1);
              FA.FieldAliases.Add(FieldName);
            }
            else
              FieldAlias = "";
			      XMLWriter.WriteStartElement("s:AttributeType");
            WriteFieldXMLAttributeType(Field, FieldDesc, FieldAlias, XMLWriter);
			      XMLWriter.WriteStartElement("s:datatype");
			      WriteFieldXMLDataType(Field, FieldDesc, FieldAlias, XMLWriter);
			      XMLWriter.WriteEndElement();
			      // Closes s:AttributeType with an explicit end tag.
			      XMLWriter.WriteFullEndElement();
          }
        }
			// Adds the rs:rowbase extension, then closes s:ElementType and s:Schema.
			XMLWriter.WriteStartElement("s:extends");
      XMLWriter.WriteAttributeString("type", "rs:rowbase");
		  XMLWriter.WriteEndElement();
		  XMLWriter.WriteFullEndElement();
		  XMLWriter.WriteFullEndElement();
		  XMLWriter.WriteStartElement("rs:data");
		  // Scans from the first record. A null field produces no attribute at all, which marks it
		  // as null in the row.
		  FDataset.First();
		  while (!FDataset.Eof) {
		    XMLWriter.WriteStartElement("z:row");
			  for (i = 0; i < FDataset.Fields.Count; ++i) {
          if (!((FDataset.Fields[i].FieldKind == TFieldKind.fkCalculated) || (FDataset.Fields[i].FieldKind == TFieldKind.fkLookup))) {
            if (!FDataset.Fields[i].IsNull) {
            	Value = GetFieldXMLValue(FDataset.Fields[i], FDataset.GetFieldDesc(FDataset.Fields[i]));
            	// Names that are not plain identifiers are replaced by the alias given to them in
            	// the schema pass.
            	string FieldName = FDataset.Fields[i].FieldName;
            	if (!IsPlainFieldName(FieldName))
				        FieldName = FindOrAddAlias(ref FA, FieldName);
			        XMLWriter.WriteAttributeString(FieldName, Value);
			      }
          }
        }
		    XMLWriter.WriteEndElement();
		    FDataset.Next();
		  }
      XMLWriter.WriteFullEndElement();
		  XMLWriter.WriteFullEndElement();
      // Closing flushes the writer into Destination before the finally block frees it.
      XMLWriter.Close();
	  } finally {
	    // The bookmark is applied only if the dataset was open before; a dataset that was closed
	    // again has no position to restore.
	    FDataset.Active = OldActive;
	    if (OldActive && (B != IntPtr.Zero))
        FDataset.GotoBookmark(B);
	    // The unmanaged bookmark buffer is released in every case.
	    if (B != IntPtr.Zero)
        System.Runtime.InteropServices.Marshal.FreeHGlobal(B);
      Elrevia.Delphi.TObjectHelper.Free(FA.FieldAliases);
      Elrevia.Delphi.TObjectHelper.Free(XMLWriter);
      Elrevia.Delphi.TObjectHelper.Free(TmpStream);
      FDataset.EnableControls();
    }
  }

  public void Free() {
    Elrevia.Delphi.TObjectHelper.Free(this);
  }

  /// <summary>
  /// This method and the class-level helpers below delegate to TObjectHelper for each of their
  /// results.
  /// </summary>
  public Elrevia.Delphi.ClassReference ClassType() { return Elrevia.Delphi.TObjectHelper.ClassType(this); }

  public static string ClassName(DataSetServiceFactory Self) { return Elrevia.Delphi.TObjectHelper.ClassName(Self); }

  public static bool ClassNameIs(DataSetServiceFactory Self, string Name) { return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name); }

  public static Elrevia.Delphi.ClassReference ClassParent(DataSetServiceFactory Self) { return Elrevia.Delphi.TObjectHelper.ClassParent(Self); }

  public static Type ClassInfo(DataSetServiceFactory Self) { return Elrevia.Delphi.TObjectHelper.ClassInfo(Self); }

  public static bool InheritsFrom(DataSetServiceFactory Self, Elrevia.Delphi.ClassReference AClass) { 
    return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  public static System.Reflection.MemberInfo MethodAddress(DataSetServiceFactory Self, string AName) { 
    return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName); 
  }

  public static string MethodName(DataSetServiceFactory Self, System.Reflection.MemberInfo ACode) { 
    return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode); 
  }

  public object FieldAddress(string AName) { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); }

  public void Dispatch(ref object Message) { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); }

#region Non-visual part

  /// <summary>
  /// Checks the name with a 1-based index. Letters and '_' are allowed anywhere and digits anywhere
  /// but the first place; any other character fails. "a1" passes, "1a" and "Order Id" fail, and
  /// null or empty passes.
  /// </summary>
  static bool IsPlainFieldName(string FldName) { 
    int ctrl = 1; char Ch;
    int Len = (FldName == null ? 0 : FldName.Length);
    for (;; ++ctrl) {
      if (ctrl > Len) break;
      Ch = FldName[ctrl - 1];
      if ((Ch == '_') || (Ch >= 'A' && Ch <= 'Z') || (Ch >= 'a' && Ch <= 'z') || (Ch >= '0' && Ch <= '9' && ctrl > 1)) continue;
      return false; 
    }
    return true;
  }

  /// <summary>
  /// Searches the alias list with the case-sensitive CompareStr and returns c(i+1) for a match at
  /// index i, or "" when absent; the list is not changed here.
  /// </summary>
  static string FindOrAddAlias(ref FieldAliasHolder Aliases, string FldName) {
    for (int i = 0; i < Aliases.FieldAliases.Count; i++) {
      string TmpName = Aliases.FieldAliases.get_Strings(i);
      if (SysUtils.CompareStr(TmpName, FldName) == 0) return "c" + SysUtils.IntToStr(i + 1);
    }
    return "";
  }

  /// <summary>
  /// Builds yyyy-mm-ddThh:mm:ss. Format pads with spaces, and every space is then turned into '0':
  /// month 3 gives " 3", which becomes "03". Milliseconds are dropped.
  /// </summary>
  static string FormatDateTimeValue(Elrevia.Delphi.TDateTime Value) {
    ushort Year, Month, Day, Hour, Minute, Second, MSec;
    DateUtils.DecodeDateTime(Value, out Year, out Month, out Day, out Hour, out Minute, out Second, out MSec);
    string Result = SysUtils.StringReplace(SysUtils.Format("%4d%s%2d%s%2d", new object[] { Year, '-', Month, '-', Day }), " ", "0", TReplaceFlags.rfReplaceAll);
    Result += "T";
    Result = SysUtils.StringReplace(Result + SysUtils.Format("%2d%s%2d%s%2d", new object[] { Hour, ':', Minute, ':', Second }), " ", "0", TReplaceFlags.rfReplaceAll);
    return Result;
  }

  /// <summary>
  /// Same zero-padding as FormatDateTimeValue, for hh:mm:ss only; milliseconds are dropped.
  /// </summary>
  static string FormatTimeValue(Elrevia.Delphi.TDateTime Value) {
    ushort Hour = 0, Minute = 0, Second = 0, MSec = 0;
    SysUtils.DecodeTime(Value, ref Hour, ref Minute, ref Second, ref MSec);
    return SysUtils.StringReplace(SysUtils.Format("%2d%s%2d%s%2d", new object[] { Hour, ':', Minute, ':', Second }), " ", "0", TReplaceFlags.rfReplaceAll);
  }

#endregion

  /// <summary>
  /// Forces MemDS's static initialization to run before this class is used.
  /// </summary>
  static TDataSetService() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle); }
  /// <summary>
  /// Class reference for TDataSetService; CreateInstance builds a service for a given dataset.
  /// </summary>
  [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
  public class DataSetServiceFactory : Elrevia.Delphi.ClassReference
  {
    /// <summary>
    /// Single shared factory, created by the static constructor.
    /// </summary>
    public static DataSetServiceFactory Instance;
    public DataSetServiceFactory()
    {
      // Ties this reference to the TDataSetService type.
      FInstanceTypeHandle = typeof(TDataSetService).TypeHandle;
    }
    static DataSetServiceFactory()
    {
      Instance = new DataSetServiceFactory();
      // Makes sure TDataSetService's static constructor, and so MemDS's, has run once the factory
      // exists.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataSetService).TypeHandle);
    }
    /// <summary>
    /// Virtual so a factory subclass can return a descendant service.
    /// </summary>
    public virtual object CreateInstance(Devart.Dac.TMemDataSet AOwner) { return new TDataSetService(AOwner); }
  }
}


}
