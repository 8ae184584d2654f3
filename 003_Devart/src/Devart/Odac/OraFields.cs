/*
 * Defines Ora-specific dataset fields for numbers and XML, plus an update-SQL component that
 * supplies Ora dataset and SQL factories to its base class. The number and XML fields do not hold
 * plain values in the record: GetData writes a GC handle into a pointer-sized unmanaged slot, and
 * MemUtils.GetGCHandleTarget turns it back into the managed value object. Every typed getter and
 * setter goes through AsNumber or AsXML. Setters change that object in place and then call SetData
 * with the same slot. Each nested factory keeps a static singleton, and its static constructor
 * forces the field's static constructor, which in turn runs Devart.Odac.Units.Ora's.
 */
namespace Devart.Odac
{
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Elrevia.Delphi;


// OraNumber field
// ---------------

[TUnitNameAttribute("Devart.Odac.Ora")]
public class TOraNumberField : TNumericField
{

  // Abstract methods' implementation

  internal OraDataObject GetAsNumber()
  {
    OraDataObject Result;
    System.IntPtr Buffer;
    Result = null;
    // Only a handle fits in the slot, so one IntPtr.Size block is enough; it is freed in finally,
    // and only the resolved object reference leaves the method.
    Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.IntPtr.Size);
    try
    {
      // Zeroing first means that if GetData writes nothing, the slot still reads as IntPtr.Zero
      // rather than leftover memory; the as-cast then yields null for any target that is not an
      // OraDataObject.
      System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, System.IntPtr.Zero);
      this.GetData(Buffer, true);
      Result = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer)) as OraDataObject;
    }
    finally
    {
      System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
    }

    return Result;
  }

  [return: Variant()]
  protected internal override object GetAsVariant()
  {
    object Result;
    // IsNull runs GetIsNull, which reads AsNumber again, so this path does the buffer round-trip
    // twice; the variant is the object's string form, not a double, so the value is not narrowed
    // to a floating type.
    if (this.IsNull)
      Result = Elrevia.Vcl.Units.Variants.Null();
    else
      Result = this.AsNumber.AsString;

    return Result;
  }

  protected internal override void SetVarValue([In] [Variant()] object Value)
  {
    switch (Elrevia.Vcl.Units.Variants.VarType(Value))
    {
      case 2:
      case 3:
      case 17:
      case 18:
        this.AsInteger = Convert.ToInt32(Value);
        break;
      case 4:
      case 5:
        this.AsFloat = Convert.ToDouble(Value);
        break;
      case 20:
        this.AsLargeInt = Convert.ToInt64(Value);
        break;
      default:
        // Any other string variant is parsed by the number object through AsString, and every
        // other variant type raises EConvertError with the resource text for SCannotConvertType.
        if (Elrevia.Vcl.Units.Variants.VarIsStr(Value))
          this.AsString = Convert.ToString(Value);
        else
          throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
        break;
    }
  }

  protected internal override string GetAsString()
  {
    string Result;
    // AsNumber is read twice here, each a fresh GetData lookup; a missing value object gives an
    // empty string rather than null.
    if (AsNumber != null)
      Result = this.AsNumber.AsString;
    else
      Result = "";
    return Result;
  }

  protected internal override void SetAsString([In] string Value)
  {
    OraDataObject AsNum;
    IntPtr Buffer;
    Buffer = Marshal.AllocHGlobal(IntPtr.Size);
    try
    {
      // Null or empty input clears the field instead of being parsed; the early return still
      // passes through finally, so the slot is freed.
      if (String.IsNullOrEmpty(Value))
      {
        Clear();
        return;
      }
      // The value is changed on the object that AsNumber returns, and SetData is then given the
      // same slot so the field's write path runs after the change; if AsNumber is null, nothing is
      // written.
      GetData(Buffer, true);
      AsNum = AsNumber;
      if (AsNum != null)
      {
        AsNum.AsString = Value;
        SetData(Buffer, true);
      }
    }
    finally
    {
      Marshal.FreeHGlobal(Buffer);
    }
  }

  protected internal override int GetAsInteger()
  {
    int Result;
    // A missing value object reads as 0, the same default GetAsLargeInt and GetAsFloat use.
    if (AsNumber != null)
      Result = AsNumber.AsInteger;
    else
      Result = 0;
    return Result;
  }

  protected internal override void SetAsInteger(int Value)
  {
    OraDataObject AsNum;
    IntPtr Buffer;
    Buffer = Marshal.AllocHGlobal(IntPtr.Size);
    try
    {
      GetData(Buffer, true);
      AsNum = AsNumber;
      if (AsNum != null)
      {
        AsNum.AsInteger = Value;
        SetData(Buffer, true);
      }
    }
    finally
    {
      Marshal.FreeHGlobal(Buffer);
    }
  }

  /// <summary>
  /// Not an override, so it is reached only through the AsLargeInt property declared below, and
  /// from SetVarValue for the 64-bit variant code.
  /// </summary>
  protected internal long GetAsLargeInt()
  {
    long Result;
    if (AsNumber != null)
      Result = AsNumber.AsLargeInt;
    else
      Result = 0L;
    return Result;
  }

  protected internal void SetAsLargeInt(long Value)
  {
    OraDataObject AsNum;
    IntPtr Buffer;
    Buffer = Marshal.AllocHGlobal(IntPtr.Size);
    try
    {
      GetData(Buffer, true);
      AsNum = AsNumber;
      if (AsNum != null)
      {
        AsNum.AsLargeInt = Value;
        SetData(Buffer, true);
      }
    }
    finally
    {
      Marshal.FreeHGlobal(Buffer);
    }
  }

  protected internal override double GetAsFloat()
  {
    double Result;
    if (AsNumber != null)
      Result = AsNumber.AsFloat;
    else
      Result = 0;
    return Result;
  }

  protected internal override void SetAsFloat(double Value)
  {
    OraDataObject AsNum;
    IntPtr Buffer;
    Buffer = Marshal.AllocHGlobal(IntPtr.Size);
    try
    {
      GetData(Buffer, true);
      AsNum = AsNumber;
      if (AsNum != null)
      {
        AsNum.AsFloat = Value;
        SetData(Buffer, true);
      }
    }
    finally
    {
      Marshal.FreeHGlobal(Buffer);
    }
  }

  // File support
  protected internal override void DefineProperties(TFiler Filer)
  {
    base.DefineProperties(Filer);
    // DataType is streamed as an extra property so the field's data type is restored when a stored
    // form is read back, rather than staying at the constructor's default.
    Filer.DefineProperty("DataType", new TReaderProc(ReadDataType), new TWriterProc(WriteDataType), true);
  }

  protected internal void ReadDataType(TReader Reader)
  {
    // The stored integer is narrowed to a byte before the TFieldType cast, matching WriteDataType,
    // which writes the type as a byte.
    SetDataType((TFieldType) (byte) Reader.ReadInteger());
  }

  protected internal void WriteDataType(TWriter Writer)
  {
    Writer.WriteInteger((byte) DataType);
  }

  protected internal override bool GetIsNull()
  {
    bool Result;
    // A field with no value object counts as null, so GetAsVariant and GetAsString treat it as
    // empty.
    if (AsNumber != null)
      Result = AsNumber.IsNull;
    else
      Result = true;
    return Result;
  }

  public TOraNumberField(System.ComponentModel.Component Owner)
    :
      base(Owner)
  {
    // The constructor fixes the data type and a display width of 38 characters; ReadDataType can
    // later replace the type.
    SetDataType((TFieldType) 107);
    DisplayWidth = 38;
  }

  public override bool IsValidChar(char InputChar)
  {
    // Accepts digits, both signs, either case of the exponent letter, and the current decimal and
    // thousand separators, which are compared as strings; for example '7' and 'E' pass, while 'x'
    // fails.
    return (InputChar >= '0' && InputChar <= '9') || InputChar == '-' ||
      InputChar == '+' || InputChar == 'e' || InputChar == 'E' ||
      InputChar.ToString() == Elrevia.Vcl.Units.SysUtils.DecimalSeparator ||
      InputChar.ToString() == Elrevia.Vcl.Units.SysUtils.ThousandSeparator;
  }

  /// <summary>
  /// Value of the field as <see cref="OraDataObject"/>.
  /// </summary>
  /// <value>Value of the field as <see cref="OraDataObject"/>.</value>
  [System.ComponentModel.Browsable(false)]
  public OraDataObject AsNumber { get { return GetAsNumber(); } }

  /// <summary>
  /// Value of the field as <see cref="System.Int64"/>.
  /// </summary>
  /// <value>Value of the field as <see cref="System.Int64"/>.</value>
  [System.ComponentModel.Browsable(false)]
  public long AsLargeInt { get { return GetAsLargeInt(); } set { SetAsLargeInt(value); } }
	/// <summary>
	/// The factory creates TOraNumberField instances and records TNumericField's factory as its
	/// class parent.
	/// </summary>
	[System.CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class NumberFieldFactory: TNumericField.NumericFieldClass
	{
		public static NumberFieldFactory Instance;
		public NumberFieldFactory() { FInstanceTypeHandle = (typeof(TOraNumberField)).TypeHandle; FClassParent = TNumericField.NumericFieldClass.Instance; }
		/// <summary>
		/// Building the singleton here and forcing TOraNumberField's static constructor makes the
		/// Ora unit's setup run before any field is created through Instance.
		/// </summary>
		static NumberFieldFactory() { Instance = new NumberFieldFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TOraNumberField)).TypeHandle); }
		public override object NewInstance(System.ComponentModel.Component Owner) { return new TOraNumberField(Owner); }
	}
	static TOraNumberField() 
	{ 
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Devart.Odac.Units.Ora)).TypeHandle); 
	}
}

