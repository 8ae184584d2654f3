/*
 * Reads and writes attributes of an OCI object instance, named by paths such as A.B[2].C, and
 * manages wrappers for its nested parts. GetAttribute walks a path from FInstance and FIndicator,
 * moving both pointers by attribute offsets, into collection elements and through sub-object
 * pointers. Getters call it plainly. Setters call it with AutoAlloc and MakeNotNull so the path
 * exists and is not null before they write in place. GetChildObject creates wrappers on first use
 * and caches them in FObjects by attribute number, and FreeObjects frees them. FNativeInstance
 * marks instances from AllocNewObject, the only ones FreeObject frees.
 */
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

namespace Devart.Odac
{
// The members of OraDbObject that its callers use and OraDbObject.cs lacks, as the UniDac
// provider's TOraObject has them.
public partial class OraDbObject
{
  /// <summary>
  /// An instance this wrapper allocated goes to OCIObjectFree with the force flag, except when
  /// FCached is set or the type is no longer Valid. A borrowed instance is only forgotten. Both
  /// paths clear FInstance and FIndicator, and FreeChild also frees the cached child wrappers.
  /// </summary>
  public virtual void FreeObject(bool FreeChild=true){ if (FNativeInstance && FInstance!=IntPtr.Zero) {
    if (!FCached && FObjectType.Valid) OraCall.OCIObjectFree(FOCIEnv,FOCIError,FInstance,OCI_OBJECTFREE_FORCE);
    FInstance=IntPtr.Zero; FIndicator=IntPtr.Zero;
    FNativeInstance=false;
  } else {FInstance=IntPtr.Zero; FIndicator=IntPtr.Zero;}
  if (FreeChild) FreeObjects(); }

  /// <summary>
  /// A dotted name is resolved one level at a time: the part before the first dot names an object
  /// attribute, and the rest goes to that object's GetComplexAttribute. Example: ADDR.CITY has its
  /// dot at position 5. ADDR is taken, and CITY, 9 - 5 = 4 characters from position 6, goes to the
  /// child.
  /// </summary>
  internal TSharedObject GetComplexAttribute([In] string Name) {
    TSharedObject result = default(TSharedObject);
    int TempPos=0;
    TempPos=DelphiSystem.Pos(".",Name);
    if (TempPos > 0) result=GetAsObject(DelphiSystem.Copy(Name,1,TempPos-1)).GetComplexAttribute(DelphiSystem.Copy(Name,TempPos+1,(!String.IsNullOrEmpty(Name)) ? (Name.Length - TempPos) : 0));
    else {
      CheckAlloc(true);
      TAttribute AttrPath=ObjectType.AttributeByName(Name);
      int ArrayIndex=-1;
      // A name starting with [n] selects collection element n. A missing ] raises an error.
      int TempBPos=DelphiSystem.Pos("[",Name);
      if (TempBPos==1) {
        int TempEPos=DelphiSystem.Pos("]",Name);
        if (TempEPos > 0) ArrayIndex=SysUtils.StrToInt(DelphiSystem.Copy(Name,2,TempEPos - 2));
        else
          OraError.RaiseError("Invalid attribute name");
      }
      result=GetChildObject(AttrPath,ArrayIndex);
    }
    return result;
  }

