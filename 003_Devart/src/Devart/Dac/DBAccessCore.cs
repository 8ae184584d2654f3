/*
 * Defines monitor event messages that pack and unpack themselves in a fixed field order. It also
 * defines a call stack tree node and the parameter and macro collections used by the data-access
 * components. TEventStartMessage and TEventEndMessage build on TEventMessage and write each array
 * as a count followed by its entries, so each Read method must mirror its Write method field for
 * field. TMacros is tied to an owner: scanning SQL rebuilds the macro list, and item updates make
 * the owning dataset or SQL object reprocess its text. Expand then substitutes macro values into
 * SQL, using the same token rules that Scan uses to find names.
 */
namespace Devart.Dac {

using System;
using System.ComponentModel;
using System.Security;
using System.Runtime.InteropServices;
using System.Data;

using Elrevia.Vcl;
using Elrevia.Delphi;

  [Elrevia.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
  public partial class TEventStartMessage : TEventMessage {

    public int EventID;
    public uint StartTime;
    public int ObjectID;
    public string ObjectName;
    public int ObjectType;
    public string ObjectTypeName;
    public int ParentID;
    public string ParentName;
    public int ParentType;
    public string ParentTypeName;
    public string SQL;
    public TMsgSQLParam[] Params;
    public string[] CallStack;
    /// <summary>
    /// SenderObject, EndEvent and CallStackItem are not part of Write or Read, so they do not
    /// travel with the packed message.
    /// </summary>
    public TEventSender SenderObject;
    public TEventEndMessage EndEvent;
    public TCallStackItem CallStackItem;

    public TEventStartMessage()  {
      // Sets the message type code that separates this message from TEventEndMessage, which sets
      // 5.
      MessageType = 4;
    }

    public override void Write(TMessagePacker Packer) {
      base.Write(Packer);
      Packer.WriteInteger(EventID);
      // StartTime is unsigned and is written through the integer writer by a cast. Read takes it
      // back with ReadCardinal, so values above int.MaxValue keep their bit pattern.
      Packer.WriteInteger(((int)StartTime));
      Packer.WriteInteger(ObjectID);
      Packer.WriteString(ObjectName);
      Packer.WriteInteger(ObjectType);
      Packer.WriteString(ObjectTypeName);
      Packer.WriteInteger(ParentID);
      Packer.WriteString(ParentName);
      Packer.WriteInteger(ParentType);
      Packer.WriteString(ParentTypeName);
      Packer.WriteString(SQL);

      // A null array is packed as a count of zero, so the reader always finds a count before the
      // entries. Each entry is four strings in the order Name, DataType, ParamType, Value.
      int ParamCount = Params != null ? Params.Length : 0;
      Packer.WriteInteger(ParamCount);
      for (int I = 0; I < ParamCount; I++) {
        Packer.WriteString(Params[I].Name);
        Packer.WriteString(Params[I].DataType);
        Packer.WriteString(Params[I].ParamType);
        Packer.WriteString(Params[I].Value);
      }

      int CallStackCount = CallStack != null ? CallStack.Length : 0;
      Packer.WriteInteger(CallStackCount);
      for (int I = 0; I < CallStackCount; I++)
        Packer.WriteString(CallStack[I]);
    }

    /// <summary>
    /// Reads the fields in exactly the order Write produces them after the base fields. A change to
    /// one method must be mirrored in the other, or every later field is read from the wrong
    /// position.
    /// </summary>
    public override void Read(TMessageUnPacker Packer) {
      base.Read(Packer);
      Packer.ReadInteger(out this.EventID);
      Packer.ReadCardinal(out this.StartTime);
      Packer.ReadInteger(out this.ObjectID);
      Packer.ReadString(out this.ObjectName);
      Packer.ReadInteger(out this.ObjectType);
      Packer.ReadString(out this.ObjectTypeName);
      Packer.ReadInteger(out this.ParentID);
      Packer.ReadString(out this.ParentName);
      Packer.ReadInteger(out this.ParentType);
      Packer.ReadString(out this.ParentTypeName);
      Packer.ReadString(out this.SQL);

      int Count;
      Packer.ReadInteger(out Count);
      TMsgSQLParam[] OldParams = Params;
      // A negative count gives an empty array and the loop below does not run. The first min(old
      // length, count) old entries are copied across before their fields are overwritten from the
      // stream. For example, old length 3 and count 5 copies entries 0 to 2, then reads all 5.
      Params = new TMsgSQLParam[Count < 0 ? 0 : Count];
      if (Count > 0 && OldParams != null)
        System.Array.Copy(OldParams, Params, Math.Min(OldParams.Length, Count));
      for (int I = 0; I < Count; I++) {
        Packer.ReadString(out Params[I].Name);
        Packer.ReadString(out Params[I].DataType);
        Packer.ReadString(out Params[I].ParamType);
        Packer.ReadString(out Params[I].Value);
      }

      Packer.ReadInteger(out Count);
      string[] OldCallStack = CallStack;
      // Uses the same resize rule as Params, applied to the call stack strings; each slot is then
      // filled in order from the stream.
      CallStack = new string[Count < 0 ? 0 : Count];
      if (Count > 0 && OldCallStack != null)
        System.Array.Copy(OldCallStack, CallStack, Math.Min(OldCallStack.Length, Count));
      for (int I = 0; I < Count; I++)
        Packer.ReadString(out CallStack[I]);
    }
  }

  [Elrevia.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
  public partial class TEventSender {

    public int ID;
    public bool Deleted;
    public string Name;
    public int ObjectType;
    public string TypeName;
    public TEventSender Parent;
    public bool Highlighted;

    /// <summary>
    /// Free and the members below forward to TObjectHelper; the static ones take a factory object
    /// as Self instead of an instance.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(EventSenderFactory Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(EventSenderFactory Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(EventSenderFactory Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(EventSenderFactory Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(EventSenderFactory Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(EventSenderFactory Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(EventSenderFactory Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }

  [Elrevia.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
  public class TEventEndMessage : TEventMessage {

    public int EventID;
    public uint EndTime;
    public int Failed;
    public string ErrorText;
    public TMsgSQLParam[] Params;
    public int RowsAffected;

    public TEventEndMessage()  {
      // Message type code 5, paired with the 4 set by TEventStartMessage.
      MessageType = 5;
    }

    /// <summary>
    /// Packs EventID, EndTime, Failed and ErrorText, then the parameters as a count plus four
    /// strings each, and RowsAffected last; Read expects the same order.
    /// </summary>
    public override void Write(TMessagePacker Packer) {
      base.Write(Packer);
      Packer.WriteInteger(EventID);
      Packer.WriteInteger(((int)EndTime));
      Packer.WriteInteger(Failed);
      Packer.WriteString(ErrorText);

      int ParamCount = Params != null ? Params.Length : 0;
      Packer.WriteInteger(ParamCount);
      for (int I = 0; I < ParamCount; I++) {
        Packer.WriteString(Params[I].Name);
        Packer.WriteString(Params[I].DataType);
        Packer.WriteString(Params[I].ParamType);
        Packer.WriteString(Params[I].Value);
      }
      Packer.WriteInteger(RowsAffected);
    }

    public override void Read(TMessageUnPacker Packer) {
      base.Read(Packer);
      Packer.ReadInteger(out this.EventID);
      Packer.ReadCardinal(out this.EndTime);
      Packer.ReadInteger(out this.Failed);
      Packer.ReadString(out this.ErrorText);

      int Count;
      Packer.ReadInteger(out Count);
      TMsgSQLParam[] OldParams = Params;
      // Uses the same resize rule as TEventStartMessage.Read: a negative count gives an empty
      // array, and existing entries up to the new length are copied before being overwritten.
      Params = new TMsgSQLParam[Count < 0 ? 0 : Count];
      if (Count > 0 && OldParams != null)
        System.Array.Copy(OldParams, Params, Math.Min(OldParams.Length, Count));
      for (int I = 0; I < Count; I++) {
        Packer.ReadString(out Params[I].Name);
        Packer.ReadString(out Params[I].DataType);
        Packer.ReadString(out Params[I].ParamType);
        Packer.ReadString(out Params[I].Value);
      }
      // RowsAffected follows the parameter block, so it is read only after every parameter string
      // has been consumed.
      Packer.ReadInteger(out RowsAffected);
    }
  }

  [Elrevia.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
  public partial class TCallStackItem : IDisposable {

    /// <summary>
    /// Parent link, changed through SetParent so that the parent's Childs array gains this item.
    /// </summary>
    internal TCallStackItem FParent;
    public string Name;
    public TCallStackItem[] Childs;
    public bool Excluded;
    public bool Shortened;
    public bool Highlighted;
    protected internal bool Disposed_;

    /// <summary>
    /// Does nothing when Value equals the current parent. Otherwise _Assert is called if a parent
    /// is already set, the link is stored, and this item is appended to the new parent's Childs by
    /// copying into an array one element longer. For example, a parent with 2 children gets a
    /// 3-element array with this item at index 2.
    /// </summary>
    internal void SetParent(TCallStackItem Value) {
      if (!object.Equals(Value, FParent)) {
        if (FParent != null)
          Elrevia.Delphi.Units.System._Assert("Assertion failure", "d:\\Projects\\Delphi\\DBMonitor\\Source\\DBMonitorMessages.pas", 322);
        FParent = Value;
        if (Value != null) {
          TCallStackItem[] OldChilds = FParent.Childs;
          int NewLength = (OldChilds != null ? OldChilds.Length : 0) + 1;
          FParent.Childs = new TCallStackItem[NewLength];
          if (OldChilds != null)
            System.Array.Copy(OldChilds, FParent.Childs, OldChilds.Length);
          FParent.Childs[NewLength - 1] = this;
        }
      }
    }

    [
      System.ComponentModel.Browsable(false)
    ]
    public TCallStackItem Parent {
      get {
        TCallStackItem result = FParent;
        return result;
      }

      set {
        SetParent(value);
      }
    }

    /// <summary>
    /// Frees each child in Childs; Disposed_ keeps a second call from freeing them again.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        int ChildCount = Childs != null ? Childs.Length : 0;
        for (int I = 0; I < ChildCount; I++)
          Childs[I].Free();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// An item counts as hidden from the tree when it is Excluded or Shortened.
    /// </summary>
    public bool ExcludedFromTree() {
      return Excluded || Shortened;
    }

    /// <summary>
    /// Walks up the parent chain past Excluded items and returns the first one that is not
    /// excluded, or null once the chain ends. For C under B (Excluded) under A, C returns A.
    /// </summary>
    public TCallStackItem ParentNotExcluded() {
      TCallStackItem Result = Parent;
      while (Result != null && Result.Excluded)
        Result = Result.Parent;
      return Result;
    }

    /// <summary>
    /// Like ParentNotExcluded, but also skips Shortened ancestors through ExcludedFromTree; the
    /// null-conditional test ends the walk at the top of the chain.
    /// </summary>
    public TCallStackItem ParentNotExcludedFromTree() {
      TCallStackItem Result = Parent;
      while (Result?.ExcludedFromTree() == true)
        Result = Result.Parent;
      return Result;
    }

    /// <summary>
    /// These object-helper members forward to TObjectHelper the same way as in TEventSender.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(CallStackItemFactory Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(CallStackItemFactory Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(CallStackItemFactory Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(CallStackItemFactory Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(CallStackItemFactory Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(CallStackItemFactory Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(CallStackItemFactory Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }

  [Elrevia.Delphi.TUnitName("Devart.Dac.DBAccess")]
  public class TDAParams : TParams {

    protected internal MarshalByRefObject FOwner;
    /// <summary>
    /// When false, Update skips the base notification; only the owner constructor sets it to true.
    /// </summary>
    protected internal bool FNeedsUpdateItem;
    /// <summary>
    /// Starts as ctGenerated with the owner constructor; Update moves it from ctUserChecked to
    /// ctUsers.
    /// </summary>
    protected internal TParamsChangeType FParamsChangeType;

    internal TDAParam GetItem(int Index) {
      // The as cast yields null when the stored item is not a TDAParam.
      TDAParam Result = base[Index] as TDAParam;
      return Result;
    }

    internal void SetItem(int Index, TDAParam Value) {
      base[Index] = Value;
    }

    protected internal override MarshalByRefObject GetOwner() {
      MarshalByRefObject Result = FOwner;
      return Result;
    }

    /// <summary>
    /// The change type is updated before the flag check, so it moves to ctUsers even when the base
    /// Update is skipped.
    /// </summary>
    protected internal override void Update(TCollectionItem Item) {
      if (FParamsChangeType == TParamsChangeType.ctUserChecked) {
        FParamsChangeType = TParamsChangeType.ctUsers;
      }
      if (FNeedsUpdateItem) {
        base.Update(Item);
      }
    }

    /// <summary>
    /// Calls Disconnect on the ParamObject of each parameter that has one; parameters without one
    /// are skipped.
    /// </summary>
    protected internal void Disconnect() {
      TSharedObject FDataObject;
      for (int I = 0; I < Count; I++) {
        FDataObject = this[I].ParamObject;
        if (FDataObject != null) {
          FDataObject.Disconnect();
        }
      }
    }

    public TDAParams(MarshalByRefObject Owner) : base(TDAParam.ParamFactory.DAParamClassInstance) {
      FOwner = Owner;
      FNeedsUpdateItem = true;
      FParamsChangeType = TParamsChangeType.ctGenerated;
    }

    /// <summary>
    /// The parameterless and item-class constructors leave FOwner null, FNeedsUpdateItem false and
    /// FParamsChangeType at its default value.
    /// </summary>
    public TDAParams() {
    }

    public TDAParams(TCollectionItem.CollectionItemClass ItemClass) : base(ItemClass) {
    }

    public TDAParam ParamByName(
      [In] string Value) {
      // A found item that is not a TDAParam comes back as null.
      TDAParam Result = base.ParamByName(Value) as TDAParam;
      return Result;
    }

    public TDAParam FindParam(
      [In] string Value) {
      TDAParam Result = base.FindParam(Value) as TDAParam;
      return Result;
    }

    public TDAParam CreateParam(TFieldType FldType, [In] string ParamName, TParamType ParamType) {
      // The parameter is created as ftUnknown, and only then is FldType assigned through the
      // DataType property, so the type goes through that property's setter.
      TDAParam Result = base.CreateParam(TFieldType.ftUnknown, ParamName, ParamType) as TDAParam;
      Result.DataType = FldType;
      return Result;
    }

    [
      System.Runtime.CompilerServices.IndexerName("Items"),
      System.ComponentModel.Browsable(false)
    ]
    public new TDAParam this[int Index] {
      get {
        TDAParam result = GetItem(Index);
        return result;
      }

      set {
        SetItem(Index, value);
      }
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class DAParamsFactory : Elrevia.Delphi.ClassReference
    {
      public static DAParamsFactory Instance;
      public DAParamsFactory()
      {
        FInstanceTypeHandle = typeof(TDAParams).TypeHandle;
      }
      /// <summary>
      /// Creates the shared Instance and forces the class constructor of TDAParams to run before
      /// the factory is used.
      /// </summary>
      static DAParamsFactory()
      {
        Instance = new DAParamsFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAParams).TypeHandle);
      }
      /// <summary>
      /// Creates a TDAParams through the owner constructor, which sets FNeedsUpdateItem and
      /// ctGenerated.
      /// </summary>
      public virtual object CreateInstance(MarshalByRefObject Owner) { return new TDAParams(Owner); }
    }
  }

  [Elrevia.Delphi.TUnitName("Devart.Dac.DBAccess")]
  public partial class TMacros : TCollection {
    /// <summary>
    /// Parser class from which Scan and Expand create their parser; SetParserClass replaces it.
    /// </summary>
    protected internal TSQLParser.SqlParserClass FParserClass;

    internal MarshalByRefObject FOwner;

    /// <summary>
    /// Reads the stored Data property: a version byte, then one entry per existing item made of a
    /// name with a one-byte length and a value with a two-byte length. Each entry is matched by
    /// name through MacroByName.
    /// </summary>
    internal void ReadBinaryData(TStream Stream) {
      TMacro Macro;
      ushort RCount, Size;
      byte LEvolutionVersion = 0;
      bool ActiveValue = false;
      byte[] Buffer;
      string s;

      // Holds up to 1000 bytes plus the terminator written at index Size, so clamping to 1000
      // keeps that index inside the array.
      Buffer = new byte[1001];
      Stream.ReadBuffer(ref LEvolutionVersion, 1);
      // Version value 100 adds a one-byte count after the version and an Active byte after each
      // macro value.
      if (LEvolutionVersion == 100) {
        RCount = 0;
        Stream.ReadBuffer(ref RCount, 1);
      }
      for (int I = 0; I < Count; I++) {
        // Cleared before a one-byte read so the upper byte of the two-byte variable stays zero.
        Size = 0;
        Stream.ReadBuffer(ref Size, 1);
        if (Size > 1000)
          Size = 1000;
        Stream.ReadBuffer(Buffer, Size);
        Buffer[Size] = ((byte)0);
        // Text is decoded with the platform's default encoding.
        s = System.Text.Encoding.Default.GetString(Buffer, 0, Size);
        Macro = MacroByName(s);
        Stream.ReadBuffer(ref Size, 2);
        if (Size > 1000)
          Size = 1000;
        Stream.ReadBuffer(Buffer, Size);
        Buffer[Size] = ((byte)0);
        s = System.Text.Encoding.Default.GetString(Buffer, 0, Size);
        Macro.Value = s;
        if (LEvolutionVersion == 100) {
          Stream.ReadBuffer(ref ActiveValue, 1);
          Macro.Active = ActiveValue;
        }
      }
    }

    internal TMacro GetItem(int Index) {
      TMacro Result = base[Index] as TMacro;
      return Result;
    }

    internal void SetItem(int Index, TMacro Value) {
      base.SetItem(Index, Value);
    }

    internal void NotifyOwner(TMacro Item) {
      // Nothing is sent while updates are batched (UpdateCount above zero) or when there is no
      // owner.
      if (UpdateCount == 0 & FOwner != null) {
        if (FOwner is TCustomDADataSet) {
          TCustomDADataSet FDataSet = FOwner as TCustomDADataSet;
          // While the dataset is active, it reprocesses only when no item is given or the SQL text
          // contains the macro character directly followed by this macro's name; Pos returns 0
          // when that text is absent.
          if (!FDataSet.Active || Item == null || Elrevia.Delphi.Units.System.Pos(Devart.Dac.Units.DBAccess.MacroChar.ToString() + Item.Name, FDataSet.SQL.Text) != 0) {
            FDataSet.FCommand.ProcessSQLChanged(true, true);
          }
        }
        else {
          (FOwner as TCustomDASQL).ProcessSQLChanged(true, true);
        }
      }
    }

    protected internal override void AssignTo(MarshalByRefObject Dest) {

      // Another TMacros copies this list through its own Assign; any other destination goes to the
      // base handling.
      if (Dest is TMacros) {
        (Dest as TMacros).Assign(this);
      }
      else
        base.AssignTo(Dest);
    }

    protected internal override void DefineProperties(TFiler Filer) {
      // Registers a reader for Data and no writer, so macro data is loaded from that property but
      // not written through it.
      Filer.DefineBinaryProperty("Data", new TStreamProc(ReadBinaryData), null, false);
    }

    protected internal override MarshalByRefObject GetOwner() {
      MarshalByRefObject Result = FOwner;
      return Result;
    }

    /// <summary>
    /// Every item change notifies the owner after base processing; an item that is not a TMacro is
    /// passed as null, which makes an active dataset owner reprocess.
    /// </summary>
    protected internal override void Update(TCollectionItem Item) {
      base.Update(Item);
      NotifyOwner(Item as TMacro);
    }

    /// <summary>
    /// An inactive macro contributes an empty string, so Expand removes its reference from the SQL.
    /// </summary>
    protected internal virtual string GetMacroValue(TMacro Macro) {
      string Result;

      if (Macro.Active)
        Result = Macro.Value;
      else
        Result = "";

      return Result;
    }

    public TMacros(MarshalByRefObject Owner) : base(TMacro.MacroFactory.MacroClassInstance) {
      FOwner = Owner;
      // Starts with the default parser class until SetParserClass changes it.
      FParserClass = TSQLParser.SqlParserClass.SqlParserClassInstance;
    }

    /// <summary>
    /// Rebuilds the macro list from the names found after each macro character in SQL, keeping
    /// settings of macros that already exist.
    /// </summary>
    public void Scan(string SQL) {
      int Token;
      TSQLParser P;
      bool ValueOK;
      string s;
      TMacro CurMacro;
      string FMacroName;
      string MacroStr;

      // Text without the macro character cannot hold macros, so the list is emptied without
      // parsing.
      if (SQL.IndexOf(Devart.Dac.Units.DBAccess.MacroChar) == -1)
        Clear();
      else {
        // The temporary list has no owner, so its updates never notify a dataset while it is
        // filled.
        TMacros FTempMacros = new TMacros(null);
        FTempMacros.BeginUpdate();
        P = FParserClass.CreateInstance(SQL) as TSQLParser;
        MacroStr = Devart.Dac.Units.DBAccess.MacroChar.ToString();
        // Blanks and original case are kept so that macro names are taken exactly as written.
        P.OmitBlank = false;
        P.Uppered = false;
        try {
          P.ToBegin();
          while (true) {
            Token = P.GetNext(out s);
            // Skips tokens until the macro character appears or the parser returns 0 at the end.
            if (Token != 0 && s != MacroStr)
              continue;
            // Repeats when a two-part name fails, so the token after the first part is examined
            // again as a possible macro character.
            do {
              ValueOK = true;
              if (s == MacroStr && P.IsMacroAllowed(Token)) {
                Token = P.GetNext(out s);
                // A name is accepted for the token codes tested here; code -105 counts only when
                // the parser class allows numeric names. In that case it may be joined with the
                // following accepted token into one name.
                if (Token == -103 || ((TObjectHelper.ClassType(P) as TSQLParser.SqlParserClass).IsNumericMacroNameAllowed() && Token == -105 || Token >= 100)) {
                  FMacroName = s;
                  if (Token == -105) {
                    Token = P.GetNext(out s);
                    if (Token == -103 || Token >= 100) {
                      FMacroName = FMacroName + s;
                    }
                    else {
                      ValueOK = false;
                    }
                  }
                  // Each name is added once; an existing macro of that name is copied so its value
                  // and Active state survive the rescan, and otherwise only the name is set.
                  CurMacro = FTempMacros.FindMacro(FMacroName);
                  if (CurMacro == null) {
                    CurMacro = FTempMacros.Add() as TMacro;
                    if (FindMacro(FMacroName) != null) {
                      CurMacro.Assign(FindMacro(FMacroName));
                    }
                    else 
                      CurMacro.Name = FMacroName;
                  }
                }
              }
            } while (!(ValueOK));
            if (Token == 0)
              break;
          }

          bool Changed;
          // Change is detected by count, then item by item in order, so the same macros in a
          // different order still count as changed.
          if (Count != FTempMacros.Count) Changed = true;
          else {
            Changed = false;
            for (int I = 0; I < Count; I++) {
              if (!this[I].IsEqual(FTempMacros[I])) {
                Changed = true;
                break;
              }
            }
          }

          if (Changed) {
            // Assign runs only when something differs, leaving an identical list untouched.
            Assign(FTempMacros);
          }
        }
        finally {
          // The parser and temporary list are freed even when parsing throws.
          P.Free();
          FTempMacros.Free();
        }
      }
    }

    /// <summary>
    /// Copies only macros whose names already exist here; unmatched entries in Value are ignored
    /// and no macros are added.
    /// </summary>
    public void AssignValues(TMacros Value) {
      TMacro Macro;
      for (int I = 0; I < Value.Count; I++) {
        Macro = FindMacro(Value[I].Name);
        if (Macro != null) {
          Macro.Assign(Value[I]);
        }
      }
    }

    /// <summary>
    /// The same object is equal at once; otherwise the lists must match in count and, position by
    /// position, in Name, Value and Active, with names compared exactly.
    /// </summary>
    public bool IsEqual(TMacros Value) {
      bool Result = true;
      if (!object.Equals(this, Value)) {
        if (Count == Value.Count) {
          for (int I = 0; I < Count; I++) {
            if (this[I].Name != Value[I].Name || this[I].Value != Value[I].Value || this[I].Active != Value[I].Active) {
              Result = false;
              return Result;
            }
          }
        }
        else Result = false;
      }
      return Result;
    }

    public TMacro FindMacro(
      [In] string Value) {
      TMacro Result;

      // Linear search comparing names with _SameText; returns the first match or null.
      for (int I = 0; I < Count; I++) {
        Result = this[I];
        if (Devart.Dac.Units.CRFunctions._SameText(Result.Name, Value))
          return Result;
      }
      Result = null;

      return Result;
    }

    public TMacro MacroByName(
      [In] string Value) {
       
      // When no macro matches, DatabaseErrorFmt gets the resource message with the name as its
      // format argument and the owner as component.
      TMacro Result = FindMacro(Value);
      if (Result == null) {
        object[] Args = new object[1];
        Args[0] = Value;
        Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SMacroNotFound"), Args, FOwner as Component);
      }
      return Result;
    }

    /// <summary>
    /// Rebuilds SQL token by token, replacing each macro reference with its value.
    /// </summary>
    public void Expand(ref string SQL) {
      int Token;
      TSQLParser P;
      bool ValueOK;
      string s;
      TMacro CurMacro;
      string FMacroName;
      string MacroStr;
      string NewSQL;

      // Text without the macro character is left unchanged.
      if (SQL.IndexOf(Devart.Dac.Units.DBAccess.MacroChar) != -1) {
        P = FParserClass.CreateInstance(SQL) as TSQLParser;
        MacroStr = Devart.Dac.Units.DBAccess.MacroChar.ToString();
        // Blanks must be kept because the output is rebuilt by concatenating tokens; dropping them
        // would run words together.
        P.OmitBlank = false;
        P.Uppered = false;
        P.QuotedString = true;
        try {
          NewSQL = "";
          s = "";
          ValueOK = true;
          Token = 0;
          P.ToBegin();
          while (true) {
            // When ValueOK is false, the token already read is processed again instead of reading
            // a new one.
            if (ValueOK)
              Token = P.GetNext(out s);
            if (Token == 0)
              break;
            ValueOK = true;
            if (s == MacroStr && P.IsMacroAllowed(Token)) {
              Token = P.GetNext(out s);
              if (Token == -103 || ((TObjectHelper.ClassType(P) as TSQLParser.SqlParserClass).IsNumericMacroNameAllowed() && Token == -105 || Token >= 100)) {
                FMacroName = s;
                if (Token == -105) {
                  Token = P.GetNext(out s);
                  if (Token == -103 || Token >= 100) {
                    FMacroName = FMacroName + s;
                  }
                  else {
                    ValueOK = false;
                  }
                }
                // An unknown name is dropped along with its macro character, and a known one is
                // replaced by GetMacroValue. With Tbl active and valued Emp, a FROM clause naming
                // the macro character plus Tbl becomes FROM Emp.
                CurMacro = FindMacro(FMacroName);
                if (CurMacro != null) {
                  NewSQL = NewSQL + GetMacroValue(CurMacro);
                }
              }
              else {
                // A macro character not followed by an accepted name is kept together with the
                // token after it.
                NewSQL = NewSQL + MacroStr + s;
              }
            }
            else {
              // Any other token, including a macro character where IsMacroAllowed is false, is
              // copied unchanged.
              NewSQL = NewSQL + s;
            }
          }
        }
        finally {
          P.Free();
        }
        // SQL is replaced only after parsing finishes without throwing.
        SQL = NewSQL;
      }
    }

    /// <summary>
    /// Takes effect on the next Scan or Expand, which create their parser from this class.
    /// </summary>
    public void SetParserClass(TSQLParser.SqlParserClass Value) {
      FParserClass = Value;
    }

    [
      System.Runtime.CompilerServices.IndexerName("Items"),
      System.ComponentModel.Browsable(false)
    ]
    public new TMacro this[int Index] {
      get {
        TMacro result = GetItem(Index);
        return result;
      }

      set {
        SetItem(Index, value);
      }
    }
  }
}