// OraXML Field
// ------------

[TUnitNameAttribute("Devart.Odac.Ora")]
public class TOraXMLField : TField
{
#region Abstract methods' implementation

  protected internal override string GetAsString()
  {
    string Result = null;
    // Unlike the number field, a missing value object returns null here, not an empty string.
    if (AsXML != null)
      Result = this.AsXML.AsString;

    return Result;
  }

  protected internal override void SetAsString([In] string Value)
  {
    OraLobValue XML;
    IntPtr Buffer;
    Buffer = Marshal.AllocHGlobal(IntPtr.Size);
    try
    {
      // Same in-place pattern as the number setters, but with no empty-string shortcut: an empty
      // string is assigned to the XML value as it is.
      GetData(Buffer, true);
      XML = AsXML;
      if (XML != null)
      {
        XML.AsString = Value;
        SetData(Buffer, true);
      }
    }
    finally
    {
      Marshal.FreeHGlobal(Buffer);
    }
  }

  [return: Variant()]
  protected internal override object GetAsVariant()
  {
    object Result;
    // The variant is the XML value's string form, or a Null variant when GetIsNull reports no
    // value.
    if (IsNull)
      Result = Elrevia.Vcl.Units.Variants.Null();
    else
      Result = this.AsXML.AsString;
    return Result;
  }