  /// <summary>
  /// Walks a path from this instance and returns, in Value and Indicator, pointers to the final
  /// attribute's data and null indicator, with Ind holding that indicator's value. A missing
  /// element or absent sub-object ends the walk early with zero pointers. AutoAlloc creates missing
  /// collection elements and sub-objects on the way. MakeNotNull writes 0 into each indicator
  /// passed, which setters need before writing.
  /// </summary>
  protected internal void GetAttribute(string Name, ref IntPtr Value, ref short Ind, ref IntPtr Indicator, bool AutoAlloc=false, bool MakeNotNull=false) {
    CheckAlloc(true);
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
    OraObjectType ot=ObjectType;
    bool NextNull;
    // NextNull stays true while every level so far is not null. Once a level is null, deeper
    // indicators are not read and Ind is reported as -1.
    if (MakeNotNull) { Marshal.WriteInt16(FIndicator,0); NextNull=true; } else
      NextNull=!IsNull;
    do {
      Name=SysUtils.TrimLeft(Name);
      p2=DelphiSystem.Pos(".",Name);
      p1=DelphiSystem.Pos("[",Name);
      // A segment starting with [ indexes the current collection. Example: for [2].X, ] is at
      // position 3, the following dot moves i to 4, and Name becomes X.
      if (p1==1) { // '[' char in beginning
        i=DelphiSystem.Pos("]",Name);
        if (i > 0) ArrayIndex=SysUtils.StrToInt(DelphiSystem.Copy(Name,2,i - 2));
        else {
          OraError.RaiseError("Invalid attribute name");
          ArrayIndex=-1;
        }
        if (i + 1 <= (!String.IsNullOrEmpty(Name) ? Name.Length : 0) && Name[i + 1-1]=='.') i=i + 1;
        Name=DelphiSystem.Copy(Name,i + 1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0); // rest of the name
        // A collection type describes its element as attribute 0.
        Attr=ot[0];
        if (Attr==null) OraError.RaiseError("Invalid attribute name");
        if (AutoAlloc) {
          // Grows the collection with null elements up to ArrayIndex. Example: size 2 and index 4
          // append elements 2, 3 and 4.
          Check(OraCall.OCICollSize(FOCIEnv,FOCIError,Value,ref Count));
          if (ArrayIndex >= Count) {
            for (int j=Count; j <= ArrayIndex; j++) {
              switch (Attr.DataType) {
                case dtDateTime:
                  ElemPtr=OraObjects.NullOCIDate; break;
                case dtInteger: case dtFloat: case dtLargeint:
                  ElemPtr=OraObjects.NullOCINumber; break;
                case dtString: case dtWideString:
                  ElemPtr=OraObjects.NullOCIString; break;
                case dtObject:
                  // An object element needs a temporary buffer of the type's DataSize, which is
                  // freed right after the append below.
                  ElemPtr=Marshal.AllocHGlobal(((OraObjectType)Attr.ObjectType).DataSize); break;
                default:
                  ElemPtr=IntPtr.Zero;
                  DelphiSystem.Assert(DelphiSystem.LoadResString(typeof(DAConsts),"Devart.Dac.DAConsts:SUnknownDataType"),SourceFile,1751);
                  break;
              }
              Check(OraCall.OCICollAppend(FOCIEnv,FOCIError,ElemPtr,OraObjects.NullIndStruct,Value));
              if (Attr.DataType==dtObject) Marshal.FreeHGlobal(ElemPtr);
            }
          }
        }
        // Value and Indicator now point at the element. A missing element ends the walk with Ind
        // -1 and zero pointers.
        Check(OraCall.OCICollGetElem(FOCIEnv,FOCIError,Value,ArrayIndex,ref ElemExists,ref Value,ref Indicator));
        if (ElemExists==1) {
          if (MakeNotNull) { Ind=0; Marshal.WriteInt16(Indicator,Ind); } else
            Ind=Marshal.ReadInt16(Indicator);
        } else {
          Ind=-1; Value=IntPtr.Zero; Indicator=IntPtr.Zero;
          break;
        }
        // When more path follows, the walk continues in the element's type.
        if (!String.IsNullOrEmpty(Name)) ot=Attr.ObjectType as OraObjectType;
      } else {
        // A named segment ends at a dot that comes before any [, otherwise at the [, otherwise at
        // the end. Example: A.B[1] splits into A and B[1], then B and [1], and the next pass
        // handles [1]. The loop ends once a pass sees no dot and either no [ or an empty remaining
        // name.
        if (p2 > 0 && (p2 < p1 || p1==0)) { s=DelphiSystem.Copy(Name,1,p2 - 1); Name=DelphiSystem.Copy(Name,p2 + 1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0); }
        else {
          if (p1 > 0) { s=DelphiSystem.Copy(Name,1,p1 - 1); Name=DelphiSystem.Copy(Name,p1,(!String.IsNullOrEmpty(Name)) ? Name.Length : 0); }
          else {
            s=Name; Name=""; // Only one name
          }
        }
        Attr=ot.FindAttribute(s);
        if (Attr==null) OraError.RaiseError("Invalid attribute name");
        // Attribute offsets are relative to the start of the current instance and of its indicator
        // struct.
        Value=MemUtils.PtrOffset(Value,Attr.Offset);
        Indicator=MemUtils.PtrOffset(Indicator,Attr.IndicatorOffset);
        bool ks;
        // ks is true when the attribute's indicator is not 0. With MakeNotNull it is cleared, and
        // the walk stays on the not-null path.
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
          ot=Attr.ObjectType as OraObjectType;
          // Collections and non-final object types are held in the instance by pointer, so the
          // slot is dereferenced to reach the sub-object.
          if (ot.DataType >= dtArray && ot.DataType <= dtTable || !ot.FFinal) {
            if (Value!=IntPtr.Zero) {
              IntPtr FObject=Marshal.ReadIntPtr(Value);
              if (ot.DataType==dtObject) {
                OraDbObject NewChild=null;
                // A sub-object whose indicator is set gets an instance only with AutoAlloc: the
                // cached child wrapper allocates one, and its pointer is written into the parent's
                // slot. Without AutoAlloc, FObject becomes zero and the walk stops below.
                if (ks) {
                  if (AutoAlloc) {
                    NewChild=(object)GetChildObject(Attr) as OraDbObject;
                    if (NewChild.FInstance==IntPtr.Zero) NewChild.AllocNewObject();
                    FObject=NewChild.FInstance;
                    Marshal.WriteIntPtr(Value,FObject);
                  } else FObject=IntPtr.Zero;
                }
                {
                  IntPtr FObjIndPtr;
                  if (FObject!=IntPtr.Zero) {
                    if (NewChild!=null) FObjIndPtr=NewChild.FIndicatorPtr;
                    else
                      FObjIndPtr=MemUtils.OrdinalToPtr(ref Indicator);
                    try {
                      // OCIObjectGetInd gives the sub-object's own indicator struct, which
                      // replaces Indicator so later offsets apply to it.
                      Check(OraCall.OCIObjectGetInd(FOCIEnv,FOCIError,FObject,FObjIndPtr));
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
          // A zero Value means the sub-object is absent, so the walk stops.
          if (Value==IntPtr.Zero) break;
        }
      }
    } while (!(p2==0 && (p1==0 || String.IsNullOrEmpty(Name))));
  }

  /// <summary>
  /// A top-level wrapper allocates its own instance if it has none and fetches its indicator struct
  /// if missing. A freshly created plain object is marked null with -1. A wrapper owned by a parent
  /// instead asks the parent, through ChildAlloc, to point it at its slot in the parent instance.
  /// </summary>
  public virtual void AllocObject(){ CheckType();
    CheckSession();
    if (FOwner==null) {
      bool ANewInstance;
      // if only indicator not allocated than just get indicator
      if (FInstance==IntPtr.Zero) {AllocNewObject(); ANewInstance=true; } else
        ANewInstance=false;
      if (FIndicator==IntPtr.Zero && FInstance!=IntPtr.Zero) Check(OraCall.OCIObjectGetInd(FOCIEnv,FOCIError,FInstance,FIndicatorPtr));
      // a newly allocated object is NULL
      if (FObjectType.DataType==dtObject & ANewInstance) Marshal.WriteInt16(FIndicator,-1);
    }
    else FOwner.ChildAlloc(this);
  }

  /// <summary>
  /// A non-empty TypeName replaces the object type before allocation. An empty one keeps the
  /// current type.
  /// </summary>
  public virtual void AllocObject(string TypeName){ CheckSession();
    if (!String.IsNullOrEmpty(TypeName)){
      SetObjectType(new OraObjectType(FSvcCtx,TypeName)); ObjectType.Release(); }
    AllocObject(); }

  /// <summary>
  /// Reads the OCIDate by value from the attribute's data without checking its null state. Non-date
  /// attributes raise EConvertError.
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
      default: throw new EConvertError("Cannot convert type to OraDate");
    }
    return result;
  }

  /// <summary>
  /// Setters share one pattern: GetAttribute with AutoAlloc and MakeNotNull builds the path and
  /// clears its null indicators. The value is then written in place into the attribute's memory.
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
      default: throw new EConvertError("Cannot convert type to OraDate");
    }
  }

  /// <summary>
  /// Copies the 22 raw bytes of a NUMBER attribute into a new OCINumber.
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
      default: throw new EConvertError("Cannot convert type to OraNumber");
    }
    return result;
  }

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
      default: throw new EConvertError("Cannot convert type to OraNumber");
    }
  }

  /// <summary>
  /// Returns the OCIString pointer stored in the attribute slot, not a copy of its text.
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

  internal void SetAsOCIString(string Name, IntPtr Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr;
    Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtString: case dtWideString:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        // OCIStringAssign copies Value's content into the attribute's own string.
        Check(OraCall.OCIStringAssign(FOCIEnv,FOCIError,Value,AttrVal));
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
  }

  /// <summary>
  /// Reads by subtype: a binary float is four bytes read as a Single, and a binary double is eight
  /// bytes read as a Double. Anything else is an OCI NUMBER converted with OCINumberToReal. When
  /// this[Name] is true, the result is 0 without reading.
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
              Check(OraCall.OCINumberToReal(FOCIError,AttrVal,8,ref result)); break;
          }
          break;
        default: throw new EConvertError("Cannot convert type to OraNumber");
       }
    } else result=0;
    return result;
  }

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
            // A double outside Single range becomes infinity when narrowed and is rejected, as is
            // NaN. Example: 1e39 narrows to infinity and throws OverflowException.
            if (Single.IsInfinity(AttrSingleValue) || Single.IsNaN(AttrSingleValue)) throw new OverflowException();
            AttrValue=BitConverter.GetBytes(AttrSingleValue);
            Marshal.Copy(AttrValue,0,AttrVal,4); break;
          case dtBDouble:
            Marshal.WriteInt64(AttrVal,BitConverter.DoubleToInt64Bits(Value)); break;
          default:
            Check(OraCall.OCINumberFromReal(FOCIError,ref Value,8,AttrVal)); break;
        }
        break;
      default: throw new EConvertError("Cannot convert type to OraNumber");
    }
  }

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
              // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2.
              // It throws OverflowException outside Int32 range.
              result=Convert.ToInt32(BitConverter.ToSingle(AttrValue,0)); break;
            case dtBDouble:
              result=Convert.ToInt32(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(AttrVal))); break;
            default:
              // OCINumberToInt is asked for a 4-byte signed integer, which the cast below keeps.
              Check(OraCall.OCINumberToInt(FOCIError,AttrVal,4,OCI_NUMBER_SIGNED,ref ResInt));
              result=(Int32)ResInt; break;
          }
          break;
        default: throw new EConvertError("Cannot convert type to OraNumber");
       }
    } else result=0;
    return result;
  }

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
            // Every Int32 is within Single range, but a Single keeps 24 significant bits, so
            // 16777217 is stored as 16777216.
            AttrSingleValue=(float)(double)Value;
            AttrValue=BitConverter.GetBytes(AttrSingleValue);
            Marshal.Copy(AttrValue,0,AttrVal,4); break;
          case dtBDouble:
            // The int widens to double exactly, and its bits are stored unchanged.
            Marshal.WriteInt64(AttrVal,BitConverter.DoubleToInt64Bits(Value)); break;
          default:
            ResInt=Value;
            Check(OraCall.OCINumberFromInt(FOCIError,ref ResInt,4,OCI_NUMBER_SIGNED,AttrVal)); break;
        }
        break;
      default: throw new EConvertError("Cannot convert type to OraNumber");
    }
  }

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
              // Same path as GetAsInteger, but OCI is asked for an 8-byte signed integer.
              Check(OraCall.OCINumberToInt(FOCIError,AttrVal,8,OCI_NUMBER_SIGNED,ref ResInt));
              result=ResInt; break;
          }
          break;
        default: throw new EConvertError("Cannot convert type to OraNumber");
       }
    } else result=0;
    return result;
  }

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
            Check(OraCall.OCINumberFromInt(FOCIError,ref Value,8,OCI_NUMBER_SIGNED,AttrVal)); break;
        }
        break;
      default: throw new EConvertError("Cannot convert type to OraNumber");
    }
  }

  /// <summary>
  /// The text is read from the OCIString as ANSI or UTF-16 according to the attribute type, then
  /// stored as Encoding.Default bytes. A true this[Name] gives null Data.
  /// </summary>
  internal AnsiString GetAsAnsiString(string Name) {
    AnsiString result = new AnsiString();
    if (!this[Name]) {
      IntPtr AttrVal=get_AttrAsOCIString(Name);
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtString:
          result.Data=AnsiBytes(Marshal.PtrToStringAnsi(OraCall.OCIStringPtr(FOCIEnv,AttrVal)));
          break;
        case dtWideString:
          result.Data=AnsiBytes(Marshal.PtrToStringUni(OraCall.OCIStringPtr(FOCIEnv,AttrVal)));
          break;
      }
    } else result.Data=null;
    return result;
  }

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
        // The string is resized to the byte length plus one, and the text is assigned only if the
        // resize returned 0. Temp is freed before Check, so neither failure leaks it.
        ResI=OraCall.OCIStringResize(FOCIEnv,FOCIError,Convert.ToUInt32((Value.Data!=null ? Value.Data.Length : 0)+1),AttrVal);
        if (ResI==0) ResI=OraCall.OCIStringAssignText(FOCIEnv,FOCIError,Temp,Convert.ToUInt32(Value.Data!=null ? Value.Data.Length : 0),AttrVal);
        MemUtils.FreeString(Temp);
        Check(ResI);
        break;
      case dtWideString:
        // For a wide attribute, the bytes are decoded to a string and passed to the wide setter.
        set_AttrAsWideString(Name,AnsiText(Value.Data));
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
  }

  internal String GetAsWideString(string Name) {
    String result = default(String);
    if (!this[Name]) {
      IntPtr AttrVal=get_AttrAsOCIString(Name);
      TAttribute Attr;
      Attr=ObjectType.AttributeByName(Name);
      switch (Attr.DataType) {
        case dtString:
          result=Marshal.PtrToStringAnsi(OraCall.OCIStringPtr(FOCIEnv,AttrVal));
          break;
        case dtWideString:
          result=Marshal.PtrToStringUni(OraCall.OCIStringPtr(FOCIEnv,AttrVal));
          break;
      }
    } else result="";
    return result;
  }

  internal void SetAsWideString(string Name, [In] string Value) {
    IntPtr AttrVal=IntPtr.Zero;
    IntPtr AttrInd=IntPtr.Zero;
    short AttrBlank=0;
    TAttribute Attr=ObjectType.AttributeByName(Name);
    switch (Attr.DataType) {
      case dtString:
        AnsiString AnsiValue=new AnsiString();
        AnsiValue.Data=AnsiBytes(Value);
        // For an ANSI attribute, the text becomes Encoding.Default bytes and goes through the ANSI
        // setter.
        set_AttrAsAnsiString(Name,AnsiValue);
        break;
      case dtWideString:
        GetAttribute(Name,ref AttrVal,ref AttrBlank,ref AttrInd,true,true);
        if (AttrVal==IntPtr.Zero) DelphiSystem.Assert("Assertion failure",SourceFile,2771);
        IntPtr Temp=Marshal.StringToHGlobalUni(Value);
        // The length is in bytes, two per UTF-16 character, so abc passes 6.
        int ResI=OraCall.OCIStringAssignText(FOCIEnv,FOCIError,Temp,Convert.ToUInt32((Value!=null ? Value.Length : 0)<<1),AttrVal);
        MemUtils.FreeString(Temp);
        Check(ResI);
        break;
      default: throw new EConvertError("Cannot convert type to OCIString");
    }
  }

  /// <summary>
  /// Data type codes compared with TAttribute.DataType and OraObjectType.DataType. The range tests
  /// rely on dtObject 15, dtReference 16, dtArray 17 and dtTable 18 being consecutive.
  /// </summary>
  private const int dtDateTime=8;

  private const int dtInteger=4;

  private const int dtFloat=5;

  private const int dtLargeint=11;

  private const int dtString=1;

  private const int dtWideString=25;

  private const int dtObject=15;

  private const int dtArray=17;

  private const int dtTable=18;

  private const int dtBFloat=118;

  private const string SourceFile="D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas";

  /// <summary>
  /// Returns the wrapper for an attribute or collection element, creating it on first request and
  /// caching it in FObjects. Scalar types give null.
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
      // Element n is addressed by the path [n] and cached at slot n, since Index is n + 1 and the
      // slot is Index - 1.
      AttrPath="["+SysUtils.IntToStr(ArrayIndex)+"]";
      Index=ArrayIndex + 1;
    }
    // Object, reference, array and table attributes, codes 15 to 18, get wrappers that share this
    // service context and point back here through FOwner.
    if (Attr.DataType >= dtObject && Attr.DataType <= dtTable) {
      if (FObjects!=null && Index<=FObjects.Count) Obj2=FObjects.get_Items(Index-1) as TSharedObject; else
        Obj2=null;
      if (Obj2==null) {
        if (FObjects==null) FObjects=new TList();
        switch (Attr.DataType) {
          case dtObject:
            Obj2=new OraDbObject((OraObjectType)Attr.ObjectType);
            break;
          case dtReference:
            Obj2=new OraRef((OraObjectType)Attr.ObjectType);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            if (Val==IntPtr.Zero) ((OraRef)Obj2).OCIRef=IntPtr.Zero; else
              ((OraRef)Obj2).OCIRef=Marshal.ReadIntPtr(Val);
            // A reference read from the slot is pinned at once when not null.
            if (!((OraRef)Obj2).IsNull) ((OraRef)Obj2).Pin();
            break;
          case dtArray:
            Obj2=new OraCollection3((OraObjectType)Attr.ObjectType);
            break;
          case dtTable:
            Obj2=new NestedTable((OraObjectType)Attr.ObjectType);
            break;
          default: throw new EConvertError("Cannot convert type to Object");
        }
        ((OraDbObject)Obj2).FOwner=this;
        ((OraDbObject)Obj2).OCISvcCtx=FSvcCtx;
        // The list is grown to one past Index before the slot is set. Slots never requested stay
        // null, and FreeObjects skips them.
        if (Index > FObjects.Count) FObjects.Count=Index + 1;
        FObjects.set_Items(Index-1,Obj2);
        // Requesting an object attribute marks it not null in this instance.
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
            Obj2=new OraCompressedBlob(FSvcCtx);
            // Memo attributes are read as Unicode LOBs. The LOB content is read only when the
            // indicator is 0.
            if (Attr.DataType==dtMemo || Attr.DataType==dtWideMemo) ((OraCompressedBlob)Obj2).IsUnicode=true;
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((OraCompressedBlob)Obj2).OCILobLocator=Marshal.ReadIntPtr(Val);
            if (Ind==0) ((OraCompressedBlob)Obj2).ReadLob();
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
            Obj2=new LobFile(FSvcCtx);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((LobFile)Obj2).OCILobLocator=Marshal.ReadIntPtr(Val);
            // A file LOB is opened, read and closed at once, so the wrapper holds the content
            // without keeping the file open.
            if (Ind==0) { ((LobFile)Obj2).Open(); ((LobFile)Obj2).ReadLob(); ((LobFile)Obj2).Close(); }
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
            // Timestamp and interval wrappers take the descriptor pointer from the slot and their
            // null state from the indicator.
            Obj2=new OciDateTime(Attr.DataType);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((OciDateTime)Obj2).OCIDateTime=Marshal.ReadIntPtr(Val);
            ((OciDateTime)Obj2).IsNull=Ind!=0;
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
            Obj2=new Interval2(Attr.DataType);
            GetAttribute(AttrPath,ref Val,ref Ind,ref Indicator,false,false);
            ((Interval2)Obj2).OCIInterval=Marshal.ReadIntPtr(Val);
            ((Interval2)Obj2).IsNull=Ind!=0;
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

  /// <summary>
  /// Creates the instance with OCIObjectNew for session duration, using the type's code for plain
  /// objects and the named-collection code otherwise. It marks the instance as owned so FreeObject
  /// will free it.
  /// </summary>
  protected internal void AllocNewObject() {
    ushort ATypeCode;
    if (FObjectType.DataType==dtObject) ATypeCode=(ushort)FObjectType.FTypeCode; else ATypeCode=OCI_TYPECODE_NAMEDCOLLECTION;
    IntPtr Instance=IntPtr.Zero;
    Check(OraCall.OCIObjectNew(FOCIEnv,FOCIError,FSvcCtx,ATypeCode,FObjectType.hType,IntPtr.Zero,OCI_DURATION_SESSION,OCI_TRUE,ref Instance));
    FInstance=Instance;
    FNativeInstance=true;
  }

  private const int OCI_OBJECTFREE_FORCE=1;

  /// <summary>
  /// Finds the child by its slot in FObjects and resolves the same-numbered attribute of this type
  /// with AutoAlloc. It then points the child at that slot's data and indicator.
  /// </summary>
  protected internal virtual void ChildAlloc(OraDbObject Child) {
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

  /// <summary>
  /// Children are freed from the front and removed one at a time. Setting FObjects to null lets
  /// GetChildObject start a new list later.
  /// </summary>
  protected internal void FreeObjects() {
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

  /// <summary>
  /// Empty text maps to null bytes, and null or empty bytes map to empty text, both in the system
  /// default encoding.
  /// </summary>
  private static byte[] AnsiBytes(string Value) {
    if (String.IsNullOrEmpty(Value)) return null;
    return Encoding.Default.GetBytes(Value);
  }

  private static string AnsiText(byte[] Value) {
    if (Value==null || Value.Length==0) return "";
    return Encoding.Default.GetString(Value);
  }

  private const int OCI_DURATION_SESSION=10;

  private const int OCI_NUMBER_SIGNED=2;

  private const int OCI_TRUE=1;

  private const int OCI_TYPECODE_NAMEDCOLLECTION=122;

  private const int dtBDouble=119;

  private const int dtBFile=104;

  private const int dtBlob=102;

  private const int dtCFile=105;

  private const int dtIntervalDS=113;

  private const int dtIntervalYM=112;

  private const int dtMemo=103;

  private const int dtReference=16;

  private const int dtTimeStamp=109;

  private const int dtTimeStampLTZ=111;

  private const int dtTimeStampTZ=110;

  private const int dtWideMemo=123;
}
}
