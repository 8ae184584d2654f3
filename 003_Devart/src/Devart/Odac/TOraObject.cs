/*
 * Wraps one OCI object instance and its null-indicator structure, and offers typed reads and
 * writes of attributes named by paths such as "ADDR.STREET" or "LINES[2].CODE". The instance and
 * indicator pointers live in two unmanaged cells, so OCI calls can write them by address. Most
 * scalar accessors look the attribute up through ObjectType, then call GetAttribute to walk the
 * path to the raw value and indicator, allocating and clearing nulls along the way when writing.
 * Complex attributes (objects, collections, LOBs, timestamps, intervals) are wrapped once by
 * GetChildObject, cached in FObjects by attribute number or element index, and freed with the
 * parent. The object needs a type and a service context before AllocObject runs; CheckAlloc
 * allocates lazily while AutoCreate is on.
 */
namespace Devart.Odac {
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

/// <summary>
/// Extends TDBObject with OCI storage: it owns or borrows an instance/indicator pair, converts
/// attribute values between OCI formats and .NET values, and supplies the flat buffers that
/// GetAttributeValue and SetAttributeValue exchange.
/// </summary>
public class TOraObject :TDBObject {
  // attribute data types
  private const int dtString=1;
  private const int dtInteger=4;
  private const int dtFloat=5;
  private const int dtDateTime=8;
  private const int dtLargeint=11;
  /// <summary>
  /// dtObject through dtTable (15 to 18) form one contiguous range. GetChildObject, WriteLobs,
  /// ReadLobs, ResetInstance and GetAttribute test it with &gt;= and &lt;=, and they treat
  /// dtArray..dtTable as the collection kinds.
  /// </summary>
  private const int dtObject=15;
  private const int dtReference=16;
  private const int dtArray=17;
  private const int dtTable=18;
  private const int dtWideString=25;
  private const int dtBlob=102;
  private const int dtMemo=103;
  private const int dtBFile=104;
  private const int dtCFile=105;
  private const int dtTimeStamp=109;
  private const int dtTimeStampTZ=110;
  private const int dtTimeStampLTZ=111;
  private const int dtIntervalYM=112;
  private const int dtIntervalDS=113;
  private const int dtWideMemo=123;
  // attribute sub data types
  private const int dtBFloat=118;
  /// <summary>
  /// These two codes are compared against Attr.SubDataType, not DataType. They choose raw binary
  /// single or double storage inside a numeric attribute instead of an OCINumber.
  /// </summary>
  private const int dtBDouble=119;
  // OCI constants
  private const int OCI_HTYPE_SVCCTX=3;
  private const int OCI_ATTR_ENV=5;
  private const int OCI_TRUE=1;
  private const int OCI_IND_NOTNULL=0;
  private const int OCI_NUMBER_SIGNED=2;
  private const int OCI_DURATION_DEFAULT=8;
  private const int OCI_DURATION_SESSION=10;
  private const int OCI_OBJECTFREE_FORCE=1;
  private const int OCI_TYPECODE_OPAQUE=58;
  private const int OCI_TYPECODE_REF=110;
  private const int OCI_TYPECODE_NAMEDCOLLECTION=122;
  /// <summary>
  /// Passed to DelphiSystem.Assert together with a number, so an assertion failure reports where it
  /// was raised.
  /// </summary>
  private const string SourceFile="D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas";

  internal TOraType FObjectType;   // TOraType - object structure (type description)
  internal IntPtr FSvcCtx;          // Oracle connection handle
  internal IntPtr FOCIEnv;          // OCI environment handle, same as it in connection
  internal Boolean FUnicodeEnv;     // environment uses Unicode
  internal Boolean FNativeInstance; // instance was allocated by this object and is freed by it
  /// <summary>
  /// Slot k holds the wrapper for attribute number k+1 or for collection element k, as
  /// GetChildObject files them; slots can be null padding.
  /// </summary>
  internal TList FObjects;          // child objects list
  internal Boolean FAutoCreate;     // force object creation on access, default = true
  internal TOraObject FOwner;       // Object`s owner if the current object is child
  internal IntPtr FOCIError;        // Error handle
  /// <summary>
  /// Allocated in the constructor as one pointer-sized unmanaged cell; the FInstance property reads
  /// and writes through it, which lets OCI or an owner object write the instance pointer directly.
  /// </summary>
  protected internal IntPtr FInstancePtr;    // memory holding the instance pointer
  /// <summary>
  /// Same scheme as FInstancePtr. OCIObjectGetInd writes the indicator struct address into this
  /// cell in AllocObject and GetAttribute.
  /// </summary>
  protected internal IntPtr FIndicatorPtr;   // memory holding the indicator pointer
  protected internal Boolean FCached;        // object is cached and its memory cant be freed

  /// <summary>
  /// Null or empty input yields null rather than an empty array, so an empty string is stored as
  /// null Data; other text is encoded with the system default code page.
  /// </summary>
  private static byte[] AnsiBytes(string Value) {
    if (String.IsNullOrEmpty(Value)) return null;
    return Encoding.Default.GetBytes(Value);
  }

  /// <summary>
  /// Inverse of AnsiBytes: null or zero-length data gives "", so a null AnsiString and an empty one
  /// read back the same.
  /// </summary>
  private static string AnsiText(byte[] Value) {
    if (Value==null || Value.Length==0) return "";
    return Encoding.Default.GetString(Value);
  }

  /// <summary>
  /// The error handle is filled lazily from the shared handle. The rest runs only when the context
  /// actually changes: the Unicode flag is reset, and for a non-zero context OCI is asked for its
  /// environment handle, staged through a writable cell that the finally copies back into FOCIEnv
  /// even if Check throws. A zero context keeps the old FOCIEnv but clears FUnicodeEnv.
  /// </summary>
  internal void SetOCISvcCtx(IntPtr Value) {
    if (FOCIError==IntPtr.Zero) FOCIError=OraCallUni.hOCIError;
    if (Value!=FSvcCtx) {
      FSvcCtx=Value;
      FUnicodeEnv=false;
      if (FSvcCtx!=IntPtr.Zero) {
        IntPtr EnvPtr=MemUtils.OrdinalToPtr(ref FOCIEnv);
        try {
          Check(OraCallUni.OCIAttrGet1(FSvcCtx,OCI_HTYPE_SVCCTX,EnvPtr,IntPtr.Zero,OCI_ATTR_ENV,FOCIError));
        } finally {
          MemUtils.PtrToOrdinal(EnvPtr,ref FOCIEnv);
        }
        FUnicodeEnv=OraCallUni.IsUnicodeEnv(FOCIEnv,FOCIError);
      }
    }
  }

  /// <summary>
  /// Assigning the same type does nothing. Otherwise the current instance and child wrappers are
  /// freed first, because their layout came from the old type. The service context then follows the
  /// new type, which also refreshes the environment and Unicode flag.
  /// </summary>
  internal void SetObjectType(TOraType Value) {
    if (!Object.Equals(Value,FObjectType)) {
      FreeObject();
      base.SetObjectType(Value);
      FObjectType=Value;
      if (Value!=null) OCISvcCtx=Value.FSvcCtx;
    }
  }

  /// <summary>
  /// The old instance, and child wrappers bound to it, are released before storing the new pointer,
  /// so children never keep pointing into the previous instance.
  /// </summary>
  internal void SetInstance(IntPtr Value) {
    if (Value!=FInstance) {
      FreeObject();
      FInstance=Value;
    }
  }

  /// <summary>
  /// These four accessors dereference the unmanaged cells allocated in the constructor, so
  /// FInstance and FIndicator are only usable until Dispose frees those cells.
  /// </summary>
  internal IntPtr GetFInstance() {
    IntPtr result;
    result=Marshal.ReadIntPtr(FInstancePtr);
    return result;
  }

  internal void SetFInstance(IntPtr Value) {
    Marshal.WriteIntPtr(FInstancePtr,Value);
  }

  internal IntPtr GetFIndicator() {
    IntPtr result;
    result=Marshal.ReadIntPtr(FIndicatorPtr);
    return result;
  }

  internal void SetFIndicator(IntPtr Value) {
    Marshal.WriteIntPtr(FIndicatorPtr,Value);
  }