  protected internal override void SetVarValue([In] [Variant()] object Value)
  {
    // Only string variants are accepted; any other type raises EConvertError.
    if (Elrevia.Vcl.Units.Variants.VarIsStr(Value))
      AsString = Convert.ToString(Value);
    else
      throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
  }
#endregion

  protected internal OraLobValue GetAsXML()
  {
    OraLobValue Result;
    System.IntPtr Buffer;
    Result = null;
    Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.IntPtr.Size);
    try
    {
      // Zeroed for the same reason as in GetAsNumber: an unwritten slot resolves to null instead
      // of a stray handle.
      System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, System.IntPtr.Zero);
      this.GetData(Buffer, true);
      Result = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer)) as OraLobValue;
    }
    finally
    {
      System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
    }

    return Result;
  }

  protected internal override void GetText(ref string Text, bool DisplayText)
  {
    // The display and edit text comes from TField's own GetAsString, not from the XML override
    // above.
    Text = base.GetAsString();
  }

  protected internal override void SetText([In] string Value)
  {
    // Text can never be assigned; changes must go through AsString or SetVarValue.
    throw AccessError("Text");
  }

  // File support
  protected internal override void DefineProperties(TFiler Filer)
  {
    base.DefineProperties(Filer);
    Filer.DefineProperty("DataType", new TReaderProc(ReadDataType), new TWriterProc(WriteDataType), true);
  }

  protected internal void ReadDataType(TReader Reader)
  {
    SetDataType((TFieldType) (byte) Reader.ReadInteger());
  }

  protected internal void WriteDataType(TWriter Writer)
  {
    Writer.WriteInteger((byte) DataType);
  }

  protected internal override bool GetIsNull()
  {
    bool Result;
    // A missing value object counts as null, as it does in the number field.
    if (AsXML != null)
      Result = AsXML.IsNull;
    else
      Result = true;
    return Result;
  }

  protected internal override string GetClassDesc()
  {
    // With a value present the description is uppercased, so "(OraXML)" becomes "(ORAXML)"; a null
    // field keeps the mixed-case text.
    string Result = "(OraXML)";
    if (!IsNull)
      Result = Elrevia.Vcl.Units.SysUtils.UpperCase(Result);
    return Result;
  }

  public TOraXMLField(System.ComponentModel.Component Owner)
    :
      base(Owner)
  {
    // The data type set here can later be replaced by ReadDataType or SetFieldType.
    SetDataType((TFieldType) 108);
  }

  // Set all fields containing data to NULL
  public override void Clear()
  {
    // Sets the null flag on the XML object directly, without a SetData call.
    AsXML.IsNull = true;
  }

  public override void SetFieldType(TFieldType Value)
  {
    // Passes the type straight to SetDataType, so the field itself decides which TFieldType it
    // carries.
    SetDataType(Value);
  }

  /// <summary>
  /// Value of the field as <see cref="OraLobValue"/>.
  /// </summary>
  /// <value>Value of the field as <see cref="OraLobValue"/>.</value>
  [System.ComponentModel.Browsable(false)]
  public OraLobValue AsXML { get { return GetAsXML(); } }
	/// <summary>
	/// The factory reports IsBlob as true, so code that asks the factory treats this field class as
	/// a blob field.
	/// </summary>
	[System.CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class XmlFieldFactory: TField.FieldClass
	{
		public static XmlFieldFactory Instance;
		public XmlFieldFactory() { FInstanceTypeHandle = (typeof(TOraXMLField)).TypeHandle; FClassParent = TField.FieldClass.Instance; }
		/// <summary>
		/// Creating the singleton also forces TOraXMLField's static constructor, and with it the
		/// Ora unit's setup.
		/// </summary>
		static XmlFieldFactory() { Instance = new XmlFieldFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TOraXMLField)).TypeHandle); }
		public override object NewInstance(System.ComponentModel.Component Owner) { return new TOraXMLField(Owner); }
		public override bool IsBlob() { bool Result = true; return Result; }
	}
	static TOraXMLField() 
	{ 
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Devart.Odac.Units.Ora)).TypeHandle); 
	}
}

// TOraUpdateSQL
// -------------

[TUnitNameAttribute("Devart.Odac.Ora")]
public class TOraUpdateSQL : TCustomDAUpdateSQL
{
	protected internal override Devart.Dac.TCustomDADataSet.CustomDataSetFactory DataSetClass()
	{
		// The base update-SQL class receives the Ora dataset factory from this method and the Ora
		// SQL factory from SQLClass, so its datasets and statements are built with the Ora types.
		Devart.Dac.TCustomDADataSet.CustomDataSetFactory Result = TOraDataSet.TOraDataSetFactory.Factory;
		return Result;
	}

	protected internal override Devart.Dac.TCustomDASQL.DASQLClass SQLClass()
	{
		Devart.Dac.TCustomDASQL.DASQLClass Result = global::Devart.Odac.TOraSQL.OraSqlFactory.Instance;
		return Result;
	}

	static TOraUpdateSQL() 
	{ 
		// Forces the Ora unit's static setup before any TOraUpdateSQL is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Devart.Odac.Units.Ora)).TypeHandle); 
	}
	public TOraUpdateSQL(System.ComponentModel.Component Owner)
      :
      base(Owner)
  {
  }
	[System.CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class UpdateSqlFactory : Devart.Dac.TCustomDAUpdateSQL.UpdateSQLFactory
	{
		public static UpdateSqlFactory Instance;
		public UpdateSqlFactory() { FInstanceTypeHandle = (typeof(TOraUpdateSQL)).TypeHandle; FClassParent = Devart.Dac.TCustomDAUpdateSQL.UpdateSQLFactory.Prototype; }
		/// <summary>
		/// The singleton is created here, and TOraUpdateSQL's static constructor is forced, so the
		/// Ora unit setup runs before CreateInstance is called.
		/// </summary>
		static UpdateSqlFactory() { Instance = new UpdateSqlFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TOraUpdateSQL)).TypeHandle); }
		public override object CreateInstance(System.ComponentModel.Component Owner) { return new TOraUpdateSQL(Owner); }
	}
}

}