  /// <summary>
  /// Only dtDateTime attributes qualify. GetAttribute runs without allocation and returns the
  /// address inside instance memory, and the struct is marshalled out from there. The indicator is
  /// not consulted, so the stored bytes come back whether or not the attribute is null.
  /// </summary>
  internal OCIDate GetAsOCIDate(string Name) {
    OCIDate result;
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtDateTime:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,false,false);
        result=(OCIDate)Marshal.PtrToStructure(AttrVal,typeof(OCIDate));
        break;
      default: throw new EConvertError("Cannot convert type to OCIDate");
    }
    return result;
  }

  /// <summary>
  /// AutoAlloc and MakeNotNull are both true, so GetAttribute grows collections and clears
  /// indicators along the path; after the write the attribute and its parents read as not null.
  /// </summary>
  internal void SetAsOCIDate(string Name, OCIDate Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtDateTime:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2297);
        Marshal.StructureToPtr(Value,AttrVal,false);
        break;
      default: throw new EConvertError("Cannot convert type to OCIDate");
    }
  }

  /// <summary>
  /// Integer, float and largeint attributes share OCINumber storage here; the fixed 22-byte
  /// OCINumber buffer is copied from instance memory into result.OCINumberPart without looking at
  /// the indicator.
  /// </summary>
  internal OCINumber GetAsOCINumber(string Name) {
    TAttribute Attr;
    OCINumber result = new OCINumber();
    result.__Initialize__();
    Attr=ObjectType.AttributeByName(Name);
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    switch (Attr.DataType) {
      case dtInteger: case dtFloat: case dtLargeint:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,false,false);
        Marshal.Copy(AttrVal,result.OCINumberPart,0,22);
        break;
      default: throw new EConvertError("Cannot convert type to OCINumber");
    }
    return result;
  }

  /// <summary>
  /// Mirror of GetAsOCINumber. The path is allocated and marked not null first, then the 22 bytes
  /// of Value.OCINumberPart overwrite the attribute storage.
  /// </summary>
  internal void SetAsOCINumber(string Name, [In] OCINumber Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtInteger: case dtFloat: case dtLargeint:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2344);
        Marshal.Copy(Value.OCINumberPart,0,AttrVal,22);
        break;
      default: throw new EConvertError("Cannot convert type to OCINumber");
    }
  }

  /// <summary>
  /// A string attribute's slot holds a pointer to an OCIString, so the slot is dereferenced once
  /// and the OCIString handle is returned, not text; GetAsWideString and GetAsAnsiString then ask
  /// OCI for its characters.
  /// </summary>
  internal IntPtr GetAsOCIString(string Name) {
    IntPtr result;
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtString: case dtWideString:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,false,false);
        result=Marshal.ReadIntPtr(AttrVal);
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
    return result;
  }

  /// <summary>
  /// After the path is allocated and marked not null, OCIStringAssign copies the caller's OCIString
  /// into the attribute's string; the caller keeps its own handle.
  /// </summary>
  internal void SetAsOCIString(string Name, IntPtr Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtString: case dtWideString:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        Check(OraCallUni.OCIStringAssign(FOCIEnv,FOCIError,Value,AttrVal));
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
  }

  /// <summary>
  /// A null attribute gives 0. Date and time are encoded separately and combined. For dates before
  /// the TDateTime epoch the date part is negative and the time fraction is subtracted, because a
  /// negative TDateTime keeps its fraction as a positive time of day: the day before the epoch at
  /// 12:00 is date -1 and time 0.5, giving -1.5.
  /// </summary>
  internal TDateTime GetAsDateTime(string Name) {
    TDateTime result;
    if (!this[Name]) {
      OCIDate AttrVal=get_AttrAsOCIDate(Name);
      result=SysUtils.EncodeDate((ushort)AttrVal.OCIDateYYYY,AttrVal.OCIDateMM,AttrVal.OCIDateDD);
      var APart = SysUtils.EncodeTime(AttrVal.OCIDateTime.OCITimeHH,AttrVal.OCIDateTime.OCITimeMI,AttrVal.OCIDateTime.OCITimeSS,0);
      if (result< (TDateTime)0) result=result-APart; else
        result=result+APart;
    } else result=(TDateTime)0;
    return result;
  }

  /// <summary>
  /// Milliseconds are decoded but dropped, since OCIDate keeps whole seconds; 10:15:30.750 is
  /// stored as 10:15:30. The write goes through set_AttrAsOCIDate, which also marks the path not
  /// null.
  /// </summary>
  internal void SetAsDateTime(string Name, TDateTime Value) {
    ushort AYear=0, AMonth=0, ADay=0;
    SysUtils.DecodeDate(Value,ref AYear,ref AMonth,ref ADay);
    ushort AHour=0, AMin=0, ASec=0, AMSec=0;
    SysUtils.DecodeTime(Value,ref AHour,ref AMin,ref ASec,ref AMSec);
    OCIDate AttrVal=default(OCIDate);
    AttrVal.OCIDateYYYY=Convert.ToInt16(AYear);
    AttrVal.OCIDateMM=Convert.ToByte(AMonth);
    AttrVal.OCIDateDD=Convert.ToByte(ADay);
    AttrVal.OCIDateTime.OCITimeHH=Convert.ToByte(AHour);
    AttrVal.OCIDateTime.OCITimeMI=Convert.ToByte(AMin);
    AttrVal.OCIDateTime.OCITimeSS=Convert.ToByte(ASec);
    set_AttrAsOCIDate(Name,AttrVal);
  }

  /// <summary>
  /// A null attribute gives 0. SubDataType chooses the storage format. Binary float is read as 4
  /// raw bytes and widened, and binary double as 8 raw bytes. Anything else is an OCINumber that
  /// OCINumberToReal converts into an 8-byte double.
  /// </summary>
  internal Double GetAsFloat(string Name) {
    Double result = default(Double);
    short Ind=0;
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    byte[] AttrValue=null;
    if (!this[Name]) {
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtInteger: case dtFloat: case dtLargeint:
          GetAttribute(Name,ref AttrVal,ref Ind,ref AttrInd,false,false);
          switch (Attr.SubDataType) {
            case dtBFloat:
              AttrValue=new byte[4]; Marshal.Copy(AttrVal,AttrValue,0,4);
              result=BitConverter.ToSingle(AttrValue,0); break;
            case dtBDouble:
              result=BitConverter.Int64BitsToDouble(Marshal.ReadInt64(AttrVal)); break;
            default:
              Check(OraCallUni.OCINumberToReal(FOCIError,AttrVal,8,ref result)); break;
          }
          break;
        default: throw new EConvertError("Cannot convert type to OCINumber");
       }
    } else result=0;
    return result;
  }

  /// <summary>
  /// Binary float narrows the double first. Values outside single range become infinity and raise
  /// OverflowException, and NaN is rejected too: 1e39 throws, while 1e38 is stored. Binary double
  /// is written bit-exact, and other subtypes are converted to OCINumber by OCI.
  /// </summary>
  internal void SetAsFloat(string Name, Double Value) {
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    byte [] AttrValue;
    float AttrSingleValue;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtInteger: case dtFloat: case dtLargeint:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2487);
        switch (Attr.SubDataType) {
          case dtBFloat:
            AttrSingleValue=(float)Value;
            if (Single.IsInfinity(AttrSingleValue) || Single.IsNaN(AttrSingleValue)) throw new OverflowException();
            AttrValue=BitConverter.GetBytes(AttrSingleValue);
            Marshal.Copy(AttrValue,0,AttrVal,4); break;
          case dtBDouble:
            Marshal.WriteInt64(AttrVal,BitConverter.DoubleToInt64Bits(Value)); break;
          default:
            Check(OraCallUni.OCINumberFromReal(FOCIError,ref Value,8,AttrVal)); break;
        }
        break;
      default: throw new EConvertError("Cannot convert type to OCINumber");
    }
  }

  /// <summary>
  /// Binary float and double values go through Convert.ToInt32, which rounds half to even and
  /// throws OverflowException outside Int32 range: 2.5 gives 2 and 3.5 gives 4. OCINumber values
  /// are converted by OCI with a 4-byte signed target inside the zero-initialised ResInt, and the
  /// cast keeps its low 32 bits.
  /// </summary>
  internal Int32 GetAsInteger(string Name) {
    Int32 result = default(Int32);
    short Ind=0;
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    Int64 ResInt=0;
    byte[] AttrValue=null;
    if (!this[Name]) {
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtInteger: case dtFloat: case dtLargeint:
          GetAttribute(Name,ref AttrVal,ref Ind,ref AttrInd,false,false);
          switch (Attr.SubDataType) {
            case dtBFloat:
              AttrValue=new byte[4]; Marshal.Copy(AttrVal,AttrValue,0,4);
              result=Convert.ToInt32(BitConverter.ToSingle(AttrValue,0)); break;
            case dtBDouble:
              result=Convert.ToInt32(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(AttrVal))); break;
            default:
              Check(OraCallUni.OCINumberToInt(FOCIError,AttrVal,4,OCI_NUMBER_SIGNED,ref ResInt));
              result=(Int32)ResInt; break;
          }
          break;
        default: throw new EConvertError("Cannot convert type to OCINumber");
       }
    } else result=0;
    return result;
  }

  /// <summary>
  /// For binary double the Int32 converts implicitly to double before DoubleToInt64Bits, so 7 is
  /// stored as the bits of 7.0. Binary float stores the nearest single, and large values lose
  /// precision: 16777217 is stored as 16777216.
  /// </summary>
  internal void SetAsInteger(string Name, Int32 Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    float AttrSingleValue;
    Int64 ResInt;
    byte [] AttrValue;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtInteger: case dtFloat: case dtLargeint:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2564);
        switch (Attr.SubDataType) {
          case dtBFloat:
            AttrSingleValue=(float)(double)Value;
            AttrValue=BitConverter.GetBytes(AttrSingleValue);
            Marshal.Copy(AttrValue,0,AttrVal,4); break;
          case dtBDouble:
            Marshal.WriteInt64(AttrVal,BitConverter.DoubleToInt64Bits(Value)); break;
          default:
            ResInt=Value;
            Check(OraCallUni.OCINumberFromInt(FOCIError,ref ResInt,4,OCI_NUMBER_SIGNED,AttrVal)); break;
        }
        break;
      default: throw new EConvertError("Cannot convert type to OCINumber");
    }
  }

  /// <summary>
  /// Same flow as GetAsInteger with 8-byte targets. Convert.ToInt64 rounds float values half to
  /// even, and OCINumberToInt fills all of ResInt.
  /// </summary>
  internal Int64 GetAsLargeInt(string Name) {
    Int64 result = default(Int64);
    short Ind=0;
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    Int64 ResInt=0;
    byte[] AttrValue=null;
    if (!this[Name]) {
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtInteger: case dtFloat: case dtLargeint:
          GetAttribute(Name,ref AttrVal,ref Ind,ref AttrInd,false,false);
          switch (Attr.SubDataType) {
            case dtBFloat:
              AttrValue=new byte[4]; Marshal.Copy(AttrVal,AttrValue,0,4);
              result=Convert.ToInt64(BitConverter.ToSingle(AttrValue,0)); break;
            case dtBDouble:
              result=Convert.ToInt64(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(AttrVal))); break;
            default:
              Check(OraCallUni.OCINumberToInt(FOCIError,AttrVal,8,OCI_NUMBER_SIGNED,ref ResInt));
              result=ResInt; break;
          }
          break;
        default: throw new EConvertError("Cannot convert type to OCINumber");
       }
    } else result=0;
    return result;
  }

  /// <summary>
  /// The Int64 passes through double on its way to single or to the binary double bits, so large
  /// values round: 9007199254740993 written to a binary double attribute reads back as
  /// 9007199254740992. OCINumber storage keeps the exact value.
  /// </summary>
  internal void SetAsLargeInt(string Name, Int64 Value) {
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    float AttrSingleValue;
    byte[] AttrValue;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtInteger: case dtFloat: case dtLargeint:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2642);
        switch (Attr.SubDataType) {
          case dtBFloat:
            AttrSingleValue=(float)(double)Value;
            if (Single.IsInfinity(AttrSingleValue) || Single.IsNaN(AttrSingleValue)) throw new OverflowException();
            AttrValue=BitConverter.GetBytes(AttrSingleValue);
            Marshal.Copy(AttrValue,0,AttrVal,4); break;
          case dtBDouble:
            Marshal.WriteInt64(AttrVal,BitConverter.DoubleToInt64Bits(Value)); break;
          default:
            Check(OraCallUni.OCINumberFromInt(FOCIError,ref Value,8,OCI_NUMBER_SIGNED,AttrVal)); break;
        }
        break;
      default: throw new EConvertError("Cannot convert type to OCINumber");
    }
  }

  /// <summary>
  /// Goes through the wide-string path, so dtString and dtWideString attributes both return a .NET
  /// string and null attributes return "".
  /// </summary>
  internal String GetAsString(string Name) {
    String result = default(String);
    result=get_AttrAsWideString(Name);
    return result;
  }

  /// <summary>
  /// Goes through set_AttrAsWideString, which re-encodes to default-code-page bytes for dtString
  /// attributes.
  /// </summary>
  internal void SetAsString(string Name, [In] String Value) {
    set_AttrAsWideString(Name,Value);
  }

  /// <summary>
  /// The OCIString handle is fetched before the type switch, so non-string attributes raise
  /// EConvertError there. The text is read from OCIStringPtr as Ansi or UTF-16 according to the
  /// attribute type, then re-encoded with the default code page; empty text leaves Data null.
  /// </summary>
  internal AnsiString GetAsAnsiString(string Name) {
    AnsiString result = new AnsiString();
    if (!this[Name]) {
      IntPtr AttrVal=get_AttrAsOCIString(Name);
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtString:
          result.Data=AnsiBytes(Marshal.PtrToStringAnsi(OraCallUni.OCIStringPtr(FOCIEnv,AttrVal)));
          break;
        case dtWideString:
          result.Data=AnsiBytes(Marshal.PtrToStringUni(OraCallUni.OCIStringPtr(FOCIEnv,AttrVal)));
          break;
      }
    } else result.Data=null;
    return result;
  }

  /// <summary>
  /// For dtString the bytes are decoded to text and copied to unmanaged Ansi memory. The OCIString
  /// is resized to the byte count plus one, then assigned exactly the byte count: 5 bytes resize to
  /// 6 and assign 5. The assignment is skipped if the resize fails. Temp is freed before Check so a
  /// failing status still releases it.
  /// </summary>
  internal void SetAsAnsiString(string Name, [In] AnsiString Value) {
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    int ResI=0;
    IntPtr Temp=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtString:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2723);
        Temp=Marshal.StringToHGlobalAnsi(AnsiText(Value.Data));
        ResI=OraCallUni.OCIStringResize(FOCIEnv,FOCIError,Convert.ToUInt32((Value.Data!=null ? Value.Data.Length : 0)+1),AttrVal);
        if (ResI==0) ResI=OraCallUni.OCIStringAssignText(FOCIEnv,FOCIError,Temp,Convert.ToUInt32(Value.Data!=null ? Value.Data.Length : 0),AttrVal);
        MemUtils.FreeString(Temp);
        Check(ResI);
        break;
      case dtWideString:
        set_AttrAsWideString(Name,AnsiText(Value.Data));
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
  }

  /// <summary>
  /// A null attribute returns "". dtString storage is decoded as Ansi and dtWideString as UTF-16
  /// from the buffer OCIStringPtr returns.
  /// </summary>
  internal String GetAsWideString(string Name) {
    String result = default(String);
    if (!this[Name]) {
      IntPtr AttrVal=get_AttrAsOCIString(Name);
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtString:
          result=Marshal.PtrToStringAnsi(OraCallUni.OCIStringPtr(FOCIEnv,AttrVal));
          break;
        case dtWideString:
          result=Marshal.PtrToStringUni(OraCallUni.OCIStringPtr(FOCIEnv,AttrVal));
          break;
      }
    } else result="";
    return result;
  }

  /// <summary>
  /// dtString attributes take the Ansi route through set_AttrAsAnsiString. For wide attributes the
  /// byte length handed to OCIStringAssignText is the character count shifted left by one, so "abc"
  /// passes 6, and a null Value passes 0.
  /// </summary>
  internal void SetAsWideString(string Name, [In] string Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtString:
        AnsiString AnsiValue=new AnsiString();
        AnsiValue.Data=AnsiBytes(Value);
        set_AttrAsAnsiString(Name,AnsiValue);
        break;
      case dtWideString:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2771);
        IntPtr Temp=Marshal.StringToHGlobalUni(Value);
        int ResI=OraCallUni.OCIStringAssignText(FOCIEnv,FOCIError,Temp,Convert.ToUInt32((Value!=null ? Value.Length : 0)<<1),AttrVal);
        MemUtils.FreeString(Temp);
        Check(ResI);
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
  }

  /// <summary>
  /// Splits at the first dot. "A.B.C" resolves object A here and recurses with "B.C" on that child,
  /// so each level caches its own wrappers. The tail length is Name.Length-TempPos: for "A.B",
  /// TempPos is 2 and the tail is "B". At the last level, a leading "[n]" selects collection
  /// element n. The result is the cached or new wrapper from GetChildObject, or null for scalar
  /// attributes.
  /// </summary>
  internal TSharedObject GetComplexAttribute([In] string Name) {
    TSharedObject result = default(TSharedObject);
    int TempPos=0;
    TempPos=DelphiSystem.Pos(".",Name);
    if (TempPos > 0) result=GetAsObject(DelphiSystem.Copy(Name,1,TempPos-1)).GetComplexAttribute(DelphiSystem.Copy(Name,TempPos+1,(!String.IsNullOrEmpty(Name)) ? (Name.Length - TempPos) : 0));
    else {
      CheckAlloc();
      TAttribute AttrPath=ObjectType.AttributeByName(Name);
      int ArrayIndex=-1;
      int TempBPos=DelphiSystem.Pos("[",Name);
      if (TempBPos==1) {
        int TempEPos=DelphiSystem.Pos("]",Name);
        if (TempEPos > 0) ArrayIndex=SysUtils.StrToInt(DelphiSystem.Copy(Name,2,TempEPos - 2));
        else
          OraErrorUni.RaiseError("Invalid attribute name");
      }
      result=GetChildObject(AttrPath,ArrayIndex);
    }
    return result;
  }

  /// <summary>
  /// The next four getters follow the same shape: resolve through GetComplexAttribute and
  /// type-check the wrapper. EConvertError is raised when the wrapper is another class or null,
  /// which is the case for scalar attributes.
  /// </summary>
  internal TOraObject GetAsObject(string Name) {
    TSharedObject AttrVal=null;
    AttrVal=GetComplexAttribute(Name);
    TOraObject result;
    if (AttrVal is TOraObject) result=(object)AttrVal as TOraObject;
    else
      throw new EConvertError("Cannot convert type to Object");
    return result;
  }

  internal TOraArray GetAsArray(string Name) {
    TSharedObject AttrVal=null;
    AttrVal=GetComplexAttribute(Name);
    TOraArray result;
    if (AttrVal is TOraArray) result=(object)AttrVal as TOraArray;
    else
      throw new EConvertError("Cannot convert type to Array");
    return result;
  }

  internal TOraLob GetAsLob(string Name) {
    TSharedObject AttrVal=null;
    AttrVal=GetComplexAttribute(Name);
    TOraLob result;
    if (AttrVal is TOraLob) result=(object)AttrVal as TOraLob;
    else
      throw new EConvertError("Cannot convert type to Lob");
    return result;
  }

  internal TOraTimeStamp GetAsOraTimeStamp(string Name) {
    TSharedObject AttrVal=null;
    AttrVal=GetComplexAttribute(Name);
    TOraTimeStamp result;
    if (AttrVal is TOraTimeStamp) result=(object)AttrVal as TOraTimeStamp;
    else
      throw new EConvertError("Cannot convert type to TimeStamp");
    return result;
  }

  internal TOraInterval GetAsOraInterval(string Name) {
    TSharedObject AttrVal=null;
    AttrVal=GetComplexAttribute(Name);
    TOraInterval result;
    if (AttrVal is TOraInterval) result=(object)AttrVal as TOraInterval;
    else
      throw new EConvertError("Cannot convert type to Interval");
    return result;
  }

  // Common: raises an Oracle error for a non-zero OCI status
  protected internal void Check(int Status) {
    if (Status!=0) OraCallUni.OraError(Status,FUnicodeEnv,FOCIError);
  }

  // Common: Check whether ObjectType is assigned or not
  protected internal virtual void CheckType() {
    if (FObjectType==null) OraErrorUni.RaiseError(DelphiSystem.LoadResString(typeof(OraConstsUni),"Devart.Odac.OraConstsUni:SNoObjectType"));
  }

  // Common: Check whether there is an OCI connection handle assigned
  protected internal void CheckSession() {
    if (FSvcCtx==IntPtr.Zero) OraErrorUni.RaiseError(DelphiSystem.LoadResString(typeof(OraConstsUni),"Devart.Odac.OraConstsUni:SNoOCISvcCtx"));
  }

  // Common: Check whether there is an object memory allocated (including the case when indicator memory is not allocated)
  protected internal void CheckAlloc(bool RaiseException=true) {
    // An object counts as allocated only when both instance and indicator are set. With
    // AutoCreate, AllocObject fills either gap, through the owner for a child. The error fires
    // only while the instance is still missing, so RaiseException=false lets a caller probe
    // without throwing.
    if (FInstance==IntPtr.Zero || FIndicator==IntPtr.Zero) {
      if (FAutoCreate) AllocObject();
      if (RaiseException && FInstance==IntPtr.Zero)
        OraErrorUni.RaiseError(DelphiSystem.LoadResString(typeof(OraConstsUni),"Devart.Odac.OraConstsUni:SObjectNotAllocated"));
    }
  }

  // Common: Check whether the object is cached. Only not cached objects can be freed
  protected internal void CheckNotCached() {
    if (FCached) OraErrorUni.RaiseError(DelphiSystem.LoadResString(typeof(OraConstsUni),"Devart.Odac.OraConstsUni:SObjectIsCached"));
  }

  /// <summary>
  /// Object types pass their own typecode, and every other type is created as a named collection. A
  /// null table argument and session duration ask OCIObjectNew for a transient instance.
  /// FNativeInstance records that this wrapper must free it in FreeObject.
  /// </summary>
  protected internal void AllocNewObject() {
    ushort ATypeCode;
    if (FObjectType.DataType==dtObject) ATypeCode=(ushort)FObjectType.FTypeCode; else ATypeCode=OCI_TYPECODE_NAMEDCOLLECTION;
    IntPtr Instance=IntPtr.Zero;
    Check(OraCallUni.OCIObjectNew(FOCIEnv,FOCIError,FSvcCtx,ATypeCode,FObjectType.hType,IntPtr.Zero,OCI_DURATION_SESSION,OCI_TRUE,ref Instance));
    FInstance=Instance;
    FNativeInstance=true;
  }

  // Common: Free child objects list and child objects
  protected internal void FreeObjects() {
    // Entries are taken from the front and removed one by one. Null slots, left when
    // GetChildObject grows the list to reach an index, are dropped without a Free call.
    if (FObjects!=null) {
      // while there are child objects, free them and drop from list
      while (FObjects.Count > 0) {
        TSharedObject Child=FObjects.get_Items(0) as TSharedObject;
        if (Child!=null) Child.Free();
        FObjects.Delete(0);
      }
      FObjects.Free();
      FObjects=null;
    }
  }

  protected internal override void GetAttributeValue([In] string Name, ref IntPtr AttrBuf, ref bool IsBlank, ref bool NativeBuffer) {
    // Fills a new Attr.Size buffer in the flat form TDBObject uses. The condition sends objects,
    // collections and LOB or file types through even when null, so their wrapper handle is always
    // returned. Null scalars, timestamps and intervals leave AttrBuf untouched. If any conversion
    // throws, the buffer is freed and the exception rethrown; otherwise NativeBuffer=false hands
    // it to the caller.
    IsBlank=this[Name];
    TAttribute Attr=ObjectType.AttributeByName(Name);
    if (!IsBlank || !(Attr.DataType < dtObject || Attr.DataType > dtTable && (Attr.DataType < dtBlob || Attr.DataType > dtCFile && Attr.DataType != dtWideMemo))) {
      AttrBuf=Marshal.AllocHGlobal(Attr.Size);
      NativeBuffer=false;
      int Length;
      IntPtr LString,LDataPtr;
      try {
        switch (Attr.DataType) {
          case dtString:
            LString=get_AttrAsOCIString(Name);
            Length=(int)OraCallUni.OCIStringSize(FOCIEnv,LString);
            LDataPtr=OraCallUni.OCIStringPtr(FOCIEnv,LString);
            if (LDataPtr!=IntPtr.Zero) {
              if (Length>Attr.Length) Length=Attr.Length;
              MemUtils.CopyBuffer(LDataPtr,AttrBuf,Length);
              // The copy is capped at Attr.Length and the terminator goes at offset Length: a
              // 4-character value in a length-10 attribute copies 4 bytes and writes 0 at offset
              // 4.
              Marshal.WriteByte(AttrBuf,Length,0);
            }
            else Marshal.WriteByte(AttrBuf,0);
            break;
          case dtWideString:
            LString=get_AttrAsOCIString(Name);
            Length=(int)OraCallUni.OCIStringSize(FOCIEnv,LString);
            LDataPtr=OraCallUni.OCIStringPtr(FOCIEnv,LString);
            if (LDataPtr!=IntPtr.Zero) {
              // For wide strings the cap is Attr.Length shifted left by one, in bytes: a length-10
              // attribute copies at most 20 bytes, followed by a 2-byte zero terminator.
              if (Length > Attr.Length << 1) Length=Attr.Length << 1;
              MemUtils.CopyBuffer(LDataPtr,AttrBuf,Length);
              Marshal.WriteInt16(AttrBuf,Length,0);
            }
            else Marshal.WriteInt16(AttrBuf,0);
            break;
          case dtInteger:
            Marshal.WriteInt32(AttrBuf,get_AttrAsInteger(Name));
            break;
          case dtLargeint:
            Marshal.WriteInt64(AttrBuf,get_AttrAsLargeInt(Name));
            break;
          case dtFloat:
            Marshal.WriteInt64(AttrBuf,BitConverter.DoubleToInt64Bits(get_AttrAsFloat(Name)));
            break;
          case dtDateTime:
            // Dates travel as the TDateTime double, bit-copied into 8 bytes.
            Marshal.WriteInt64(AttrBuf,BitConverter.DoubleToInt64Bits((double)get_AttrAsDateTime(Name)));
            break;
          case dtBlob: case dtMemo: case dtBFile: case dtCFile: case dtWideMemo:
            // The buffer receives the GCHandle of the cached child wrapper, not the data, and
            // FObjects keeps ownership of that wrapper.
            Marshal.WriteIntPtr(AttrBuf,get_AttrAsLob(Name).GCHandle);
            break;
          case dtObject: case dtReference: case dtArray: case dtTable:
            Marshal.WriteIntPtr(AttrBuf,get_AttrAsObject(Name).GCHandle);
            break;
          case dtTimeStamp: case dtTimeStampTZ: case dtTimeStampLTZ:
            Marshal.WriteIntPtr(AttrBuf,GetAsOraTimeStamp(Name).GCHandle);
            break;
          case dtIntervalYM: case dtIntervalDS:
            Marshal.WriteIntPtr(AttrBuf,GetAsOraInterval(Name).GCHandle);
            break;
          default:
            DelphiSystem.Assert(DelphiSystem.LoadResString(typeof(DAConsts),"Devart.Dac.DAConsts:SUnknownDataType"),SourceFile,2150);
            break;
        }
      } catch {
        Marshal.FreeHGlobal(AttrBuf);
        throw ;
      }
    }
  }

  protected internal override void SetAttributeValue([In] string Name, IntPtr Source) {
    // A zero Source means null. A LOB becomes null only when its wrapper is empty (Size 0), and a
    // file only when both directory and name are empty; other types are nulled outright. A
    // non-zero Source is read in the same flat layout GetAttributeValue writes. BLOB and memo data
    // is not copied, and files refresh their null flag from the wrapper's size.
    TAttribute Attr=ObjectType.AttributeByName(Name);
    if (Source==IntPtr.Zero) {
      switch (Attr.DataType) {
        case dtBlob: case dtMemo: case dtWideMemo:
          this[Name]=(get_AttrAsLob(Name)).Size==0; break;
        case dtBFile: case dtCFile:
          TOraFile Li=(object)get_AttrAsLob(Name) as TOraFile;
          this[Name]=String.IsNullOrEmpty(Li.FileDir) && String.IsNullOrEmpty(Li.FileName); break;
        default:
          this[Name]=true; break;
      }
    }
    else {
      switch (Attr.DataType) {
        case dtString:
          AnsiString AnsiValue=new AnsiString();
          // The Ansi text is read from Source and turned into default-code-page bytes, so a
          // dtString attribute goes through SetAsAnsiString with its resize-and-assign steps.
          AnsiValue.Data=AnsiBytes(Marshal.PtrToStringAnsi(Source));
          set_AttrAsAnsiString(Name,AnsiValue);
          break;
        case dtWideString:
          set_AttrAsWideString(Name,Marshal.PtrToStringUni(Source));
          break;
        case dtInteger:
          set_AttrAsInteger(Name,Marshal.ReadInt32(Source));
          break;
        case dtLargeint:
          set_AttrAsLargeInt(Name,Marshal.ReadInt64(Source));
          break;
        case dtFloat:
          set_AttrAsFloat(Name,BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)));
          break;
        case dtDateTime:
          // The 8-byte double in Source is rounded to a whole Int64 millisecond count, turned into
          // a TimeStamp and then into a TDateTime before being stored as an OCIDate.
          set_AttrAsDateTime(Name,MemUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp(Convert.ToInt64(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source))))));
          break;
        case dtBlob: case dtMemo: case dtWideMemo:
          break;
        case dtBFile: case dtCFile:
          this[Name]=(get_AttrAsLob(Name)).Size==0; break;
        default:
          OraErrorUni.RaiseError(DelphiSystem.LoadResString(typeof(DAConsts),"Devart.Dac.DAConsts:SUnknownDataType"));
          break;
      }
    }
  }

  protected internal override bool GetAttrIsNull([In] string Name) {
    bool result = default(bool);
    IntPtr AttrVal=IntPtr.Zero,AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    // Reads the indicator without AutoAlloc or MakeNotNull, so the query does not change null
    // flags, apart from any lazy allocation CheckAlloc makes. Any non-zero value counts as null,
    // including the -1 reported when an ancestor is null or an element is missing.
    GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,false,false);
    result=AttrBlank!=0;
    return result;
  }

  // BNF parser actually located in GetAttribute
  protected internal void SetAttrIsNull([In] string Name, bool Value) {
    // Setting null walks the path without allocating and writes -1 only into the leaf indicator,
    // leaving parents as they are; a missing element gives a zero indicator pointer and nothing is
    // written. Clearing null walks with AutoAlloc and MakeNotNull, which clears every indicator on
    // the path and leaves the value bytes as they were.
    IntPtr Value1=IntPtr.Zero,AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    if (Value) {
      GetAttribute(Name,ref Value1,ref AttrBlank,ref AttrInd,false,false);
      if (AttrInd!=IntPtr.Zero) Marshal.WriteInt16(AttrInd,-(short)1);
    }
    else GetAttribute(Name,ref Value1,ref AttrBlank,ref AttrInd,true,true);
  }

  // BNF parser
  protected internal void GetAttribute(string Name, ref IntPtr Value, ref short Ind, ref IntPtr Indicator, bool AutoAlloc=false, bool MakeNotNull=false) {
    // Walks the upper-cased path from FInstance/FIndicator one step per loop. A leading "[n]"
    // enters collection element n; otherwise the next name up to "." or "[" moves to that
    // attribute's offsets. On return Value and Indicator address the leaf, and Ind is its
    // indicator, or -1 when an ancestor is null. AutoAlloc appends elements and creates null
    // non-final objects; MakeNotNull clears each indicator passed. A zero pointer on the way ends
    // the walk early.
    CheckAlloc();
    Name=CRFunctions._UpperCase(Name);
    Value=FInstance;
    Indicator=FIndicator;
    TAttribute Attr;
    int i;
    int p2,p1;
    string s;
    int ArrayIndex;
    int Count=0;
    int ElemExists=0;
    IntPtr ElemPtr;
    TOraType ot=ObjectType;
    bool NextNull;
    // NextNull stays true while every level so far is not null; only then is the next indicator
    // read from memory. Reading IsNull here can itself trigger CheckAlloc through GetIsNull.
    if (MakeNotNull) { Marshal.WriteInt16(FIndicator,0); NextNull=true; } else
      NextNull=!IsNull;
    do {
      Name=SysUtils.TrimLeft(Name);
      p2=DelphiSystem.Pos(".",Name);
      p1=DelphiSystem.Pos("[",Name);
      if (p1==1) { // '[' char in beginning
        i=DelphiSystem.Pos("]",Name);
        if (i > 0) ArrayIndex=SysUtils.StrToInt(DelphiSystem.Copy(Name,2,i - 2));
        else {
          OraErrorUni.RaiseError("Invalid attribute name");
          ArrayIndex=-1;
        }
        // For "[2].NAME": ']' is at position 3, so the index text is "2". The dot after it moves i
        // to 4, and the rest becomes "NAME".
        if (i + 1 <= (!String.IsNullOrEmpty(Name) ? Name.Length : 0) && Name[i + 1-1]=='.') i=i + 1;
        Name=DelphiSystem.Copy(Name,i + 1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0); // rest of the name
        // A collection type describes its element through its single attribute at index 0.
        Attr=ot[0];
        if (Attr==null) OraErrorUni.RaiseError("Invalid attribute name");
        if (AutoAlloc) {
          Check(OraCallUni.OCICollSize(FOCIEnv,FOCIError,Value,ref Count));
          // Appends from Count through ArrayIndex inclusive: with 2 elements and index 4, elements
          // 2, 3 and 4 are appended. Scalar kinds append shared null templates, and object
          // elements use a temporary DataSize buffer freed right after each append.
          if (ArrayIndex >= Count) {
            for (int j=Count; j <= ArrayIndex; j++) {
              switch (Attr.DataType) {
                case dtDateTime:
                  ElemPtr=OraObjectsUni.NullOCIDate; break;
                case dtInteger: case dtFloat: case dtLargeint:
                  ElemPtr=OraObjectsUni.NullOCINumber; break;
                case dtString: case dtWideString:
                  ElemPtr=OraObjectsUni.NullOCIString; break;
                case dtObject:
                  ElemPtr=Marshal.AllocHGlobal(((TOraType)Attr.ObjectType).DataSize); break;
                default:
                  ElemPtr=IntPtr.Zero;
                  DelphiSystem.Assert(DelphiSystem.LoadResString(typeof(DAConsts),"Devart.Dac.DAConsts:SUnknownDataType"),SourceFile,1751);
                  break;
              }
              Check(OraCallUni.OCICollAppend(FOCIEnv,FOCIError,ElemPtr,OraObjectsUni.NullIndStruct,Value));
              if (Attr.DataType==dtObject) Marshal.FreeHGlobal(ElemPtr);
            }
          }
        }
        // OCICollGetElem replaces Value and Indicator with the element's data and indicator
        // addresses. When ElemExists is not 1, the element is reported as absent: both pointers
        // are zeroed, Ind is -1, and the walk stops.
        Check(OraCallUni.OCICollGetElem(FOCIEnv,FOCIError,Value,ArrayIndex,ref ElemExists,ref Value,ref Indicator));
        if (ElemExists==1) {
          if (MakeNotNull) { Ind=0; Marshal.WriteInt16(Indicator,Ind); } else
            Ind=Marshal.ReadInt16(Indicator);
        } else {
          Ind=-1; Value=IntPtr.Zero; Indicator=IntPtr.Zero;
          break;
        }
        // Descends into the element type only when more path remains; a scalar element leaves ot
        // unchanged.
        if (!String.IsNullOrEmpty(Name)) ot=Attr.ObjectType as TOraType;
      } else {
        // The split takes the part up to the dot when the dot comes before any '[', else up to '['
        // (which stays at the head of the rest), else the whole remainder. "ADDR.LINES[1]" gives
        // "ADDR" with rest "LINES[1]", then "LINES" with rest "[1]", which the next pass treats as
        // an element step.
        if (p2 > 0 && (p2 < p1 || p1==0)) { s=DelphiSystem.Copy(Name,1,p2 - 1); Name=DelphiSystem.Copy(Name,p2 + 1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0); }
        else {
          if (p1 > 0) { s=DelphiSystem.Copy(Name,1,p1 - 1); Name=DelphiSystem.Copy(Name,p1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0); }
          else {
            s=Name; Name=""; // Only one name
          }
        }
        Attr=ot.FindAttribute(s);
        if (Attr==null) OraErrorUni.RaiseError("Invalid attribute name");
        // Attribute and indicator offsets are relative to the current struct, so Value and
        // Indicator advance in step through the instance and indicator layouts.
        Value=MemUtils.PtrOffset(Value,Attr.Offset);
        Indicator=MemUtils.PtrOffset(Indicator,Attr.IndicatorOffset);
        bool ks;
        // ks is true when this level is null. If MakeNotNull, that indicator is cleared and the
        // walk continues as not null; otherwise NextNull goes false and deeper levels report -1
        // without reading their indicators.
        if (NextNull) {
          Ind=Marshal.ReadInt16(Indicator);
          ks=Ind!=0;
          if (MakeNotNull & ks) {
            Ind=0; Marshal.WriteInt16(Indicator,Ind);
            NextNull=true;
          } else NextNull=!ks;
        }
        else { Ind=-1; ks=false; }
        if (Attr.ObjectType!=null) {
          ot=Attr.ObjectType as TOraType;
          // Collections and non-final object types are reached through a pointer stored in the
          // slot, so the slot is dereferenced; other attribute types are embedded and the walk
          // stays in the same memory.
          if (ot.DataType >= dtArray && ot.DataType <= dtTable || !ot.FFinal) {
            if (Value!=IntPtr.Zero) {
              IntPtr FObject=Marshal.ReadIntPtr(Value);
              if (ot.DataType==dtObject) {
                TOraObject NewChild=null;
                // A null non-final object gets a child wrapper when AutoAlloc is set; the
                // wrapper's new instance pointer is written into the slot. Without AutoAlloc the
                // null object is treated as absent and the walk stops below.
                if (ks) {
                  if (AutoAlloc) {
                    NewChild=(object)GetChildObject(Attr) as TOraObject;
                    if (NewChild.FInstance==IntPtr.Zero) NewChild.AllocNewObject();
                    FObject=NewChild.FInstance;
                    Marshal.WriteIntPtr(Value,FObject);
                  } else FObject=IntPtr.Zero;
                }
                {
                  IntPtr FObjIndPtr;
                  // OCIObjectGetInd writes the object's own indicator struct address into the
                  // child's indicator cell if a child was just created, or into Indicator through
                  // a staging cell that the finally copies back even on failure.
                  if (FObject!=IntPtr.Zero) {
                    if (NewChild!=null) FObjIndPtr=NewChild.FIndicatorPtr;
                    else
                      FObjIndPtr=MemUtils.OrdinalToPtr(ref Indicator);
                    try {
                      Check(OraCallUni.OCIObjectGetInd(FOCIEnv,FOCIError,FObject,FObjIndPtr));
                    } finally {
                      if (NewChild!=null) Indicator=Marshal.ReadIntPtr(FObjIndPtr);
                      else
                        MemUtils.PtrToOrdinal(FObjIndPtr,ref Indicator);
                    }
                    if (MakeNotNull) Marshal.WriteInt16(Indicator,0);
                  }
                  else Indicator=IntPtr.Zero;
                }
              }
              Value=FObject;
            }
          }
          // A zero pointer means a null or missing referenced object, so there is nothing below it
          // to walk.
          if (Value==IntPtr.Zero) break;
        }
      }
    } while (!(p2==0 && (p1==0 || String.IsNullOrEmpty(Name))));
  }

  // BNF parser
  protected internal void SetAttribute(string Name, IntPtr Value, short Ind) {
    // Writes Value with indicator Ind through OCI's attribute setter rather than raw memory. "[n]"
    // steps append null elements up to n, then either assign the element (path ends) or descend
    // into it. Name steps are gathered into a chain passed to OCIObjectSetAttr as OCI strings with
    // lengths. Non-final objects in the chain are set not null and entered one by one. A not-null
    // write finally clears the indicator of the last object reached.
    CheckAlloc();
    Name=CRFunctions._UpperCase(Name);
    IntPtr Source=FInstance;
    IntPtr IndSource=FIndicator;
    IntPtr TDO=ObjectType.TDO;
    IntPtr AMemPos=Marshal.AllocHGlobal(31*4);
    TAttribute Attr;
    string[] AttrPath=new string[31];
    TOraType[] ObjPath=new TOraType[30];
    TAttribute[] AttrList=new TAttribute[31];
    int Depth;
    TObjectType OType=ObjectType;
    int Pos2;
    int ArrayIndex;
    int ACount=0;
    int ElemExists=0;
    IntPtr ValuePtr,ObjPtr;
    IntPtr ElemInd=IntPtr.Zero;
    IntPtr SourcePtr,TDOPtr;
    int i;
    int p1; // position of '[' char
    try {
      do {
        Name=SysUtils.TrimLeft(Name);
        p1=DelphiSystem.Pos("[",Name);
        if (p1==1) { // '[' char in beginning
          Pos2=DelphiSystem.Pos("]",Name);
          if (Pos2 > 0) ArrayIndex=SysUtils.StrToInt(DelphiSystem.Copy(Name,2,Pos2-2));
          else {
          OraErrorUni.RaiseError("Invalid attribute name");
          ArrayIndex=-1; }
          // Same bracket parsing as GetAttribute: for "[2].NAME" the index is 2 and the rest is
          // "NAME".
          if (Pos2+1 <= (!String.IsNullOrEmpty(Name) ? Name.Length : 0) && Name[Pos2 + 1-1]=='.') Pos2++;
          Name=DelphiSystem.Copy(Name,Pos2 + 1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0);
          Attr=OType[0];
          if (Attr==null) OraErrorUni.RaiseError("Invalid attribute name");
          Check(OraCallUni.OCICollSize(FOCIEnv,FOCIError,Source,ref ACount));
          if (ArrayIndex>=ACount) {
            for (int j=ACount; j <= ArrayIndex; j++) {
              switch (Attr.DataType) {
                case dtDateTime:
                  ValuePtr=OraObjectsUni.NullOCIDate;
                  break;
                case dtInteger: case dtFloat: case dtLargeint:
                  ValuePtr=OraObjectsUni.NullOCINumber;
                  break;
                case dtString: case dtWideString:
                  ValuePtr=OraObjectsUni.NullOCIString;
                  break;
                case dtObject:
                  ValuePtr=Marshal.AllocHGlobal(((TOraType)Attr.ObjectType).DataSize);
                  break;
                default:
                  ValuePtr=IntPtr.Zero;
                  DelphiSystem.Assert(DelphiSystem.LoadResString(typeof(DAConsts),"Devart.Dac.DAConsts:SUnknownDataType"),SourceFile,1947);
                  break;
              }
              Check(OraCallUni.OCICollAppend(FOCIEnv,FOCIError,ValuePtr,OraObjectsUni.NullIndStruct,Source));
              if (Attr.DataType==dtObject) Marshal.FreeHGlobal(ValuePtr);
            }
          }
          // The path ends at the element. With no Value given, the element's stored pointer is
          // read and assigned back, so the call effectively changes only its indicator to Ind.
          if (String.IsNullOrEmpty(Name)) {
            { // No attributes left
              if (Value==IntPtr.Zero) {
                Check(OraCallUni.OCICollGetElem(FOCIEnv,FOCIError,Source,ArrayIndex,ref ElemExists,ref Value,ref ElemInd));
                Value=Marshal.ReadIntPtr(Value);
              }
              // Now just update value
              ElemInd=Marshal.AllocHGlobal(2);
              // OCICollAssignElem takes the indicator by address, so Ind sits in a 2-byte
              // unmanaged cell for the call and the finally frees it.
              Marshal.WriteInt16(ElemInd,Ind);
              try {
                Check(OraCallUni.OCICollAssignElem(FOCIEnv,FOCIError,ArrayIndex,Value,ElemInd,Source));
              } finally {
                Marshal.FreeHGlobal(ElemInd);
              }
            }
          }
          else {
            // Updating of underlying object is mandatory
            if (Ind==0) Marshal.WriteInt16(IndSource,0);
            // Before descending, a not-null write clears the collection's own indicator. Source
            // and IndSource then point into the element, and TDO switches to the element type, so
            // the next names resolve against it.
            Check(OraCallUni.OCICollGetElem(FOCIEnv,FOCIError,Source,ArrayIndex,ref ElemExists,ref Source,ref IndSource));
            OType=Attr.ObjectType;
            TDO=(OType as TOraType).TDO;
          }
        } else {
          Depth=0;
          // Collects names until a '[' follows (a dot after '[' also stops it) or the names run
          // out. "A.B[2].C" collects A and B and leaves "[2].C" for the next outer pass.
          // AttrList[d] holds attribute d and ObjPath[d] the type of attribute d when more path
          // follows.
          do {
            p1=DelphiSystem.Pos("[",Name);
            Pos2=DelphiSystem.Pos(".",Name);
            if (Pos2 > 0 && (Pos2 < p1 || p1==0)) {
              AttrPath[Depth]=DelphiSystem.Copy(Name,1,Pos2-1);
              Name=DelphiSystem.Copy(Name,Pos2 + 1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0);
            }
            else if (p1 > 0) {
              AttrPath[Depth]=DelphiSystem.Copy(Name,1,p1 - 1);
              Name=DelphiSystem.Copy(Name,p1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0);
            }
            else {
              AttrPath[Depth]=Name; // Only one attribute name
            }
            Attr=OType.FindAttribute(AttrPath[Depth]);
            AttrList[Depth]=Attr;
            if (Attr==null) OraErrorUni.RaiseError("Invalid attribute name");
            if (!String.IsNullOrEmpty(Name)) OType=Attr.ObjectType;
            ObjPath[Depth]=OType as TOraType;
            Depth++;
          } while (!(Pos2==0 || (Pos2 > p1 && p1 > 0)));
          ObjPtr=Marshal.AllocHGlobal(31*IntPtr.Size);
          for (i=0; i <= Depth-1; i++) {
            // StringToHGlobalOCI converts each name for the environment's character set and
            // returns its length in ACount. The lengths go into AMemPos as 4-byte entries parallel
            // to the pointer array, the pair OCIObjectSetAttr and OCIObjectGetAttr take.
            Marshal.WriteIntPtr(ObjPtr,i*IntPtr.Size,OraCallUni.StringToHGlobalOCI(AttrPath[i],ref ACount,FUnicodeEnv));
            Marshal.WriteInt32(AMemPos,i*4,ACount);
          }
          try {
            // The chain ends at a collection attribute. It is first set not null with no value,
            // then fetched back with OCIObjectGetAttr. The returned address and TDO become the
            // base for the following "[n]" step, and the extra dereference yields the collection
            // handle.
            if (p1 > 0) {
              // There are indexed attrs in chain
              // First of all object which mutated by processing will be assigned to object itself
              Check(OraCallUni.OCIObjectSetAttr(FOCIEnv,FOCIError,Source,IndSource,TDO,ObjPtr,AMemPos,(uint)Depth,IntPtr.Zero,0,OCI_IND_NOTNULL,IntPtr.Zero,IntPtr.Zero));
              SourcePtr=MemUtils.OrdinalToPtr(ref Source);
              TDOPtr=MemUtils.OrdinalToPtr(ref TDO);
              try {
                Check(OraCallUni.OCIObjectGetAttr(FOCIEnv,FOCIError,Source,IndSource,TDO,ObjPtr,AMemPos,(uint)Depth,IntPtr.Zero,0,IntPtr.Zero,IntPtr.Zero,SourcePtr,TDOPtr));
              } finally {
                MemUtils.PtrToOrdinal(SourcePtr,ref Source);
                MemUtils.PtrToOrdinal(TDOPtr,ref TDO);
              }
              Source=Marshal.ReadIntPtr(Source);
            }
            else {
              // Object not referenced, simple update
              i=0; // Index in AttrPath of appropriate lowest object describing type
              // For a not-null write through several levels, each level is set not null in turn,
              // with i marking where the current sub-chain starts. For A.B.C with A non-final,
              // stmt 1 sets A and moves into A (i=1). The final call then sets B.C relative to A.
              // At each non-final object the indicator struct is filled with 0xFF bytes (every
              // entry -1) and its first entry forced to 0 if it was null.
              if (Depth > 1 && Ind==0) for (int stmt=1; stmt <= Depth-1; stmt++) { // if we have to assign a not null value we need to correct all indicator structures
                bool LNotFinal;
                // Captured before the set, because OCIObjectSetAttr rewrites this indicator; it
                // records that the non-final attribute was null in its parent.
                LNotFinal=!ObjPath[stmt-1].FFinal && Marshal.ReadInt16(IndSource,AttrList[stmt-1].IndicatorOffset)==-1;
                Check(OraCallUni.OCIObjectSetAttr(FOCIEnv,FOCIError,Source,IndSource,TDO,MemUtils.PtrOffset(ObjPtr,i*IntPtr.Size),MemUtils.PtrOffset(AMemPos,i*4),(uint)(stmt-i),IntPtr.Zero,0,OCI_IND_NOTNULL,IntPtr.Zero,IntPtr.Zero));
                // Getting subobject now
                if (!ObjPath[stmt-1].FFinal) {
                  IntPtr FBPtr=IntPtr.Zero,FIPtr=IntPtr.Zero;
                  short indication=0;
                  IntPtr FIPtrPtr=MemUtils.OrdinalToPtr(ref FIPtr);
                  IntPtr IndicationPtr=MemUtils.OrdinalToPtr(ref indication);
                  IntPtr FBPtrPtr=MemUtils.OrdinalToPtr(ref FBPtr);
                  try {
                    Check(OraCallUni.OCIObjectGetAttr(FOCIEnv,FOCIError,Source,IndSource,TDO,MemUtils.PtrOffset(ObjPtr,i*IntPtr.Size),MemUtils.PtrOffset(AMemPos,i*4),(uint)(stmt-i),IntPtr.Zero,0,IndicationPtr,FIPtrPtr,FBPtrPtr,IntPtr.Zero));
                  } finally {
                    MemUtils.PtrToOrdinal(FBPtrPtr,ref FBPtr);
                    MemUtils.PtrToOrdinal(IndicationPtr,ref indication);
                    MemUtils.PtrToOrdinal(FIPtrPtr,ref FIPtr);
                  }
                  if (indication==-1 | LNotFinal) {
                     MemUtils.FillChar(FIPtr,ObjPath[stmt-1].IndicatorSize,255);
                     Marshal.WriteInt16(FIPtr,(short)0); // Force sub-indicator to be not null
                  }
                  Source=FBPtr;
                  IndSource=FIPtr;
                  TDO=ObjPath[stmt-1].TDO;
                  i=stmt;
                }
              }
              // processing finally
              Check(OraCallUni.OCIObjectSetAttr(FOCIEnv,FOCIError,Source,IndSource,TDO,MemUtils.PtrOffset(ObjPtr,i*IntPtr.Size),MemUtils.PtrOffset(AMemPos,i*4),(uint)(Depth-i),IntPtr.Zero,0,Ind,IntPtr.Zero,Value));
            }
          } finally {
            // Runs whether or not an OCI call failed, releasing every converted name and the
            // pointer array; AMemPos is released by the outer finally.
            for (i=0; i <= Depth-1; i++) OraCallUni.FreeStringOCI(Marshal.ReadIntPtr(ObjPtr,i*IntPtr.Size),FUnicodeEnv);
            Marshal.FreeHGlobal(ObjPtr);
          }
        }
      } while (!(p1==0 || String.IsNullOrEmpty(Name)));
    } finally {
      Marshal.FreeHGlobal(AMemPos);
    }
    // in the end we have to check the whole indicator stucture
    if (Ind==0) Marshal.WriteInt16(IndSource,0);
  }

  protected internal virtual bool GetIsNull() {
    bool result = default(bool);
    // Opaque types have no indicator, so null simply means no instance. Otherwise a child, or an
    // object that already has an instance, is completed by CheckAlloc first. A missing indicator
    // reads as null, and so does any non-zero top-level indicator value.
    if (ObjectType!=null && ObjectType.FTypeCode==OCI_TYPECODE_OPAQUE) result=FInstance==IntPtr.Zero;
    else {
      // Update object
      if (ObjectType!=null && (FOwner!=null || FInstance!=IntPtr.Zero)) CheckAlloc();
      if (FIndicator!=IntPtr.Zero) {
        short Ind=Marshal.ReadInt16(FIndicator);
        result=Ind!=0;
      }
      else result=true;
    }
    return result;
  }

  protected internal virtual void SetIsNull(bool Value) {
    // Only a child is forced to allocate; a standalone object with no indicator ignores the
    // request.
    if (FOwner!=null) CheckAlloc();
    if (FIndicator!=IntPtr.Zero) {
      if (Value) Marshal.WriteInt16(FIndicator,-(short)1);
      else
        Marshal.WriteInt16(FIndicator,0);
    }
  }

  protected internal virtual IntPtr GetIndicatorPtr() {
    IntPtr result;
    result=FIndicatorPtr;
    return result;
  }

  /// <summary>
  /// Returns the cached wrapper for an attribute (Index = AttributeNo) or a collection element
  /// (Index = ArrayIndex+1), creating it on first use in slot Index-1. Object, reference, array and
  /// table wrappers become children on this context. LOB, file, timestamp and interval wrappers are
  /// loaded from the slot's current locator or handle. Other types yield null. For element 2, the
  /// path is "[2]", Index is 3 and the slot is 2.
  /// </summary>
  protected internal TSharedObject GetChildObject(TAttribute Attr, int ArrayIndex=-1) {
    TSharedObject result;
    IntPtr Val=IntPtr.Zero,Indicator=IntPtr.Zero;
    short Ind=0;
    int Index;
    string AttrPath;
    TSharedObject Obj2;
    if (ArrayIndex==-1) {
      AttrPath=Attr.Name;
      Index=Attr.AttributeNo;
    }
    else {
      AttrPath="["+SysUtils.IntToStr(ArrayIndex)+"]";
      Index=ArrayIndex + 1;
    }
    if (Attr.DataType >= dtObject && Attr.DataType <= dtTable) {
      if (FObjects!=null && Index<=FObjects.Count) Obj2=FObjects.get_Items(Index-1) as TSharedObject; else
        Obj2=null;
      if (Obj2==null) {
        if (FObjects==null) FObjects=new TList();
        switch (Attr.DataType) {
          case dtObject:
            Obj2=new TOraObject((TOraType)Attr.ObjectType);
            break;
          case dtReference:
            Obj2=new TOraRef((TOraType)Attr.ObjectType);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            if (Val==IntPtr.Zero) ((TOraRef)Obj2).OCIRef=IntPtr.Zero; else
              ((TOraRef)Obj2).OCIRef=Marshal.ReadIntPtr(Val);
            // A reference that is not null is pinned as soon as it is wrapped.
            if (!((TOraRef)Obj2).IsNull) ((TOraRef)Obj2).Pin();
            break;
          case dtArray:
            Obj2=new TOraArray((TOraType)Attr.ObjectType);
            break;
          case dtTable:
            Obj2=new TOraNestTable((TOraType)Attr.ObjectType);
            break;
          default: throw new EConvertError("Cannot convert type to Object");
        }
        ((TOraObject)Obj2).FOwner=this;
        ((TOraObject)Obj2).OCISvcCtx=FSvcCtx;
        // The list grows to Index+1, one slot more than needed and padded with nulls: from an
        // empty list, Index 3 makes Count 4 and the wrapper goes into slot 2.
        if (Index > FObjects.Count) FObjects.Count=Index + 1;
        FObjects.set_Items(Index-1,Obj2);
        // Marking an object attribute not null allocates any missing path and clears its
        // indicators, so the new wrapper has storage to bind to when it allocates through
        // ChildAlloc.
        if (Attr.DataType==dtObject) SetAttrIsNull(Attr.Name,false);
      }
      result=Obj2;
    } else
      switch (Attr.DataType) {
        case dtBlob:
        case dtMemo:
        case dtWideMemo: {
          if (FObjects!=null && Index<=FObjects.Count) Obj2=FObjects.get_Items(Index-1) as TSharedObject; else
            Obj2=null;
          if (Obj2==null) {
            if (FObjects==null) FObjects=new TList();
            Obj2=new TOraLob(FSvcCtx);
            if (Attr.DataType==dtMemo || Attr.DataType==dtWideMemo) ((TOraLob)Obj2).IsUnicode=true;
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((TOraLob)Obj2).OCILobLocator=Marshal.ReadIntPtr(Val);
            // Content is loaded only when the indicator is 0; a null LOB wrapper keeps the locator
            // pointer but no data.
            if (Ind==0) ((TOraLob)Obj2).ReadLob();
            if (Index > FObjects.Count) FObjects.Count=Index + 1;
            FObjects.set_Items(Index-1,Obj2);
          }
          result=Obj2;
          break;
        }
        case dtBFile:
        case dtCFile: {
          if (FObjects!=null && Index<=FObjects.Count) Obj2=FObjects.get_Items(Index-1) as TSharedObject; else
            Obj2=null;
          if (Obj2==null) {
            if (FObjects==null) FObjects=new TList();
            Obj2=new TOraFile(FSvcCtx);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((TOraFile)Obj2).OCILobLocator=Marshal.ReadIntPtr(Val);
            // A file is opened only long enough to read its content, then closed.
            if (Ind==0) { ((TOraFile)Obj2).Open(); ((TOraFile)Obj2).ReadLob(); ((TOraFile)Obj2).Close(); }
            if (Index > FObjects.Count) FObjects.Count=Index + 1;
            FObjects.set_Items(Index-1,Obj2);
          }
          result=Obj2;
          break;
        }
        case dtTimeStamp:
        case dtTimeStampTZ:
        case dtTimeStampLTZ: {
          if (FObjects!=null && Index<=FObjects.Count) Obj2=FObjects.get_Items(Index-1) as TSharedObject; else
            Obj2=null;
          if (Obj2==null) {
            if (FObjects==null) FObjects=new TList();
            Obj2=new TOraTimeStamp(Attr.DataType);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((TOraTimeStamp)Obj2).OCIDateTime=Marshal.ReadIntPtr(Val);
            ((TOraTimeStamp)Obj2).IsNull=Ind!=0;
            if (Index > FObjects.Count) FObjects.Count=Index + 1;
            FObjects.set_Items(Index-1,Obj2);
          }
          result=Obj2;
          break;
        }
        case dtIntervalYM:
        case dtIntervalDS: {
          if (FObjects!=null && Index<=FObjects.Count) Obj2=FObjects.get_Items(Index-1) as TSharedObject; else
            Obj2=null;
          if (Obj2==null) {
            if (FObjects==null) FObjects=new TList();
            Obj2=new TOraInterval(Attr.DataType);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((TOraInterval)Obj2).OCIInterval=Marshal.ReadIntPtr(Val);
            ((TOraInterval)Obj2).IsNull=Ind!=0;
            if (Index > FObjects.Count) FObjects.Count=Index + 1;
            FObjects.set_Items(Index-1,Obj2);
          }
          result=Obj2;
          break;
        }
        default:
          result=null; break;
      }
    return result;
  }

  //   Child must be one of object`s children
  protected internal virtual void ChildAlloc(TOraObject Child) {
    // Finds Child's slot and allocates storage for attribute i with AutoAlloc, then binds the
    // child to the parent's memory. The Instance setter frees the child's previous instance and
    // its children first. A child not in FObjects is left untouched.
    int i;
    IntPtr Value=IntPtr.Zero,Indicator=IntPtr.Zero;
    short IndNull=0;
    for (i=0; i <= FObjects.Count-1; i++) {
      if (Object.Equals(Child,FObjects.get_Items(i))) {
        GetAttribute(ObjectType[i].Name,ref Value,ref IndNull,ref Indicator,true);
        Child.Instance=Value; Child.Indicator=Indicator;
      }
    }
  }

  protected internal virtual IntPtr GetOCIRef() {
    IntPtr result = new IntPtr();
    IntPtr Ref=IntPtr.Zero;
    CheckAlloc();
    // A new REF is created with default duration and filled from this instance; the caller
    // receives the REF.
    Check(OraCallUni.OCIObjectNew(FOCIEnv,FOCIError,FSvcCtx,OCI_TYPECODE_REF,FObjectType.hType,IntPtr.Zero,OCI_DURATION_DEFAULT,OCI_TRUE,ref Ref));
    Check(OraCallUni.OCIObjectGetObjectRef(FOCIEnv,FOCIError,FInstance,Ref));
    result=Ref;
    return result;
  }

  //   Real object instance described by type
  protected internal IntPtr FInstance {
    get {
      IntPtr result;
      result=GetFInstance();
      return result;
    }
    set {
      SetFInstance(value);
    }
  }

  //   Object indicator instance described by type
  protected internal IntPtr FIndicator {
    get {
      IntPtr result;
      result=GetFIndicator();
      return result;
    }
    set {
      SetFIndicator(value);
    }
  }

  //   Creates object with specified type
  public TOraObject(TOraType ObjectType=null) {
    // The two cells are allocated and zeroed before SetObjectType, because assigning a type calls
    // FreeObject, which writes through them. A new object starts unallocated, so IsNull reads true
    // until allocation.
    FOCIError=OraCallUni.hOCIError;
    FInstancePtr=Marshal.AllocHGlobal(IntPtr.Size);
    Marshal.WriteIntPtr(FInstancePtr,IntPtr.Zero);
    FIndicatorPtr=Marshal.AllocHGlobal(IntPtr.Size);
    Marshal.WriteIntPtr(FIndicatorPtr,IntPtr.Zero);
    SetObjectType(ObjectType);
    FAutoCreate=true;
  }

  // Free OCI instance and object
  public override void Dispose() {
    // The instance cells are freed only after FreeObject and FreeObjects, since both read and
    // write FInstance and FIndicator through them.
    if (!Disposed_) {
      if (FObjectType!=null) FObjectType.Release();
      FreeObject();
      FreeObjects();
      Marshal.FreeHGlobal(FInstancePtr);
      Marshal.FreeHGlobal(FIndicatorPtr);
      base.Dispose();
      Disposed_=true;
    }
  }

  //   Allocates memory for the object. Session must be established, ObjectType assigned
  //   A child object is allocated by its owner
  public virtual void AllocObject(){ CheckType();
    // A standalone object creates an instance if missing and fetches its indicator struct into the
    // indicator cell. A brand-new object instance is marked null (-1), so it reads as NULL until
    // an attribute is set. A child delegates to its owner, which binds it to the owner's memory.
    CheckSession();
    if (FOwner==null) {
      bool ANewInstance;
      // if only indicator not allocated than just get indicator
      if (FInstance==IntPtr.Zero) {AllocNewObject(); ANewInstance=true; } else
        ANewInstance=false;
      if (FIndicator==IntPtr.Zero && FInstance!=IntPtr.Zero) Check(OraCallUni.OCIObjectGetInd(FOCIEnv,FOCIError,FInstance,FIndicatorPtr));
      // a newly allocated object is NULL
      if (FObjectType.DataType==dtObject & ANewInstance) Marshal.WriteInt16(FIndicator,-1);
    }
    else FOwner.ChildAlloc(this);
  }

  //   Variant of AllocObject, allowing to specify SvcCtx
  public void AllocObject(IntPtr SvcCtx){ OCISvcCtx=SvcCtx;
    // The context is set first so the environment and Unicode flag are known before any OCI call.
    AllocObject();
  }

  //   Variant of AllocObject, allowing to specify object`s structure as object full name
  public virtual void AllocObject(string TypeName){ CheckSession();
    // An empty TypeName keeps the current type. A new TOraType is described through the session
    // and assigned, and the reference from its construction is released at once; Dispose releases
    // the object's own hold.
    if (!String.IsNullOrEmpty(TypeName)){
      SetObjectType(new TOraType(FSvcCtx,TypeName)); ObjectType.Release(); }
    AllocObject(); }

  //   SvcCtx & TypeName are present
  public virtual void AllocObject(IntPtr SvcCtx, string TypeName){ OCISvcCtx=SvcCtx;
    AllocObject(TypeName); }

  //   Manual free of OCI native instance, including all children`s instances
  public virtual void FreeObject(bool FreeChild=true){ if (FNativeInstance && FInstance!=IntPtr.Zero) {
    // Only instances created by this wrapper are handed to OCIObjectFree, and not when the object
    // is cached or its type is no longer valid. Borrowed instances, such as children or
    // ResetInstance targets, are just forgotten. Both cells are zeroed either way, and
    // FreeChild=false keeps the child wrappers.
    if (!FCached && FObjectType.Valid) OraCallUni.OCIObjectFree(FOCIEnv,FOCIError,FInstance,OCI_OBJECTFREE_FORCE);
    FInstance=IntPtr.Zero; FIndicator=IntPtr.Zero;
    FNativeInstance=false;
  } else {FInstance=IntPtr.Zero; FIndicator=IntPtr.Zero;}
  if (FreeChild) FreeObjects(); }

  // Always clears base type for object
  public override void Disconnect(){ ObjectType=null; }

  //   Allocates object of the named type
  public void CreateObject(IntPtr SvcCtx, string TypeName){ AllocObject(SvcCtx,TypeName); }

  //   Mark object as cached. Memory is not freed
  public void CacheObject(){ FCached=true; }

  //   Oracle Object Lock
  public void Lock(){ CheckAlloc();
    // Lock and the calls below share one pattern: allocate if needed, refuse cached objects, then
    // hand FInstance to the matching OCI object call.
    CheckNotCached();
    Check(OraCallUni.OCIObjectLock(FOCIEnv,FOCIError,FInstance));
  }

  //   Oracle object flush
  public void Flush(){ CheckAlloc();
    CheckNotCached();
    Check(OraCallUni.OCIObjectFlush(FOCIEnv,FOCIError,FInstance)); }

  //   Oracle object refresh
  public void Refresh(){ CheckAlloc();
    CheckNotCached();
    Check(OraCallUni.OCIObjectRefresh(FOCIEnv,FOCIError,FInstance)); }

  //   Mark object as deleted
  public void MarkDelete(){ CheckAlloc();
    CheckNotCached();
    Check(OraCallUni.OCIObjectMarkDelete(FOCIEnv,FOCIError,FInstance)); }

  //   Mark object as modified
  public void MarkUpdate(){ CheckAlloc();
    CheckNotCached();
    Check(OraCallUni.OCIObjectMarkUpdate(FOCIEnv,FOCIError,FInstance)); }

  //   Unmark the object
  public void Unmark(){ CheckAlloc();
    CheckNotCached(); Check(OraCallUni.OCIObjectUnmark(FOCIEnv,FOCIError,FInstance)); }

  //   Explicit write of all blobs/clobs of the object and its children
  public void WriteLobs() {
    // Runs only when OCIVersion is at least 8100 and child wrappers exist. Collection children use
    // element attribute 0, objects use attribute i. Each LOB is copied into a new temporary BLOB
    // or CLOB, written, and its locator stored back with SetAttribute at indicator 0; nested
    // objects recurse.
    if (OraCallUni.OCIVersion >= 8100 && FObjects!=null) {
      object AObject;
      TAttribute Attr;
      for (int i = 0; i <= FObjects.Count-1; i++) {
        AObject=FObjects.get_Items(i);
        if (AObject!=null) {
          var foT = FObjectType.DataType;
          if (foT >= dtArray && foT <= dtTable)
            Attr=FObjectType[0]; else
            Attr=FObjectType[i];
          switch (Attr.DataType) {
            case dtObject:
              (AObject as TOraObject).WriteLobs();
              break;
            case dtBlob: case dtMemo: case dtWideMemo:
              if (Attr.DataType==dtBlob) (AObject as TOraLob).CreateTemporary(TLobType.ltBlob); else
                (AObject as TOraLob).CreateTemporary(TLobType.ltClob);
              (AObject as TOraLob).WriteLob();
              var oT = FObjectType.DataType;
              if (oT >= dtArray && oT <= dtTable)
                SetAttribute("["+SysUtils.IntToStr(i)+"]",(AObject as TOraLob).OCILobLocator,0); else
                SetAttribute(Attr.Name,(AObject as TOraLob).OCILobLocator,0);
              break;
          }
        }
      }
    }
  }

  public void ReadLobs() {
    // Brings LOB wrappers back in line with the locators now in the instance. A non-null attribute
    // rebinds the wrapper when the locator pointer differs, and a null one frees the wrapper's
    // content. Nested objects recurse.
    if (OraCallUni.OCIVersion >= 8100 && FObjects!=null) {
      object AObject;
      TAttribute Attr;
      IntPtr Val=IntPtr.Zero;
      short Ind=0;
      IntPtr IndObj=IntPtr.Zero;
      for (int i = 0; i <= FObjects.Count-1; i++) {
        AObject=FObjects.get_Items(i);
        if (AObject!=null) {
          var foT = FObjectType.DataType;
          if (foT >= dtArray && foT <= dtTable)
            Attr=FObjectType[0]; else
            Attr=FObjectType[i];
          switch (Attr.DataType) {
            case dtObject:
              (AObject as TOraObject).ReadLobs();
              break;
            case dtBlob: case dtMemo: case dtWideMemo:
              GetAttribute(Attr.Name,ref Val,ref Ind,ref IndObj,false,false);
              if (Ind==0) {
                Val=Marshal.ReadIntPtr(Val);
                if ((AObject as TOraLob).OCILobLocator!=Val) (AObject as TOraLob).OCILobLocator=Val;
              } else (AObject as TOraLob).FreeLob();
              break;
          }
        }
      }
    }
  }

  //   Changes instance and its children instances
  public void ResetInstance(IntPtr NewInstance, IntPtr NewIndicator) {
    // Update only if instance are different
    if (NewInstance!=Instance) {
      // Do free only object instance, not free indicator
      FreeObject(false);
      // The indicator is set from the argument rather than fetched. Each cached child is then
      // pointed at its address inside the new instance: objects recurse, LOBs take the new
      // locator. Other child kinds keep their previous state.
      FInstance=NewInstance;
      FIndicator=NewIndicator;
      // If there are chilren instances, update them;
      if (FObjects!=null) {
        object AObject;
        TAttribute Attr;
        IntPtr Value=IntPtr.Zero,Indicator=IntPtr.Zero;
        short Ind=0;
        for (int i = 0; i <= FObjects.Count-1; i++) {
          AObject=FObjects.get_Items(i);
          if (AObject!=null) {
            var foT = FObjectType.DataType;
            if (foT >= dtArray && foT <= dtTable)
              Attr=FObjectType[0]; else
              Attr=FObjectType[i];
            GetAttribute(Attr.Name,ref Value,ref Ind,ref Indicator,false,false);
            switch (Attr.DataType) {
              case dtObject:
                (AObject as TOraObject).ResetInstance(Value,Indicator);
                break;
              case dtBlob:
              case dtMemo:
              case dtWideMemo:
                (AObject as TOraLob).OCILobLocator=Marshal.ReadIntPtr(Value);
                break;
            }
          }
        }
      }
    }
  }

  //   Check whether object exists
  public bool Exists(){ bool result = default(bool);
    CheckAlloc();
    CheckNotCached();
    int i=0;
    // A nonzero status raises before result is set; otherwise OCI's flag compared with OCI_TRUE
    // gives the answer.
    Check(OraCallUni.OCIObjectExists(FOCIEnv,FOCIError,FInstance,ref i)); result=i==OCI_TRUE;
    return result;
  }

  //   Check whether object is locked by other transaction
  public bool IsLocked(){ bool result = default(bool);
    CheckAlloc();
    CheckNotCached();
    int i=0;
    Check(OraCallUni.OCIObjectIsLocked(FOCIEnv,FOCIError,FInstance,ref i)); result=i==OCI_TRUE;
    return result;
  }

  //   Check whether object is modified
  public bool IsDirty(){ bool result = default(bool);  // True if object is dirty
    // Unlike Exists and IsLocked, this check is allowed on cached objects.
    CheckAlloc();
    int i=0;
    Check(OraCallUni.OCIObjectIsDirty(FOCIEnv,FOCIError,FInstance,ref i));result=i==OCI_TRUE;
    return result;
  }

  // object copying
  //   Source object instance is copied to current instance. Make sure, that you pass a valid object to the routine, not a null object
  public virtual void Assign(TOraObject Source){ CheckSession();
    // When Source has no instance nothing is copied and this object keeps its data. Otherwise
    // OCIObjectCopy copies data and indicators into this instance. When OCIVersion is at least
    // 9000, OraObjectAssign then walks the attributes reached by pointer.
    CheckAlloc();
    if (Source.Instance!=IntPtr.Zero) {
      Check(OraCallUni.OCIObjectCopy(FOCIEnv,FOCIError,FSvcCtx,Source.Instance,Source.Indicator,Instance,Indicator,FObjectType.hType,OCI_DURATION_SESSION,0));
      if (OraCallUni.OCIVersion >= 9000) OraObjectAssign(Source.Instance,Instance,ObjectType);
    }
  }

  // OCI 9 object assigning routine for not final objects
  public void OraObjectAssign(IntPtr Source, IntPtr Dest, TOraType OType) {
    // Recursive walk of OType's attributes. Attributes of final object types are addressed by
    // offset into both parents, while non-final ones are read as pointers from the slot. Nested
    // tables go to NestTableAssign. A level stops when either pointer is zero.
    if (Source!=IntPtr.Zero && Dest!=IntPtr.Zero) {
      TAttribute Attr;
      for (int i = 0; i <= OType.AttributeCount-1; i++) {
        Attr=OType[i];
        if (Attr.ObjectType!=null) {
          switch (Attr.DataType) {
            case dtObject:
              if (((TOraType)Attr.ObjectType).FFinal)
                OraObjectAssign(MemUtils.PtrOffset(Source,Attr.Offset),MemUtils.PtrOffset(Dest,Attr.Offset),(TOraType)Attr.ObjectType);
              else
                OraObjectAssign(Marshal.ReadIntPtr(Source,Attr.Offset),Marshal.ReadIntPtr(Dest,Attr.Offset),(TOraType)Attr.ObjectType);
              break;
            case dtTable:
              NestTableAssign(Marshal.ReadIntPtr(Source,Attr.Offset),Marshal.ReadIntPtr(Dest,Attr.Offset),(TOraType)Attr.ObjectType);
              break;
          }
        }
      }
    }
  }

  //   OCI 9 nested table object assigning routine for not final objects
  public void NestTableAssign(IntPtr Source, IntPtr Dest, TOraType OType) {
    TAttribute Attr;
    int count,i,k;
    IntPtr indP=IntPtr.Zero,valP=IntPtr.Zero,valS=IntPtr.Zero;
    int Count1=0;
    if (Source!=IntPtr.Zero && Dest!=IntPtr.Zero) {
      switch (OType[0].DataType) {
        case dtObject: case dtArray: case dtTable:
          // Handles only tables whose element is an object or a collection. Each source element is
          // assigned into Dest at the same index, then Dest's copy is fetched so OType's object
          // attributes can be passed to OraObjectAssign by offset. The loop stops at the first
          // missing source element; these calls use the shared error handle instead of FOCIError.
          i=1; Check(OraCallUni.OCITableSize(FOCIEnv,OraCallUni.hOCIError,Source,ref Count1));
          for (count=1; count <= Count1; count++) {
            Check(OraCallUni.OCICollGetElem(FOCIEnv,OraCallUni.hOCIError,Source,count - 1,ref i,ref valP,ref indP));
            if (i!=1) break;
            Check(OraCallUni.OCICollAssignElem(FOCIEnv,OraCallUni.hOCIError,count - 1,valP,indP,Dest));
            k=1;
            Check(OraCallUni.OCICollGetElem(FOCIEnv,OraCallUni.hOCIError,Dest,count - 1,ref k,ref valS,ref indP));
            for (int i1 = 0; i1 <= OType.AttributeCount-1; i1++) {
              Attr=OType[i1];
              if (Attr.DataType==dtObject)
                OraObjectAssign(MemUtils.PtrOffset(valP,Attr.Offset),MemUtils.PtrOffset(valS,Attr.Offset),(TOraType)Attr.ObjectType);
            }
          }
          break;
      }
    }
  }

  //   Check whether the Name attribute or subattribute is null
  [System.Runtime.CompilerServices.IndexerName("AttrIsNull")]
  [System.ComponentModel.Browsable(false)]
  public bool this[[In] string Name] {
    get {
      bool result = default(bool);
      result=GetAttrIsNull(Name);
      return result;
    }
    set {
      SetAttrIsNull(Name,value);
    }
  }

  //   Find OCIDate value corresponding with specified attribute
  //   If attribute is not OCIDate, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public OCIDate get_AttrAsOCIDate(string Name) {
    OCIDate result = default(OCIDate);
    result=GetAsOCIDate(Name);
    return result;
  }

  //   Change OCIDate attribute`s value on "Value"
  //   If attribute is not OCIDate, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsOCIDate(string Name, OCIDate Value) {
    SetAsOCIDate(Name,Value);
  }

  //   Find OCINumber value corresponding with specified attribute
  //   If attribute is not OCINumber, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public OCINumber get_AttrAsOCINumber(string Name) {
    OCINumber result = new OCINumber();
    result.__Initialize__();
    result=GetAsOCINumber(Name); result.CloneBuffer();
    return result;
  }

  //   Change OCINumber attribute`s value on "Value"
  //   If attribute is not OCINumber, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsOCINumber(string Name, [In] OCINumber Value) {
    SetAsOCINumber(Name,Value);
  }

  //   Find OCIString value corresponding with specified attribute
  //   If attribute is not OCIString, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public IntPtr get_AttrAsOCIString(string Name) {
    IntPtr result;
    result=GetAsOCIString(Name);
    return result;
  }

  //   Change OCIString attribute`s value on "Value"
  //   If attribute is not OCIString, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsOCIString(string Name, IntPtr Value) {
    SetAsOCIString(Name,Value);
  }

  //   Returns value of attribute as TDateTime.
  //   If attribute is null, call returns 0. If attribute is not Date, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public TDateTime get_AttrAsDateTime(string Name) {
    TDateTime result = default(TDateTime);
    result=GetAsDateTime(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not Date, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsDateTime(string Name, TDateTime Value) {
    SetAsDateTime(Name,Value);
  }

  //   Returns value of attribute as Double.
  //   If attribute is null, call returns 0. If attribute is not Number, Float, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public Double get_AttrAsFloat(string Name) {
    double result = default(double);
    result=GetAsFloat(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not Number, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsFloat(string Name, Double Value) {
    SetAsFloat(Name,Value);
  }

  //   Returns value of attribute as Int32.
  //   If attribute is null, call returns 0. If attribute is not Number, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public Int32 get_AttrAsInteger(string Name) {
    int result = default(int);
    result=GetAsInteger(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not Number, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsInteger(string Name, Int32 Value) {
    SetAsInteger(Name,Value);
  }

  //   Returns value of attribute as Int64.
  //   If attribute is null, call returns 0. If attribute is not Number, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public Int64 get_AttrAsLargeInt(string Name) {
    long result = default(long);
    result=GetAsLargeInt(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not Number, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsLargeInt(string Name, Int64 Value) {
    SetAsLargeInt(Name,Value);
  }

  //   Returns value of attribute as String.
  //   If attribute is null, call returns "". If attribute is not AnsiString or WideString, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public String get_AttrAsString(string Name) {
    String result = default(String);
    result=GetAsString(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not AnsiString/WideString, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsString(string Name, [In] String Value) {
    SetAsString(Name,Value);
  }

  //   Returns value of attribute as AnsiString
  //   If attribute is null, call returns empty value. If attribute is not a string, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public AnsiString get_AttrAsAnsiString(string Name) {
    AnsiString result = default(AnsiString);
    result=GetAsAnsiString(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not a string, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsAnsiString(string Name, [In] AnsiString Value) {
    SetAsAnsiString(Name,Value);
  }

  //   Returns value of attribute as WideString
  //   If attribute is null, call returns "". If attribute is not a string, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public String get_AttrAsWideString(string Name) {
    String result = default(String);
    result=GetAsWideString(Name);
    return result;
  }

  //   Change attribute`s value on Value.
  //   If attribute is not a string, EConvertError is raised
  [System.Runtime.CompilerServices.SpecialName]
  public void set_AttrAsWideString(string Name, [In] String Value) {
    SetAsWideString(Name,Value);
  }

  //   Get attribute as Oracle Object. If Name is not Object, raise EConvertError
  [System.Runtime.CompilerServices.SpecialName]
  public TOraObject get_AttrAsObject(string Name) {
    TOraObject result;
    result=GetAsObject(Name);
    return result;
  }

  //   Get attribute as Array. If Name is not array, raise EConvertError
  [System.Runtime.CompilerServices.SpecialName]
  public TOraArray get_AttrAsArray(string Name) {
    TOraArray result;
    result=GetAsArray(Name);
    return result;
  }

  //   Get attribute as LOB. If Name is not LOB, raise EConvertError
  [System.Runtime.CompilerServices.SpecialName]
  public TOraLob get_AttrAsLob(string Name) {
    TOraLob result;
    result=GetAsLob(Name);
    return result;
  }

  //   Get attribute as TimeStamp or TimeStampTZ or TimeStampLTZ. If Name is not TimeStamp/TimeStampTZ/TimeStampLTZ, raise EConvertError
  [System.Runtime.CompilerServices.SpecialName]
  public TOraTimeStamp get_AttrAsTimeStamp(string Name) {
    TOraTimeStamp result;
    result=GetAsOraTimeStamp(Name);
    return result;
  }

  //   Get attribute as Interval. If Name is not Interval, raise EConvertError
  [System.Runtime.CompilerServices.SpecialName]
  public TOraInterval get_AttrAsInterval(string Name) {
    TOraInterval result;
    result=GetAsOraInterval(Name);
    return result;
  }

  //   Object`s structure is connected to TOraObject by specifying ObjectType. Object can have no ObjectType.
  [System.ComponentModel.Browsable(false)]
  public TOraType ObjectType {
    get {
      TOraType result = default(TOraType);
      result=FObjectType;
      return result;
    }
    // Assigning a different type, including null as Disconnect does, frees the current instance
    // and child wrappers first.
    set {
      SetObjectType(value);
    }
  }

  //   OCI service context the object is associated with
  [System.ComponentModel.Browsable(false)]
  public IntPtr OCISvcCtx {
    get {
      IntPtr result;
      result=FSvcCtx;
      return result;
    }
    // The environment and Unicode flag are re-read only when the handle changes.
    set {
      SetOCISvcCtx(value);
    }
  }

  //   Error handle used by OCI calls
  [System.ComponentModel.Browsable(false)]
  public IntPtr OCIError {
    get {
      IntPtr result;
      result=FOCIError;
      return result;
    }
    // Every later Check reports through this handle; SetOCISvcCtx refills it only when it is zero.
    set {
      FOCIError=value;
    }
  }

  //   OCI instance. AllocObject/FreeObject functions (de)allocate memory for it
  [System.ComponentModel.Browsable(false)]
  public IntPtr Instance {
    get {
      IntPtr result;
      result=GetFInstance();
      return result;
    }
    set {
      // Unlike the Indicator setter, this frees the old instance and children before storing the
      // pointer.
      SetInstance(value);
    }
  }

  //   Object indicator
  [System.ComponentModel.Browsable(false)]
  public IntPtr Indicator {
    get {
      IntPtr result;
      result=GetFIndicator();
      return result;
    }
    set {
      // Writes the cell directly, with no freeing or validation.
      SetFIndicator(value);
    }
  }

  //   Memory holding the instance pointer
  [System.ComponentModel.Browsable(false)]
  public IntPtr InstancePtr {
    get {
      IntPtr result;
      // Address of the cell itself, for callers that let OCI or another object write the instance
      // pointer.
      result=FInstancePtr;
      return result;
    }
  }

  //   Memory holding the indicator pointer
  [System.ComponentModel.Browsable(false)]
  public IntPtr IndicatorPtr {
    get {
      IntPtr result;
      // Goes through the virtual GetIndicatorPtr, so a subclass can supply a different cell.
      result=GetIndicatorPtr();
      return result;
    }
  }

  //   Whether object is NULL or not. If object is NULL, it should not be accessed.
  [System.ComponentModel.Browsable(false)]
  public bool IsNull {
    get {
      bool result = default(bool);
      result=GetIsNull();
      return result;
    }
    set {
      // Writes -1 or 0 into the top-level indicator; see SetIsNull for when allocation happens
      // first.
      SetIsNull(value);
    }
  }

  //   When enabled, object is created automatically on any request to it
  //   Default value is TRUE;
  [System.ComponentModel.Browsable(false)]
  public bool AutoCreate {
    get {
      bool result = default(bool);
      result=FAutoCreate;
      return result;
    }
    set {
      // Only CheckAlloc reads this flag; when false, unallocated objects raise instead of
      // allocating.
      FAutoCreate=value;
    }
  }

  //   Whether the instance was allocated by this object
  [System.ComponentModel.Browsable(false)]
  public bool NativeInstance {
    get {
      bool result = default(bool);
      result=FNativeInstance;
      return result;
    }
    set {
      // True makes FreeObject release the current instance through OCI; false makes it forget the
      // instance without freeing.
      FNativeInstance=value;
    }
  }
}
}
