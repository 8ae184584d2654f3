using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    /// <remarks>
    /// Contains values that specifies the modification status of a record in a cached update table. 
    /// </remarks>
    public enum TCachedUpdateStatus : byte {
        /// <summary>
        /// These explicit values are also the bit positions for TIBUpdateRecordTypes, where
        /// cusDeleted = 3 becomes 1 &lt;&lt; 3 = 8. Keep them consecutive from zero so every status
        /// keeps its own bit.
        /// </summary>
        cusUnmodified = 0, cusModified = 1, cusInserted = 2, cusDeleted = 3, cusUninserted = 4
    }

    /// <remarks>
    /// Indicates whether toolbar captions should be displayed with the toolbar buttons and whether the captions for buttons that have actions should be displayed. 
    /// </remarks>
    public enum TCaptionOptions : byte {
        /// <summary>
        /// coNone is 0 and is the default.
        /// </summary>
        coNone, coSelective, coAll
    }

    /// <remarks>
    /// Indicates the privileges a user has for editing data in a DBTable or DBQuery object. 
    /// </remarks>
    public enum TChangesAllowed : byte {
        /// <summary>
        /// These are positions, not flags: caModify is 0 here but 1 in TChangesAllowedSet. Passing
        /// an element value where the set is expected turns caModify into the empty set and
        /// caDelete (2) into caMove.
        /// </summary>
        caModify = 0, caMove = 1, caDelete = 2
    }
    /// <remarks>
    /// Use TChangesAllowedSet to specify the data editing privileges of a user relative to a table in a DBTable object. 
    /// </remarks>
    [TSetElementType(typeof(TChangesAllowed)), System.FlagsAttribute]
    [Serializable]
    public enum TChangesAllowedSet : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the matching TChangesAllowed value. All three privileges
        /// together are 7, and none is 0.
        /// </summary>
        caNone = 0, caModify = 1, caMove = 2, caDelete = 4
    }

    /// <remarks>
    /// Indicates the type of command used in the [<see cref="Elrevia.Vcl.TCustomADODataSet.CursorLocation"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.CursorLocation) and [<see cref="Elrevia.Vcl.TCustomADODataSet.CommandType"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.CommandType) properties.  
    /// </remarks>
    public enum TCommandType : byte {
        /// <summary>
        /// cmdUnknown is 0 and is the default. The other values are fixed at 1 to 5.
        /// </summary>
        cmdUnknown = 0, cmdText = 1, cmdTable = 2, cmdStoredProc = 3, cmdFile = 4, cmdTableDirect = 5
    }

    /// <remarks>
    /// Defines the semantics of the compositor { TContentModel | content model} in a CrossORR data format when mapping objects to and from XML. 
    /// </remarks>
    public enum TCompositorType : byte {
        /// <remarks>
        /// CrossORR data format parser treats unspecified content model as "all" with default cardinality. 
        /// </remarks>
        ctAll,
        /// <remarks>
        /// CrossORR data format parser treats unspecified content model as "choice" with default cardinality. 
        /// </remarks>
        ctChoice,
        /// <remarks>
        /// CrossORR data format parser treats unspecified content model as "sequence" with default cardinality. 
        /// </remarks>
        ctSequence
    }
    /// <remarks>
    /// Deprecated. No longer supported. Use [<see cref="Elrevia.Vcl.TCustomADODataSet.AfterConnectChange"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.AfterConnectChange) and [<see cref="Elrevia.Vcl.TCustomADODataSet.BeforeConnectChange"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.BeforeConnectChange) instead. 
    /// </remarks>
    public delegate void TConnectChangeEvent(Object Sender, bool Connecting);

    /// <remarks>
    /// Defines what mode the connection object is useable in (i.e., what the user can do with the connection object).  
    /// </remarks>
    public enum TConnectMode : byte {
        /// <summary>
        /// This is a plain enum, not a flags set, so access and share modes cannot be OR-ed
        /// together. For example, cmRead | cmShareDenyRead is 1 | 4 = 5, which is cmShareDenyWrite,
        /// not a combination. cmReadWrite is its own member at ordinal 3.
        /// </summary>
        cmUnknown, cmRead, cmWrite, cmReadWrite, cmShareDenyRead, cmShareDenyWrite, cmShareExclusive, cmShareDenyNone
    }

    /// <remarks>
    /// Specifies whether the connection occurs snchronously or asynchronously. 
    /// </remarks>
    public enum TConnectOption : byte {
        /// <summary>
        /// coConnectUnspecified is 0 and is the default. Only coAsyncConnect selects asynchronous
        /// connection.
        /// </summary>
        coConnectUnspecified, coAsyncConnect
    }

    /// <remarks>
    /// Indicates the state of processing a command to a provider. 
    /// </remarks>
    public enum TConnectionState : byte {
        /// <summary>
        /// Ordinals 0 to 4 name the same states as TObjectState. csStateDisconnecting, at ordinal
        /// 5, has no counterpart there, so converting it by number lands outside that type.
        /// </summary>
        csStateClosed, csStateOpen, csStateConnecting, csStateExecuting, csStateFetching, csStateDisconnecting
    }

    /// <remarks>
    /// Indicates whether a TAdoConnection object is part of a TCustomMonitor object or a TCustomADODataSet object and is used by the ADO Monitor component. 
    /// </remarks>
    public enum TConnectionUserType : byte {
        /// <summary>
        /// The values are fixed at 0 and 1, so eUserMonitor is the default.
        /// </summary>
        eUserMonitor = 0, eUserDataSet = 1
    }

    /// <remarks>
    /// Contains values indicating whether a constraint validates fields and/or database records. 
    /// </remarks>
    public enum TConstraintType : byte {
        ctField, ctRecord, ctDefault
    }

    /// <remarks>
    /// Defines the different content model specifications that are possible for an XML node, that is, ALL, Choice, and Sequence. 
    /// </remarks>
    public enum TContentModel : byte {
        /// <summary>
        /// The first three members share order with TCompositorType: all, choice, sequence at 0, 1,
        /// 2. cmGroupRef and cmEmpty have no counterpart there.
        /// </summary>
        cmALL, cmChoice, cmSequence, cmGroupRef, cmEmpty
    }

    /// <remarks>
    /// Specifies in a OnControlCreated event handler whether the control is in the right toolbar or the bottom toolbar. 
    /// </remarks>
    public enum TControlSide : byte {
        csRight, csBottom
    }
    /// <remarks>
    /// Use the TControlCreatedEvent type to declare a event handler for the OnControlCreated event. 
    /// </remarks>
    public delegate void TControlCreatedEvent(Object Sender, ref TCustomActionControl Control);

    /// <remarks>
    /// Indicates the location of the cursor engine that ADO uses for a dataset. 
    /// </remarks>
    public enum TCursorLocation : byte {
        /// <summary>
        /// clUseServer is 0, so an unassigned field of this type selects the server location.
        /// </summary>
        clUseServer = 0, clUseClient = 1
    }

    /// <remarks>
    /// Indicates options used when opening a cursor on a Command or Recordset object. 
    /// </remarks>
    [TSetElementType(typeof(TCursorOption)), System.FlagsAttribute]
    [Serializable]
    public enum TCursorOptions : ushort {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the ordinal of the matching TCursorOption member, so coIndex at
        /// ordinal 12 is 1 &lt;&lt; 12 = 4096. Thirteen bits need more than a byte, so this set is
        /// backed by ushort while its element type stays a byte. A combined value such as
        /// coBookmark | coFind is 32 + 1024 = 1056.
        /// </summary>
        coHoldRecords = 1, coMovePrevious = 2, coAddNew = 4, coDelete = 8, coUpdate = 16, coBookmark = 32, coApproxPosition = 64, coUpdateBatch = 128, coResync = 256, coNotify = 512, coFind = 1024, coSeek = 2048, coIndex = 4096
    };
    /// <remarks>
    /// Specifies options when using a recordset. 
    /// </remarks>
    public enum TCursorOption : byte {
        /// <summary>
        /// These ordinals fix the bit positions in TCursorOptions. Inserting or reordering a member
        /// moves every later bit and breaks the pairing between the two types.
        /// </summary>
        coHoldRecords,
        coMovePrevious,
        coAddNew,
        coDelete,
        coUpdate,
        coBookmark,
        coApproxPosition,
        coUpdateBatch,
        coResync,
        coNotify,
        coFind,
        coSeek,
        coIndex
    }

    /// <remarks>
    /// Indicates the type of cursor used when opening a cursor on a Command or Recordset object. 
    /// </remarks>
    public enum TCursorType : byte {
        /// <summary>
        /// ctUnspecified is 0 and is the default. The concrete cursor types start at 1, so an unset
        /// value never reads as one of them.
        /// </summary>
        ctUnspecified = 0, ctOpenForwardOnly = 1, ctKeyset = 2, ctDynamic = 3, ctStatic = 4
    }

    /// <remarks>
    /// Indicates the mouse cursor used with [<see cref="Elrevia.Vcl.TDBScreen.Cursor"/>](I:xref:Elrevia.Vcl.TDBScreen.Cursor). 
    /// </remarks>
    public enum TDBScreenCursor : byte {
        /// <summary>
        /// dcrDefault is 0, so an unassigned value selects the default cursor.
        /// </summary>
        dcrDefault, dcrHourGlass, dcrSQLWait, dcrOther
    }

    /// <remarks>
    /// Specifies the action the application attempts when a database error occurs during resolution of the pending updates. 
    /// </remarks>
    public enum TDataAction : byte {
        /// <summary>
        /// daFail is 0, so an action that is never assigned means fail, not abort or retry.
        /// </summary>
        daFail = 0, daAbort = 1, daRetry = 2
    }
    /// <remarks>
    /// TDataEvent defines values for the Event parameter in a data-aware component's DataEvent method. 
    /// </remarks>
    public enum TDataEvent : byte {
        /// <summary>
        /// The implicit ordinals run from deFieldChange at 0 to deDisabledStateChange at 14.
        /// Appending a member keeps existing numbers, but inserting one shifts every later event.
        /// </summary>
        deFieldChange, deRecordChange, deDataSetChange, deDataSetScroll, deLayoutChange, deUpdateRecord, deUpdateState, deCheckBrowseMode, dePropertyChange, deFieldListChange, deFocusControl, deParentScroll, deConnectChange, deReconcileError, deDisabledStateChange
    }

    /// <remarks>
    /// Deprecated. This type is no longer supported. 
    /// </remarks>
    public delegate void TDataOperation();

    /// <remarks>
    /// Specifies the format used when packaging (fetching) data packets to a client application. 
    /// </remarks>
    public enum TDataPacketFormat : byte {
        /// <remarks>
        /// Use the binary data packet format. The data packet includes both the XML meta-information and the actual data records.
        /// </remarks>
        dfBinary = 0,
        /// <remarks>
        /// Use the text-based XML data packet format. The data packet includes both the XML meta-information and the actual data records.
        /// </remarks>
        dfXML = 1,
        /// <remarks>
        /// Use the text-based XML data packet format encoded in UTF-8 format.  The data packet includes only the actual data records.
        /// </remarks>
        dfXMLUTF8 = 2
    }

    /// <remarks>
    /// The TDataRequestEvent type provides the reference to the type of the OnDataRequest event of the [<see cref="Elrevia.Vcl.TDataSetProvider"/>](I:xref:Elrevia.Vcl.TDataSetProvider) component. 
    /// </remarks>
    [return: OleVariant]
    public delegate Object TDataRequestEvent(Object Sender, [OleVariant] Object Input);

    /// <remarks>
    /// TDataSetOptions refers to a set of options controlling edits to datasets provided by a [<see cref="Elrevia.Vcl.TDataSetProvider"/>](I:xref:Elrevia.Vcl.TDataSetProvider) component's [<see cref="Elrevia.Vcl.TDataSetProvider.ProviderFlags"/>](I:xref:Elrevia.Vcl.TDataSetProvider.ProviderFlags) property. 
    /// </remarks>
    [TSetElementType(typeof(TDataSetOption)), System.FlagsAttribute]
    [Serializable]
    public enum TDataSetOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TDataSetOption ordinal, so doNoResetCall at ordinal 3 is 8.
        /// All four options together are 15.
        /// </summary>
        doDisableInserts = 1, doDisableDeletes = 2, doDisableEdits = 4, doNoResetCall = 8
    };
    /// <remarks>
    /// An element of the TDataSetOptions type. 
    /// </remarks>
    public enum TDataSetOption : byte {
        /// <summary>
        /// These ordinals fix the bits in TDataSetOptions. Keep the order in step with that type.
        /// </summary>
        doDisableInserts,
        doDisableDeletes,
        doDisableEdits,
        doNoResetCall
    }

    /// <remarks>
    /// Indicates the state of the dataset, that is, whether it is closed, displaying existing records, editing a record, or inserting a record. 
    /// </remarks>
    public enum TDataSetState : byte {
        /// <summary>
        /// Explicit values 0 to 12 with no gaps. dsInactive is 0, so it is the value of any field
        /// of this type that was never assigned.
        /// </summary>
        dsInactive = 0, dsBrowse = 1, dsEdit = 2, dsInsert = 3, dsSetKey = 4, dsCalcFields = 5, dsFilter = 6, dsNewValue = 7, dsOldValue = 8, dsCurValue = 9, dsBlockRead = 10, dsInternalCalc = 11, dsOpening = 12
    }

    /// <remarks>
    /// Deprecated. This type is no longer supported. 
    /// </remarks>
    public delegate void TDefUpdateMethod();

    /// <remarks>
    /// Specifies the method by which an XML node derives its value from that of a base type. 
    /// </remarks>
    public enum TDerivationMethod : byte {
        /// <remarks>
        /// Indicates that the node does not derive its value from that of a base type.
        /// </remarks>
        dmNone,
        /// <remarks>
        /// Indicates that the node derives its value by extending a complex type with additional children.
        /// </remarks>
        dmComplexExtension,
        /// <remarks>
        /// Indicates that the node derives its value by restricting a complex type to have fewer children.
        /// </remarks>
        dmComplexRestriction,
        /// <remarks>
        /// Indicates that the node derives its value as a simple type by extending another simple type.
        /// </remarks>
        dmSimpleExtension,
        /// <remarks>
        /// Indicates that the node derives its value as a simple type by narrowing the range of another simple type.
        /// </remarks>
        dmSimpleRestriction
    }

    /// <remarks>
    /// Use TDllGetClassObject as a parameter type for a connection string in [<see cref="Elrevia.Vcl.TAdoConnection"/>](I:xref:Elrevia.Vcl.TAdoConnection).  
    /// </remarks>
    public delegate IClassFactory TDllGetClassObject(Guid CLSID, Guid IID);

    /// <summary>
    /// The values are explicit and not consecutive: 2, 6, 9 and 10 have no member. Casting one of
    /// those numbers yields an unnamed value. Renumbering a member changes what every stored or
    /// passed number means.
    /// </summary>
    internal enum ControlEdgeStyle : byte {
        ecOuterRaised = 0, ecInnerRaised = 1, ecOuterLowered = 3, ecBothRaised = 4, ecInnerLowered = 5, ecInnerRaisedOuterLowered = 7, ecInnerLoweredOuterRaised = 8, ecBothLowered = 11
    };

    /// <remarks>
    /// Specifies the action that is triggering the [<see cref="Elrevia.Vcl.TCustomMonitor.OnTraceMonitor"/>](I:xref:Elrevia.Vcl.TCustomMonitor.OnTraceMonitor) event. 
    /// </remarks>
    public enum TEventReason : byte {
        /// <summary>
        /// The implicit ordinals run from erAddNew at 0 to erMoveLast at 14. The four move reasons
        /// are the last members, in first, next, previous, last order.
        /// </summary>
        erAddNew, erDelete, erUpdate, erUndoUpdate, erUndoAddNew, erUndoDelete, erRequery, erResynch, erClose, erMove, erFirstChange, erMoveFirst, erMoveNext, erMovePrevious, erMoveLast
    }

    /// <remarks>
    /// Specifies the correlation of an object with other objects. 
    /// </remarks>
    public enum TEventStatus : byte {
        /// <remarks>
        /// Indicates that the event occurred with no additional errors.
        /// </remarks>
        esOK,
        /// <remarks>
        /// Indicates that the event occurred but additional errors were generated.
        /// </remarks>
        esErrorsOccured,
        /// <remarks>
        /// Indicates that the event occurred but can not be canceled.
        /// </remarks>
        esCantDeny,
        /// <remarks>
        /// Indicates that the event is cancelled and will not occur.
        /// </remarks>
        esCancel,
        /// <remarks>
        /// Indicates that the event occurred but is not wanted.
        /// </remarks>
        esUnwantedEvent
    }

    /// <remarks>
    /// Indicates whether instructions within a command layer are executed asynchronously. 
    /// </remarks>
    public enum TExecuteOption : byte {
        /// <summary>
        /// The explicit values are bit positions for TExecuteOptions, not flags. Using eoAsyncFetch
        /// (1) where a set is expected reads as eoAsyncExecute.
        /// </summary>
        eoAsyncExecute = 0, eoAsyncFetch = 1, eoAsyncFetchNonBlocking = 2, eoExecuteNoRecords = 3
    }
    /// <remarks>
    /// Specifies a set of execute options. 
    /// </remarks>
    [TSetElementType(typeof(TExecuteOption)), System.FlagsAttribute]
    [Serializable]
    public enum TExecuteOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TExecuteOption value, so eoExecuteNoRecords is 1 &lt;&lt; 3
        /// = 8. Asynchronous execute plus asynchronous fetch is 3.
        /// </summary>
        eoAsyncExecute = 1, eoAsyncFetch = 2, eoAsyncFetchNonBlocking = 4, eoExecuteNoRecords = 8
    }

    /// <summary>
    /// Cancelled is passed by value, so assigning it inside a handler does not reach the caller.
    /// Sender is typed as TCustomActionMenuBar rather than Object, so a handler written for the
    /// Object-based events here does not match this signature.
    /// </summary>
    public delegate void TExitMenuEvent(TCustomActionMenuBar Sender, bool Cancelled);

    /// <remarks>
    /// Indicates the kind of command layer within a tree. This depends on the values returned from the [<see cref="Elrevia.Vcl.TAstNode.Kind"/>](I:xref:Elrevia.Vcl.TAstNode.Kind) property. 
    /// </remarks>
    public enum TExprNodeKind : byte {
        /// <remarks>
        /// Represents a field.
        /// </remarks>
        enField,
        /// <remarks>
        /// Represents a constant value.
        /// </remarks>
        enConst,
        /// <remarks>
        /// Represents an operator.
        /// </remarks>
        enOperator,
        /// <remarks>
        /// Represents a function.
        /// </remarks>
        enFunc
    }

    /// <remarks>
    /// Indicates the type of node in the command layer. 
    /// </remarks>
    public enum TExprScopeKind : byte {
        /// <remarks>
        /// The kind of the TAstNode is a data set field.
        /// </remarks>
        skField,
        /// <remarks>
        /// The kind of TAstNode is an aggregate. This is not used by ADO.
        /// </remarks>
        skAgg,
        /// <remarks>
        /// The kind of TAstNode is a constant.
        /// </remarks>
        skConst
    }

    /// <remarks>
    /// Indicates what kind of token is the result of a call to the [<see cref="Elrevia.Vcl.TExprParser.Token"/>](I:xref:Elrevia.Vcl.TExprParser.Token) property. 
    /// </remarks>
    public enum TExprToken : byte {
        /// <remarks>
        /// Indicates the end of a string was reached.
        /// </remarks>
        etEnd,
        /// <remarks>
        /// Indicates a non-alphanumeric token was encountered.
        /// </remarks>
        etSymbol,
        /// <remarks>
        /// Indicates a database segment was encountered.
        /// </remarks>
        etName,
        /// <remarks>
        /// Indicates a segment enclosed in double quotation marks was encountered.
        /// </remarks>
        etLiteral,
        /// <remarks>
        /// Indicates the parser read a left parenthesis, or open parenthesis.
        /// </remarks>
        etLParen,
        /// <remarks>
        /// Indicates the parser read a right parenthesis, or close parenthesis.
        /// </remarks>
        etRParen,
        /// <remarks>
        /// Equals symbol, (=) converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etEQ,
        /// <remarks>
        /// Not equal to symbol, (&lt;&gt;), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etNE,
        /// <remarks>
        /// Greater than or equal symbol, (&gt;=), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etGE,
        /// <remarks>
        /// Less than or equal symbol, (&lt;=), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etLE,
        /// <remarks>
        /// Greater than symbol, (&gt;), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etGT,
        /// <remarks>
        /// Less than symbol, (&lt;), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etLT,
        /// <remarks>
        /// Addition symbol, (+), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etADD,
        /// <remarks>
        /// Subtraciton symbol, (-), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etSUB,
        /// <remarks>
        /// Multiplication symbol, (*), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etMUL,
        /// <remarks>
        /// Division symbol, (/), converted to a TAdoNode or a TBinaryOp.
        /// </remarks>
        etDIV,
        /// <remarks>
        /// The parser read a comma (, ) as part of a list structure.
        /// </remarks>
        etComma,
        /// <remarks>
        /// Indicates a wildcard operation is to be performed on the field.
        /// </remarks>
        etLIKE,
        /// <remarks>
        /// Indicates whether a field is null or empty. A logical operator.
        /// </remarks>
        etISNULL,
        /// <remarks>
        /// Indicates whether a field is not null or not empty. A logical operator.
        /// </remarks>
        etISNOTNULL,
        /// <remarks>
        /// The inclusion operator in Expression Parser expressions.
        /// </remarks>
        etIN
    }

    /// <remarks>
    /// Specifies the contents of a fetched packet. 
    /// </remarks>
    public enum TFetchOption : byte {
        /// <summary>
        /// These are bit positions for TFetchOptions. foRecord is 0 here but 1 there, so the two
        /// types must not be cast into each other.
        /// </summary>
        foRecord = 0, foBlobs = 1, foDetails = 2
    }

    /// <remarks>
    /// Specifies the contents of a fetched packet. 
    /// </remarks>
    [TSetElementType(typeof(TFetchOption)), System.FlagsAttribute]
    [Serializable]
    public enum TFetchOptions : byte {
        /// <summary>
        /// foDetails is 1 &lt;&lt; 2 = 4. A packet with records and blobs is 1 + 2 = 3.
        /// </summary>
        foRecord = 1, foBlobs = 2, foDetails = 4
    }

    /// <remarks>
    /// Describes a particular dataset field attribute. 
    /// </remarks>
    public enum TFieldAttribute : byte {
        /// <remarks>
        /// Indicates that the field should not be displayed.
        /// </remarks>
        faHiddenCol = 0,
        /// <remarks>
        /// Indicates that updates to the field are not allowed.
        /// </remarks>
        faReadonly = 1,
        /// <remarks>
        /// Indicates that the field must have a value before a [<see cref="Elrevia.Vcl.TCustomADODataSet.Post"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.Post) can take place.
        /// </remarks>
        faRequired = 2,
        /// <remarks>
        /// Indicates that the dataset to which the field belongs provides a field of type ftInterface, ftIDispatch or ftDataset.
        /// </remarks>
        faLink = 3,
        /// <remarks>
        /// Indicates that there is no field name accompanying the dataset field's value.
        /// </remarks>
        faUnNamed = 4,
        /// <remarks>
        /// Indicates that a character field is a fixed-length string.
        /// </remarks>
        faFixed = 5
    }
    /// <remarks>
    /// Specifies attributes of a dataset field. 
    /// </remarks>
    [TSetElementType(typeof(TFieldAttribute)), System.FlagsAttribute]
    [Serializable]
    public enum TFieldAttributes : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TFieldAttribute value, so faFixed (5) is 32. A required,
        /// read-only field is 2 | 4 = 6.
        /// </summary>
        faHiddenCol = 1, faReadonly = 2, faRequired = 4, faLink = 8, faUnNamed = 16, faFixed = 32
    }

    /// <remarks>
    /// Specifies the kind of data stored in a dataset field. 
    /// </remarks>
    public enum TFieldKind : byte {
        /// <summary>
        /// The implicit ordinals 0 to 4 set the bits in TFieldKinds. Inserting a kind shifts every
        /// later bit.
        /// </summary>
        fkData, fkCalculated, fkLookup, fkInternalCalc, fkAggregate
    }
    /// <remarks>
    /// Specifies a set of field kinds. 
    /// </remarks>
    [TSetElementType(typeof(TFieldKind)), System.FlagsAttribute]
    [Serializable]
    public enum TFieldKinds : byte {
        /// <summary>
        /// fkAggregate is 1 &lt;&lt; 4 = 16. Data plus calculated fields together are 3.
        /// </summary>
        fkData = 1, fkCalculated = 2, fkLookup = 4, fkInternalCalc = 8, fkAggregate = 16
    }

    /// <remarks>
    /// Gives the dynamic type of a dataset field object. 
    /// </remarks>
    public enum TFieldType : byte {
        /// <summary>
        /// The values are written out and run from 0 to 37 without gaps, so each value equals the
        /// ordinal. Renumbering would change what any stored or exchanged number denotes, so a new
        /// type belongs after ftFMTBcd at 38. The byte backing allows values up to 255.
        /// </summary>
        ftUnknown = 0, ftString = 1, ftSmallint = 2, ftInteger = 3, ftWord = 4, ftBoolean = 5, ftFloat = 6, ftCurrency = 7, ftBCD = 8, ftDate = 9, ftTime = 10, ftDateTime = 11, ftBytes = 12, ftVarBytes = 13, ftAutoInc = 14, ftBlob = 15, ftMemo = 16, ftGraphic = 17, ftFmtMemo = 18, ftParadoxOle = 19, ftDBaseOle = 20, ftTypedBinary = 21, ftCursor = 22, ftFixedChar = 23, ftWideString = 24, ftLargeint = 25, ftADT = 26, ftArray = 27, ftReference = 28, ftDataSet = 29, ftOraBlob = 30, ftOraClob = 31, ftVariant = 32, ftInterface = 33, ftIDispatch = 34, ftGuid = 35, ftTimeStamp = 36, ftFMTBcd = 37
    }

    /// <remarks>
    /// Defines the group of records to work with when calling TCustomADODataSet.FilterGroup. 
    /// </remarks>
    public enum TFilterGroup : byte {
        /// <remarks>
        /// The group of records to work with has not assigned by the user.
        /// </remarks>
        fgUnassigned = 0,
        /// <remarks>
        /// The group of records to work with is reset to the original recordset the [<see cref="Elrevia.Vcl.TCustomADODataSet"/>](I:xref:Elrevia.Vcl.TCustomADODataSet) has with the Recordset property.
        /// </remarks>
        fgNone = 1,
        /// <remarks>
        /// The group of records to work with is the ones that haven't been changed since the last time they were updated the underlying data store.
        /// </remarks>
        fgPendingRecords = 2,
        /// <remarks>
        /// The group of records to work with is the ones that were affected by the last Execute or Update events, depending on the type of query executed.
        /// </remarks>
        fgAffectedRecords = 3,
        /// <remarks>
        /// The group of records to work with is the ones that have been retrieved by a previous query.
        /// </remarks>
        fgFetchedRecords = 4,
        /// <remarks>
        /// The group of records to work with is defined by the current value of the [<see cref="Elrevia.Vcl.TCustomADODataSet.Filter"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.Filter) property. Note that the Filter has to be executed before assigning this to the FilterGroup property.
        /// </remarks>
        fgPredicate = 5,
        /// <remarks>
        /// The group of records to work with is the ones that have been retrieved by the conflict checking process when performing a non delayed bach update.
        /// </remarks>
        fgConflictingRecords = 6
    }

    /// <remarks>
    /// Specifies options for filtering records in a dataset. 
    /// </remarks>
    public enum TFilterOption : byte {
        /// <summary>
        /// foNoPartialCompare is 1 here, which is foCaseInsensitive in TFilterOptions. Convert by
        /// shifting, not by casting.
        /// </summary>
        foCaseInsensitive = 0, foNoPartialCompare = 1
    }
    /// <remarks>
    /// Specifies filtering options. 
    /// </remarks>
    [TSetElementType(typeof(TFilterOption)), System.FlagsAttribute]
    [Serializable]
    public enum TFilterOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TFilterOption value. Case-insensitive with no partial
        /// compare is 1 + 2 = 3.
        /// </summary>
        foCaseInsensitive = 1, foNoPartialCompare = 2
    }

    /// <remarks>
    /// Makes it possible to specify that some validation rules should be turned off when SEQUENCE nodes are validated. 
    /// </remarks>
    public enum TFormChoice : byte {
        /// <summary>
        /// fcQualified is 0 and is the default.
        /// </summary>
        fcQualified, fcUnqualified
    }

    /// <summary>
    /// The explicit values 0, 1 and 2 keep sectionPositive at 0, so an unset value selects the
    /// positive section.
    /// </summary>
    public enum TFormatSection : byte {
        sectionPositive = 0, sectionNegative = 1, sectionZero = 2
    }

    /// <remarks>
    /// Indicates whether the current, next, or prior record in a dataset is retrieved. 
    /// </remarks>
    public enum TGetMode : byte {
        /// <summary>
        /// The values are fixed at 0 to 2, so gmCurrent is the default.
        /// </summary>
        gmCurrent = 0, gmNext = 1, gmPrior = 2
    }

    /// <remarks>
    /// Specifies what data packet options to use after fetching a data packet from the server. 
    /// </remarks>
    public enum TGetRecordOption : byte {
        /// <remarks>
        /// Fetch the packet in metadata format. The packet will not contain actual data records.
        /// </remarks>
        grMetaData = 0,
        /// <remarks>
        /// Reset all pending changes when the packet has been fetched.
        /// </remarks>
        grReset = 1,
        /// <remarks>
        /// Fetch the packet in the text-based XML format with all the field meta-data. The packet will contain the data records encoded in the text format according to ADO specifications.
        /// </remarks>
        grXML = 2,
        /// <remarks>
        /// Fetch the packet in the text-based XML format with all the field meta-data. The packet will contain the data records encoded in the UTF-8 text format.
        /// </remarks>
        grXMLUTF8 = 3
    }
    /// <remarks>
    /// Specifies options for how records are retrieved when the GetRecords method is called. 
    /// </remarks>
    [TSetElementType(typeof(TGetRecordOption)), System.FlagsAttribute]
    [Serializable]
    public enum TGetRecordOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TGetRecordOption value, so grXMLUTF8 is 8. Metadata with
        /// reset is 1 + 2 = 3.
        /// </summary>
        grMetaData = 1, grReset = 2, grXML = 4, grXMLUTF8 = 8
    }

    /// <remarks>
    /// Contains values for TDataSet's GetRecord and GetRecords methods. 
    /// </remarks>
    public enum TGetResult : byte {
        /// <summary>
        /// grOK is 0, so the default value of this type reads as success. A result that is only
        /// assigned on failure reports grOK whenever it is never set.
        /// </summary>
        grOK = 0,
        grBOF = 1,
        grEOF = 2,
        grError = 3
    }

    /// <remarks>
    /// Deprecated. This type is no longer supported. 
    /// </remarks>
    public delegate void TGetUsernameEvent(Object Sender, ref String Username);

    /// <remarks>
    /// Describes whether a line is the first, middle, or last menu item in a group. 
    /// </remarks>
    public enum TGroupPosInd : byte {
        /// <remarks>
        /// The item is the first in the group.
        /// </remarks>
        gbFirst,
        /// <remarks>
        /// The item is the inner part of the group.
        /// </remarks>
        gbMiddle,
        /// <remarks>
        /// The item is the last in the group.
        /// </remarks>
        gbLast
    }
    /// <remarks>
    /// list of menu items collected in groups. 
    /// </remarks>
    [TSetElementType(typeof(TGroupPosInd)), System.FlagsAttribute]
    [Serializable]
    public enum TGroupPosInds : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TGroupPosInd ordinal. First plus last is 1 + 4 = 5.
        /// </summary>
        gbFirst = 1, gbMiddle = 2, gbLast = 4
    }

    /// <remarks>
    /// TIBClientError defines the messages displayed when exceptions occur. 
    /// </remarks>
    public enum TIBClientError : byte {
        /// <remarks>
        /// Unknown error on the InterBase client.
        /// </remarks>
        ibxeUnknownError,
        /// <remarks>
        /// The required InterBase client installation is incomplete.
        /// </remarks>
        ibxeInterBaseMissing,
        /// <remarks>
        /// The required InterBase client installation is incomplete.
        /// </remarks>
        ibxeInterBaseInstallMissing,
        /// <remarks>
        /// InterBase 6.
        /// </remarks>
        ibxeIB60feature,
        /// <remarks>
        /// Feature not supported.
        /// </remarks>
        ibxeNotSupported,
        /// <remarks>
        /// Operation not allowed on the active database.
        /// </remarks>
        ibxeNotPermitted,
        /// <remarks>
        /// Could not open configuration or license file.
        /// </remarks>
        ibxeFileAccessError,
        /// <remarks>
        /// The interbase server is not responding.
        /// </remarks>
        ibxeConnectionTimeout,
        /// <remarks>
        /// Attempt to set database on active transaction.
        /// </remarks>
        ibxeCannotSetDatabase,
        /// <remarks>
        /// Attempt to set transaction in active dataset.
        /// </remarks>
        ibxeCannotSetTransaction,
        /// <remarks>
        /// Operation cancelled by user.
        /// </remarks>
        ibxeOperationCancelled,
        /// <remarks>
        /// Unsupported DPB constant.
        /// </remarks>
        ibxeDPBConstantNotSupported,
        /// <remarks>
        /// Unknown DPB constant.
        /// </remarks>
        ibxeDPBConstantUnknown,
        /// <remarks>
        /// Unsupported TPB constant.
        /// </remarks>
        ibxeTPBConstantNotSupported,
        /// <remarks>
        /// Unknown TPB constant.
        /// </remarks>
        ibxeTPBConstantUnknown,
        /// <remarks>
        /// Operation not allowed on closed database.
        /// </remarks>
        ibxeDatabaseClosed,
        /// <remarks>
        /// Operation not allowed on open database.
        /// </remarks>
        ibxeDatabaseOpen,
        /// <remarks>
        /// A database name has not been specified.
        /// </remarks>
        ibxeDatabaseNameMissing,
        /// <remarks>
        /// Operation not allowed on inactive transaction.
        /// </remarks>
        ibxeNotInTransaction,
        /// <remarks>
        /// Operation not allowed on active transaction.
        /// </remarks>
        ibxeInTransaction,
        /// <remarks>
        /// Wait timeout cannot be negative.
        /// </remarks>
        ibxeTimeoutNegative,
        /// <remarks>
        /// The specified Database is not in this transaction's Database list.
        /// </remarks>
        ibxeNoDatabasesInTransaction,
        /// <remarks>
        /// Attempt to modify an TIbSQL's database while the SQL is Open.
        /// </remarks>
        ibxeUpdateWrongDB,
        /// <remarks>
        /// Attempt to modify an TIbSQL's transaction while the SQL is Open.
        /// </remarks>
        ibxeUpdateWrongTR,
        /// <remarks>
        /// No database connection assigned.
        /// </remarks>
        ibxeDatabaseNotAssigned,
        /// <remarks>
        /// No transaction assigned.
        /// </remarks>
        ibxeTransactionNotAssigned,
        /// <remarks>
        /// Index specified for the XSQLDA is out of range.
        /// </remarks>
        ibxeXSQLDAIndexOutOfRange,
        /// <remarks>
        /// The specified column name does not exist.
        /// </remarks>
        ibxeXSQLDANameDoesNotExist,
        /// <remarks>
        /// Attempt to move past end of dataset or record buffer.
        /// </remarks>
        ibxeEOF,
        /// <remarks>
        /// Attempt to back dataset or record buffer up past beginning.
        /// </remarks>
        ibxeBOF,
        /// <remarks>
        /// Cannot allocate a statement handle
        /// </remarks>
        ibxeInvalidStatementHandle,
        /// <remarks>
        /// Operation not allowed on open result set.
        /// </remarks>
        ibxeSQLOpen,
        /// <remarks>
        /// Operation not allowed on closed result set.
        /// </remarks>
        ibxeSQLClosed,
        /// <remarks>
        /// Operation not allowed on open dataset.
        /// </remarks>
        ibxeDatasetOpen,
        /// <remarks>
        /// Operation not allowed on closed dataset.
        /// </remarks>
        ibxeDatasetClosed,
        /// <remarks>
        /// Unknown SQL datatype.
        /// </remarks>
        ibxeUnknownSQLDataType,
        /// <remarks>
        /// The specified column does not exist in the output.
        /// </remarks>
        ibxeInvalidColumnIndex,
        /// <remarks>
        /// Invalid column (parameter) index.
        /// </remarks>
        ibxeInvalidParamColumnIndex,
        /// <remarks>
        /// Invalid data conversion.
        /// </remarks>
        ibxeInvalidDataConversion,
        /// <remarks>
        /// Column in a select statement does not accept null values.
        /// </remarks>
        ibxeColumnIsNotNullable,
        /// <remarks>
        /// Unable to read BLOB.
        /// </remarks>
        ibxeBlobCannotBeRead,
        /// <remarks>
        /// Unable to write BLOB.
        /// </remarks>
        ibxeBlobCannotBeWritten,
        /// <remarks>
        /// Must assign an SQL property before preparing.
        /// </remarks>
        ibxeEmptyQuery,
        /// <remarks>
        /// Can open only SELECT statements this way.
        /// </remarks>
        ibxeCannotOpenNonSQLSelect,
        /// <remarks>
        /// no field access allowed.
        /// </remarks>
        ibxeNoFieldAccess,
        /// <remarks>
        /// Attempt to modify a read-only field.
        /// </remarks>
        ibxeFieldReadOnly,
        /// <remarks>
        /// Field not found.
        /// </remarks>
        ibxeFieldNotFound,
        /// <remarks>
        /// Cannot modify a dataset not being edited.
        /// </remarks>
        ibxeNotEditing,
        /// <remarks>
        /// Cannot insert a record.
        /// </remarks>
        ibxeCannotInsert,
        /// <remarks>
        /// Cannot post a record being edited.
        /// </remarks>
        ibxeCannotPost,
        /// <remarks>
        /// Cannot update a record.
        /// </remarks>
        ibxeCannotUpdate,
        /// <remarks>
        /// Cannot delete a record.
        /// </remarks>
        ibxeCannotDelete,
        /// <remarks>
        /// Cannot refresh a record.
        /// </remarks>
        ibxeCannotRefresh,
        /// <remarks>
        /// Record buffer has not been allocated.
        /// </remarks>
        ibxeBufferNotSet,
        /// <remarks>
        /// Circular references are not allowed in DataSource links.
        /// </remarks>
        ibxeCircularReference,
        /// <remarks>
        /// Unable to parse query.
        /// </remarks>
        ibxeSQLParseError,
        /// <remarks>
        /// Operation cancelled by user.
        /// </remarks>
        ibxeUserAbort,
        /// <remarks>
        /// operation not allowed on a unidrectional dataset.
        /// </remarks>
        ibxeDataSetUniDirectional,
        /// <remarks>
        /// CannotCreateSharedResource.
        /// </remarks>
        ibxeCannotCreateSharedResource,
        /// <remarks>
        /// WindowsAPIError.
        /// </remarks>
        ibxeWindowsAPIError,
        /// <remarks>
        /// Column lists do not match.
        /// </remarks>
        ibxeColumnListsDontMatch,
        /// <remarks>
        /// Column types do not match.
        /// </remarks>
        ibxeColumnTypesDontMatch,
        /// <remarks>
        /// CantEndSharedTransaction.
        /// </remarks>
        ibxeCantEndSharedTransaction,
        /// <remarks>
        /// Field type not supported.
        /// </remarks>
        ibxeFieldUnsupportedType,
        /// <remarks>
        /// Detail link must not form a cycle.
        /// </remarks>
        ibxeCircularDataLink,
        /// <remarks>
        /// Blank SQL statement.
        /// </remarks>
        ibxeEmptySQLStatement,
        /// <remarks>
        /// Is a SELECT statement.
        /// </remarks>
        ibxeIsASelectStatement,
        /// <remarks>
        /// Required parameter does not have a value.
        /// </remarks>
        ibxeRequiredParamNotSet,
        /// <remarks>
        /// Must specify a stored procedure name.
        /// </remarks>
        ibxeNoStoredProcName,
        /// <remarks>
        /// Is an EXECUTE statement.
        /// </remarks>
        ibxeIsAExecuteProcedure,
        /// <remarks>
        /// Cannot read property of inactive dataset.
        /// </remarks>
        ibxeUpdateFailed,
        /// <remarks>
        /// This function can only be called if CachedUpdates=True.
        /// </remarks>
        ibxeNotCachedUpdates,
        /// <remarks>
        /// Can use ApplyUpdates when CachedResolve = True.
        /// </remarks>
        ibxeNotLiveRequest,
        /// <remarks>
        /// A Resolver object or a GetResolver event handler must be provided to resolve update errors.
        /// </remarks>
        ibxeNoProvider,
        /// <remarks>
        /// No records were updated.
        /// </remarks>
        ibxeNoRecordsAffected,
        /// <remarks>
        /// Cannot obtain table name.
        /// </remarks>
        ibxeNoTableName,
        /// <remarks>
        /// Cannot create a primary index on a non retrieved field.
        /// </remarks>
        ibxeCannotCreatePrimaryIndex,
        /// <remarks>
        /// Cannot drop a system index.
        /// </remarks>
        ibxeCannotDropSystemIndex,
        /// <remarks>
        /// Table name does not match.
        /// </remarks>
        ibxeTableNameMismatch,
        /// <remarks>
        /// Cannot read index definition.
        /// </remarks>
        ibxeIndexFieldMissing,
        /// <remarks>
        /// Event cancellation was requested while registration was in progress.
        /// </remarks>
        ibxeInvalidCancellation,
        /// <remarks>
        /// No event to cancel.
        /// </remarks>
        ibxeInvalidEvent,
        /// <remarks>
        /// Number of events exceeds internal limit.
        /// </remarks>
        ibxeMaximumEvents,
        /// <remarks>
        /// No events registered while event dispatching started.
        /// </remarks>
        ibxeNoEventsRegistered,
        /// <remarks>
        /// Event has already been queued to dispatch queue.
        /// </remarks>
        ibxeInvalidQueueing,
        /// <remarks>
        /// Event has already been registered to the event monitor.
        /// </remarks>
        ibxeInvalidRegistration,
        /// <remarks>
        /// Invalid batch move operation.
        /// </remarks>
        ibxeInvalidBatchMove,
        /// <remarks>
        /// Invalid SQL Dialect value.
        /// </remarks>
        ibxeSQLDialectInvalid,
        /// <remarks>
        /// Unsupported SPB constant.
        /// </remarks>
        ibxeSPBConstantNotSupported,
        /// <remarks>
        /// Unknown SPB constant.
        /// </remarks>
        ibxeSPBConstantUnknown,
        /// <remarks>
        /// Operation not allowed on active service.
        /// </remarks>
        ibxeServiceActive,
        /// <remarks>
        /// Operation not allowed on inactive service.
        /// </remarks>
        ibxeServiceInActive,
        /// <remarks>
        /// A server name has not been specified.
        /// </remarks>
        ibxeServerNameMissing,
        /// <remarks>
        /// Error obtaining query parameters.
        /// </remarks>
        ibxeQueryParamsError,
        /// <remarks>
        /// Error obtaining start parameters.
        /// </remarks>
        ibxeStartParamsError,
        /// <remarks>
        /// Error parsing output from service manager.
        /// </remarks>
        ibxeOutputParsingError,
        /// <remarks>
        /// Operation not supported should call user name or action specific procedures.
        /// </remarks>
        ibxeUseSpecificProcedures,
        /// <remarks>
        /// There can only be one TIBSQLMonitor instance per application.
        /// </remarks>
        ibxeSQLMonitorAlreadyPresent,
        /// <remarks>
        /// Variant value of type %s cannot be printed.
        /// </remarks>
        ibxeCantPrintValue,
        /// <remarks>
        /// Unexpected end of file reached.
        /// </remarks>
        ibxeEOFReached,
        /// <remarks>
        /// Unexpected end of file reached in comment,.
        /// </remarks>
        ibxeEOFInComment,
        /// <remarks>
        /// Unexpected end of file reached in quoted string.
        /// </remarks>
        ibxeEOFInString,
        /// <remarks>
        /// A parameter name was expected.
        /// </remarks>
        ibxeParamNameExpected,
        /// <remarks>
        /// operation successful.
        /// </remarks>
        ibxeSuccess,
        /// <remarks>
        /// a Delphi exception occurred.
        /// </remarks>
        ibxeDelphiException,
        /// <remarks>
        /// No flags set, therefore nothing to install.
        /// </remarks>
        ibxeNoOptionsSet,
        /// <remarks>
        /// No destination directory specified.
        /// </remarks>
        ibxeNoDestinationDirectory,
        /// <remarks>
        /// No source files directory specified.
        /// </remarks>
        ibxeNosourceDirectory,
        /// <remarks>
        /// No uninstall file specified.
        /// </remarks>
        ibxeNoUninstallFile,
        /// <remarks>
        /// The IBX client can only install the DLL if the client installation option is specified.
        /// </remarks>
        ibxeOptionNeedsClient,
        /// <remarks>
        /// The IBX server can only install the DLLs if the server installation option is specified.
        /// </remarks>
        ibxeOptionNeedsServer,
        /// <remarks>
        /// The DLL part of the install does not support the passed option.
        /// </remarks>
        ibxeInvalidOption,
        /// <remarks>
        /// The install returned an unrecognised result for ErrorResult.
        /// </remarks>
        ibxeInvalidOnErrorResult,
        /// <remarks>
        /// The install returned an illegal value for ActionResult.
        /// </remarks>
        ibxeInvalidOnStatusResult,
        /// <remarks>
        /// Unknown DPB constant.
        /// </remarks>
        ibxeDPBConstantUnknownEx,
        /// <remarks>
        /// Unknown TPB constant.
        /// </remarks>
        ibxeTPBConstantUnknownEx,
        /// <remarks>
        /// Unable to parse execution plan.
        /// </remarks>
        ibxeUnknownPlan,
        /// <remarks>
        /// Field size does not match size corresponding to field type.
        /// </remarks>
        ibxeFieldSizeMismatch,
        /// <remarks>
        /// Event has already been registered to an event monitor.
        /// </remarks>
        ibxeEventAlreadyRegistered,
        /// <remarks>
        /// StringLTooLong.
        /// </remarks>
        ibxeStringTooLarge,
        /// <remarks>
        /// InterBase 6.5.
        /// </remarks>
        ibxeIB65feature,
        /// <remarks>
        /// InterBase 7.0.
        /// </remarks>
        ibxeIB70Feature
    }

    /// <remarks>
    /// TIBDataBaseErrorMessage defines the messages displayed when exceptions occur. 
    /// </remarks>
    public enum TIBDataBaseErrorMessage : byte {
        /// <remarks>
        /// Shows the most recent InterBase error code.
        /// </remarks>
        ShowSQLCode,
        /// <remarks>
        /// Shows the most recent ISC error message.
        /// </remarks>
        ShowIBMessage,
        /// <remarks>
        /// Shows the most recent SQL error message.
        /// </remarks>
        ShowSQLMessage
    }
    /// <remarks>
    /// type applied to the [<see cref="Elrevia.Vcl.TIBDatabase.ErrorMessages"/>](I:xref:Elrevia.Vcl.TIBDatabase.ErrorMessages) property to determine whether information from SQL and InterBase is included in exception messages generated by IBX. 
    /// </remarks>
    [TSetElementType(typeof(TIBDataBaseErrorMessage)), System.FlagsAttribute]
    [Serializable]
    public enum TIBDataBaseErrorMessages : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TIBDataBaseErrorMessage ordinal. Showing the code, the
        /// InterBase message and the SQL message together is 7.
        /// </summary>
        ShowSQLCode = 1, ShowIBMessage = 2, ShowSQLMessage = 4
    }

    /// <summary>
    /// No explicit values: gamOnNewRecord is 0 and the default, gamOnPost is 1 and gamOnServer is
    /// 2.
    /// </summary>
    public enum TIBGeneratorApplyEvent : byte {
        gamOnNewRecord, gamOnPost, gamOnServer
    }

    /// <remarks>
    /// TIBSQLTypes defines the types of SQL statements exectuted in a TIBSQL component. 
    /// </remarks>
    public enum TIBSQLTypes : byte {
        /// <remarks>
        /// SQL statement type not known.
        /// </remarks>
        SQLUnknown,
        /// <remarks>
        /// The SQL statement is a SELECT statement.
        /// </remarks>
        SQLSelect,
        /// <remarks>
        /// The SQL statement is an INSERT statement.
        /// </remarks>
        SQLInsert,
        /// <remarks>
        /// The SQL statement is an UPDATE statement.
        /// </remarks>
        SQLUpdate,
        /// <remarks>
        /// The SQL statement is a DELETE statement.
        /// </remarks>
        SQLDelete,
        /// <remarks>
        /// The SQL statement is a database DLL statement (Create, Drop, Alter Domain).
        /// </remarks>
        SQLDDL,
        /// <remarks>
        /// The SQL statement is a GET SEGMENT statement.
        /// </remarks>
        SQLGetSegment,
        /// <remarks>
        /// The SQL statement is a PUT SEGMENT statement.
        /// </remarks>
        SQLPutSegment,
        /// <remarks>
        /// The SQL statement is an EXECUTE PROCEDURE statement.
        /// </remarks>
        SQLExecProcedure,
        /// <remarks>
        /// The SQL statement is a SET TRANSACTION statement.
        /// </remarks>
        SQLStartTransaction,
        /// <remarks>
        /// The SQL statement is a COMMIT statement.
        /// </remarks>
        SQLCommit,
        /// <remarks>
        /// The SQL statement is a ROLLBACK statement.
        /// </remarks>
        SQLRollback,
        /// <remarks>
        /// The SQL statement is a SELECT ... FOR UPDATE statement.
        /// </remarks>
        SQLSelectForUpdate,
        /// <remarks>
        /// The SQL statement is a SET GENERATOR ... statement.
        /// </remarks>
        SQLSetGenerator
    }

    /// <remarks>
    /// Denotes the type of data table stored in the database. 
    /// </remarks>
    public enum TIBTableType : byte {
        /// <summary>
        /// These ordinals fix the bits in TIBTableTypes.
        /// </summary>
        ttSystem, ttView
    }
    /// <remarks>
    /// Filter for tables stored in database. 
    /// </remarks>
    [TSetElementType(typeof(TIBTableType)), System.FlagsAttribute]
    [Serializable]
    public enum TIBTableTypes : byte {
        /// <summary>
        /// System tables plus views is 3. A value of 0 selects neither.
        /// </summary>
        ttSystem = 1, ttView = 2
    }

    /// <remarks>
    /// defines the actions that can be taken on transactions. 
    /// </remarks>
    public enum TIBTransactionAction : byte {
        /// <remarks>
        /// Roll back any changes since the last commit, retaining transaction context.
        /// </remarks>
        TARollback,
        /// <remarks>
        /// Make updates since the start of transaction permanent and retain transaction context.
        /// </remarks>
        TACommit,
        /// <remarks>
        /// Roll back any changes since the last commit and do not retain transaction context.
        /// </remarks>
        TARollbackRetaining,
        /// <remarks>
        /// Make updates since the start of transaction permanent and do not retain transaction context.
        /// </remarks>
        TACommitRetaining
    }

    /// <remarks>
    /// TUpdateAction type defines graceful update failure recovery responses to the [<see cref="TCustomIBDataSet.OnUpdateError"/>](I:xref:Elrevia.Vcl.TCustomIBDataSet.OnUpdateError) event. 
    /// </remarks>
    public enum TIBUpdateAction : byte {
        /// <remarks>
        /// No graceful recovery. Properly cancel the pending update is aborted with the original exception intact.
        /// </remarks>
        uaFail,
        /// <remarks>
        /// Assume retry or fail. Aborts the applying updates without marking the change as in error. The original exception is preserved.
        /// </remarks>
        uaAbort,
        /// <remarks>
        /// Skip the current update and continue applying updates to other changes. Does not mark the change as in error.
        /// </remarks>
        uaSkip,
        /// <remarks>
        /// Retry the current update.
        /// </remarks>
        uaRetry,
        /// <remarks>
        /// Applies the correction.
        /// </remarks>
        uaApply,
        /// <remarks>
        /// The update has already been applied. It doesn't need to be applied again.
        /// </remarks>
        uaApplied
    }

    /// <remarks>
    /// Defines the different record status elements. 
    /// </remarks>
    [TSetElementType(typeof(TCachedUpdateStatus)), System.FlagsAttribute]
    [Serializable]
    public enum TIBUpdateRecordTypes : byte {
        /// <summary>
        /// The element type of this set is TCachedUpdateStatus, so each bit is 1 &lt;&lt; the
        /// explicit value declared there. For example, cusUninserted = 4 gives 16 here. Changing a
        /// value in TCachedUpdateStatus moves the matching bit in this set.
        /// </summary>
        cusUnmodified = 1, cusModified = 2, cusInserted = 4, cusDeleted = 8, cusUninserted = 16
    }

    /// <remarks>
    /// Defines enumeration of flags to include in an XML document. 
    /// </remarks>
    public enum TIBXMLFlag : byte {
        /// <summary>
        /// These ordinals fix the bits in TIBXMLFlags.
        /// </summary>
        xmlAttribute, xmlDisplayNull, xmlNoHeader
    }
    /// <remarks>
    /// Defines a set of flags to use when converting an IBX object to an XML document. 
    /// </remarks>
    [TSetElementType(typeof(TIBXMLFlag)), System.FlagsAttribute]
    [Serializable]
    public enum TIBXMLFlags : byte {
        /// <summary>
        /// xmlNoHeader is 1 &lt;&lt; 2 = 4. All three flags together are 7.
        /// </summary>
        xmlAttribute = 1, xmlDisplayNull = 2, xmlNoHeader = 4
    }

    /// <summary>
    /// Takes no arguments and returns an int, so any state the callback needs must come from the
    /// object or captured variables the delegate is bound to.
    /// </summary>
    public delegate int TISC_BLOB_CTL_SOURCE_FUNCTION();

    /// <summary>
    /// Buffer is a raw pointer, so this delegate can only be created or invoked in unsafe code. Any
    /// managed buffer passed in must stay pinned, for example with fixed, for the whole call.
    /// ResultLength is passed by reference so the callee can report back how much it produced.
    /// </summary>
    public unsafe delegate short TISC_BlobGetSegment(IntPtr BlobHandle, char* Buffer, int BufferSize, ref int ResultLength);

    /// <summary>
    /// BufferLength is a short, so one call can describe at most 32767 units; longer data has to be
    /// spread over several calls. As on the get side, the buffer must stay pinned while the call
    /// runs.
    /// </summary>
    public unsafe delegate void TISC_BlobPutSegment(IntPtr BlobHandle, char* Buffer, short BufferLength);
    /// <summary>
    /// The explicit values 0 to 3 keep maActivate as the default.
    /// </summary>
    internal enum MdiWindowAction : byte {
        maActivate = 0, maClose = 1, maRestore = 2, maMinimize = 3
    };

    /// <summary>
    /// Parameterless and returns nothing, so the invoker passes no context in and receives nothing
    /// back.
    /// </summary>
    public delegate void TISC_CALLBACK();

    /// <remarks>
    /// Indicates available options for creating an index on a table. 
    /// </remarks>
    public enum TIndexOption : byte {
        /// <summary>
        /// These ordinals fix the bits in TIndexOptions. Inserting an option shifts every later
        /// bit.
        /// </summary>
        ixPrimary, ixUnique, ixDescending, ixCaseInsensitive, ixExpression, ixNonMaintained
    }
    /// <remarks>
    /// Set of option for how an index needs to be created. 
    /// </remarks>
    [TSetElementType(typeof(TIndexOption)), System.FlagsAttribute]
    [Serializable]
    public enum TIndexOptions : byte {
        /// <summary>
        /// ixNonMaintained is 1 &lt;&lt; 5 = 32. A primary, unique index is 1 | 2 = 3.
        /// </summary>
        ixPrimary = 1, ixUnique = 2, ixDescending = 4, ixCaseInsensitive = 8, ixExpression = 16, ixNonMaintained = 32
    }

    /// <remarks>
    /// Specifies the state of isolation in a command layer. 
    /// </remarks>
    public enum TIsolationLevel : byte {
        /// <remarks>
        /// Cannot overwrite pending changes from more highly isolated transactions.
        /// </remarks>
        ilUnspecified,
        /// <remarks>
        /// Cannot overwite pending changes from more highly isolated transactions. It is impossible to know whether different transaction isolation levels are supported.
        /// </remarks>
        ilChaos,
        /// <remarks>
        /// In addition to the features of lower isolation levels, permits dirty reads. (A dirty read is one in which uncommitted changes are visible outside its transaction.)
        /// </remarks>
        ilReadUncommitted,
        /// <remarks>
        /// In addition to the features of lower isolation levels, permits pessimistic locking.
        /// </remarks>
        ilBrowse,
        /// <remarks>
        /// In addition to the features of lower isolation levels, prohibits dirty reads. A transaction running at this level cannot overwrite pending changes from lower levels.
        /// </remarks>
        ilCursorStability,
        /// <remarks>
        /// In addition to the features of lower isolation levels, prohibits dirty reads and pending changes from a lower level.
        /// </remarks>
        ilReadCommitted,
        /// <remarks>
        /// In addition to the features of lower isolation levels, prohibits nonrepeatable reads. (A nonrepeatable read is one in which committed updates are visible to a transaction.).
        /// </remarks>
        ilRepeatableRead,
        /// <remarks>
        /// In addition to the features of lower isolation levels, prohibits "phantom records." (A phantom record is one that comes into view after being committed.).
        /// </remarks>
        ilSerializable,
        /// <remarks>
        /// Returned if provider cannot determine the level of isolation.
        /// </remarks>
        ilIsolated
    }

    /// <remarks>
    /// Specifies the type of index for the GetRecords method. 
    /// </remarks>
    public enum TKeyIndex : byte {
        /// <summary>
        /// The implicit ordinals run from kiLookup at 0 to kiSave at 5. Each range pair lists start
        /// before end.
        /// </summary>
        kiLookup, kiRangeStart, kiRangeEnd, kiCurRangeStart, kiCurRangeEnd, kiSave
    }

    /// <remarks>
    /// This specifies whether to add or remove an available license. 
    /// </remarks>
    public enum TLicensingAction : byte {
        /// <summary>
        /// LicenseAdd is 0, so an unassigned action adds a license.
        /// </summary>
        LicenseAdd = 0, LicenseRemove = 1
    }

    /// <remarks>
    /// Specifies a type of cached update. 
    /// </remarks>
    public enum TLiveMode : byte {
        /// <summary>
        /// These ordinals fix the bits in TLiveModes.
        /// </summary>
        lmInsert, lmModify, lmDelete, lmRefresh
    }
    /// <remarks>
    /// Specifies a set of cached update types. 
    /// </remarks>
    [TSetElementType(typeof(TLiveMode)), System.FlagsAttribute]
    [Serializable]
    public enum TLiveModes : byte {
        /// <summary>
        /// lmRefresh is 1 &lt;&lt; 3 = 8. All four modes together are 15.
        /// </summary>
        lmInsert = 1, lmModify = 2, lmDelete = 4, lmRefresh = 8
    }

    /// <remarks>
    /// Specifies options for the Locate and Lookup methods. 
    /// </remarks>
    public enum TLocateOption : byte {
        /// <summary>
        /// loPartialKey is 1 here, which is the value of loCaseInsensitive in TLocateOptions.
        /// Casting an element straight into the set therefore switches its meaning.
        /// </summary>
        loCaseInsensitive = 0, loPartialKey = 1
    }
    /// <remarks>
    /// Specifies locate options. 
    /// </remarks>
    [TSetElementType(typeof(TLocateOption)), System.FlagsAttribute]
    [Serializable]
    public enum TLocateOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TLocateOption value. Both options together are 3, and no
        /// options is 0.
        /// </summary>
        loCaseInsensitive = 1, loPartialKey = 2
    }

    /// <remarks>
    /// This type has been deprecated. Use the [<see cref="Elrevia.Vcl.TCustomADODataSet.BeforeConnect"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.BeforeConnect) event instead. 
    /// </remarks>
    public delegate void TLoginEvent(Object Sender, string Username, string Password);

    /// <summary>
    /// Username and Password are passed by value. A handler can read them, but anything it assigns
    /// to them does not reach the caller. The signature matches TLoginEvent parameter for
    /// parameter, but the two delegate types are distinct and cannot be cast to each other.
    /// </summary>
    public delegate void CredentialsPromptEvent(Object Sender, string Username, string Password);

    /// <summary>
    /// The implicit ordinals are mbMinimize 0, mbRestore 1 and mbClose 2.
    /// </summary>
    public enum TMDIButtonStyle : byte {
        mbMinimize, mbRestore, mbClose
    }

    /// <remarks>
    /// Determines whether a field's value is included in the data packets sent back to the client application after a call to ApplyUpdates or the AppServer method. 
    /// </remarks>
    public enum TMarshalOption : byte {
        /// <summary>
        /// moMarshalAll is 0, so an unset option marshals every field.
        /// </summary>
        moMarshalAll, moMarshalModifiedOnly
    }

    /// <summary>
    /// The declared element type is TEdgeBorder. Each member below is a single bit, so any
    /// combination stays distinct; for example, ebLeft | ebBottom is 1 + 8 = 9.
    /// </summary>
    [TSetElementType(typeof(TEdgeBorder)), System.FlagsAttribute]
    [Serializable]
    public enum TMenuEdges : byte {
        /// <summary>
        /// Zero is the empty set and has no named member here. All four edges together are 15.
        /// </summary>
        ebLeft = 1, ebTop = 2, ebRight = 4, ebBottom = 8
    }
    /// <remarks>
    /// This defines the TMenuPopupEvent type, which is used to declare the OnPopup event for TPopupActionBar and TPopComboBox objects. 
    /// </remarks>
    public delegate void TMenuPopupEvent(Object Sender, TCustomActionControl Item);

    /// <remarks>
    /// Represents the valid range for a field that has been selected for msxml processing. An extreme example of this is the shareRange value. 
    /// </remarks>
    [TSubrange, TUInt32SubrangeAttribute(0, 0x7FFFFFFF, typeof(uint))]
    public enum TMergeRange : uint {
        /// <summary>
        /// The two ends repeat the subrange attribute above, 0 through 0x7FFFFFFF. The upper end is
        /// 2147483647, the largest signed 32-bit int, so any value in range converts to int
        /// unchanged even though the backing type is uint. Only the two bounds are named, and the
        /// values are not flags.
        /// </summary>
        MinValue = 0x00000000,
        /// <summary>
        /// Anything larger, such as 0x80000000, fits in uint but lies outside the declared
        /// subrange.
        /// </summary>
        MaxValue = 0x7fffffff
    }

    /// <remarks>
    /// an enumerated type whose value indicates the exact nature of the change as defined below. 
    /// </remarks>
    public enum TNodeChange : byte {
        /// <summary>
        /// The implicit ordinals run from ncUpdateValue at 0 to ncRemoveAttribute at 4.
        /// </summary>
        ncUpdateValue, ncInsertChild, ncRemoveChild, ncAddAttribute, ncRemoveAttribute
    }

    /// <remarks>
    /// is the type of the OnNodeChange event. For more information see the [<see cref="Elrevia.Vcl.TXMLDocument"/>](I:xref:Elrevia.Vcl.TXMLDocument) component. 
    /// </remarks>
    public delegate void TNodeChangeEvent(IXMLNode Node, TNodeChange ChangeType);
    /// <remarks>
    /// Defines TNodeListNotification as the type of event handler for the [<see cref="Elrevia.Vcl.TXMLDocument.OnNodeListChange"/>](I:xref:Elrevia.Vcl.TXMLDocument.OnNodeListChange) event. 
    /// </remarks>
    public delegate void TNodeListNotification(TNodeListOperation Operation, ref IXMLNode Node, [OleVariant] Object IndexOrName, bool BeforeOperation);

    /// <remarks>
    /// an enumerated type, whose value identifies the operation being performed in accordance with the following table. 
    /// </remarks>
    public enum TNodeListOperation : byte {
        /// <summary>
        /// The implicit ordinals are nlInsert 0, nlRemove 1 and nlCreateNode 2.
        /// </summary>
        nlInsert, nlRemove, nlCreateNode
    }

    /// <remarks>
    /// Defines the types of available nodes. 
    /// </remarks>
    public enum TNodeType : byte {
        /// <remarks>
        /// Indicates that the type has not been initialized or has not been recognized.
        /// </remarks>
        ntReserved = 0,
        /// <remarks>
        /// Identifies an element or tag.
        /// </remarks>
        ntElement = 1,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntAttribute = 2,
        /// <remarks>
        /// Identifies data in a tag.
        /// </remarks>
        ntText = 3,
        /// <remarks>
        /// Identifies a portion of a tag that is not to be parsed.
        /// </remarks>
        ntCData = 4,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntEntityRef = 5,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntEntity = 6,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntProcessingInstr = 7,
        /// <remarks>
        /// Identifies a comment.
        /// </remarks>
        ntComment = 8,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntDocument = 9,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntDocType = 10,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntDocFragment = 11,
        /// <remarks>
        /// Not currently used.
        /// </remarks>
        ntNotation = 12
    }

    /// <remarks>
    /// Indicates the state of an object in a connection. 
    /// </remarks>
    public enum TObjectState : byte {
        /// <summary>
        /// Ordinals 0 to 4 set the bit positions in TObjectStates. They follow the first five
        /// members of TConnectionState in the same order.
        /// </summary>
        stClosed, stOpen, stConnecting, stExecuting, stFetching
    }
    /// <remarks>
    /// Indicates more than one state of an object. 
    /// </remarks>
    [TSetElementType(typeof(TObjectState)), System.FlagsAttribute]
    [Serializable]
    public enum TObjectStates : byte {
        /// <summary>
        /// stClosed is the bit 1, not zero. A value of 0 is therefore the empty set and does not
        /// mean closed. Each flag is 1 &lt;&lt; the TObjectState ordinal, which makes stFetching 1
        /// &lt;&lt; 4 = 16.
        /// </summary>
        stClosed = 1, stOpen = 2, stConnecting = 4, stExecuting = 8, stFetching = 16
    }

    /// <remarks>
    /// Writes the current output from an [<see cref="Elrevia.Vcl.TIBSQL"/>](I:xref:Elrevia.Vcl.TIBSQL) component to a string list. 
    /// </remarks>
    public enum TOutputBufferOption : byte {
        /// <summary>
        /// ByLine is 0 and is the default.
        /// </summary>
        ByLine, ByChunk
    }

    /// <remarks>
    /// Indicates whether a parameter is an input or output parameter (or both, or whether it is a return value). 
    /// </remarks>
    public enum TParamType : byte {
        /// <summary>
        /// Same order as TParameterDirection: 0 unknown, 1 input, 2 output, 3 input-output, 4
        /// result or return value. An integer cast between the two types keeps its meaning only
        /// while both lists stay in this order.
        /// </summary>
        ptUnknown, ptInput, ptOutput, ptInputOutput, ptResult
    }
    /// <remarks>
    /// Indicates whether one or more parameters is an input parameter, output parameter, input-output parameter, or whether it is a return value. 
    /// </remarks>
    [TSetElementType(typeof(TParamType)), System.FlagsAttribute]
    [Serializable]
    public enum TParamTypes : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the ordinal of TParamType, so ptInputOutput at ordinal 3 is 8.
        /// ptUnknown is a real bit worth 1, so it is distinct from the empty set 0.
        /// </summary>
        ptUnknown = 1, ptInput = 2, ptOutput = 4, ptInputOutput = 8, ptResult = 16
    }

    /// <remarks>
    /// Indicates the valid attributes of a parameter. 
    /// </remarks>
    public enum TParameterAttribute : byte {
        /// <summary>
        /// These ordinals fix the bits in TParameterAttributes.
        /// </summary>
        paSigned, paNullable, paLong
    }
    /// <remarks>
    /// Indicates whether the signed attribute, nullable attribute, or long attribute has been set. 
    /// </remarks>
    [TSetElementType(typeof(TParameterAttribute)), System.FlagsAttribute]
    [Serializable]
    public enum TParameterAttributes : byte {
        /// <summary>
        /// A signed, nullable, long parameter is 1 + 2 + 4 = 7.
        /// </summary>
        paSigned = 1, paNullable = 2, paLong = 4
    }

    /// <remarks>
    /// Indicates whether a parameter is an input parameter, output parameter, or both, or whether it is a return value. 
    /// </remarks>
    public enum TParameterDirection : byte {
        /// <summary>
        /// The ordinals line up one for one with TParamType. Reordering either list breaks that
        /// correspondence.
        /// </summary>
        pdUnknown, pdInput, pdOutput, pdInputOutput, pdReturnValue
    }

    /// <remarks>
    /// Deprecated. Use the [<see cref="Elrevia.Vcl.TCustomADODataSet.BeforeInsertSQL"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.BeforeInsertSQL) event instead. 
    /// </remarks>
    public delegate void TParseInsertSqlEvent(ref TStrings FieldNames, String SQL, ref bool BindAllFields, ref String TableName);

    /// <remarks>
    /// Specifies how the parser behaves while attempting to read an XML source. 
    /// </remarks>
    public enum TParseOption : byte {
        /// <remarks>
        /// Specifies whether or not the parser should process external entity references. When this option is set, ParseError.reason will contain an error message for each external entity that the parser could not resolve. Setting this option does not imply validation.
        /// </remarks>
        poResolveExternals,
        /// <remarks>
        /// Specifies whether or not the parser should use validation mode. When this option is set the parser creates an error if the XML violates any of the rules in the DTD or schema. When this option is not set, the parser checks for well-formedness, but does not check namespace-validity, character content validity, or ID/IDRef/entity constraints defined in the DTD. This option has no effect on the HTML parser. For more information, see Validation.
        /// </remarks>
        poValidateOnParse,
        /// <remarks>
        /// Specifies whether or not the parser should preserve the original white space present in the document during pretty-printing of the document.
        /// </remarks>
        poPreserveWhiteSpace,
        /// <remarks>
        /// Not used in this version of Microsoft XML Parser.
        /// </remarks>
        poAsyncLoad
    }
    /// <remarks>
    /// Specifies what options are in effect when reading an XML source. 
    /// </remarks>
    [TSetElementType(typeof(TParseOption)), System.FlagsAttribute]
    [Serializable]
    public enum TParseOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TParseOption ordinal. Resolving externals while validating
        /// is 3.
        /// </summary>
        poResolveExternals = 1, poValidateOnParse = 2, poPreserveWhiteSpace = 4, poAsyncLoad = 8
    }

    /// <remarks>
    /// Deprecated. Use the [<see cref="Elrevia.Vcl.TCustomADODataSet.BeforeOpen"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.BeforeOpen), [<see cref="Elrevia.Vcl.TCustomADODataSet.BeforeRefresh"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.BeforeRefresh), or [<see cref="Elrevia.Vcl.TCustomADODataSet.BeforeExecute"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.BeforeExecute) events instead. 
    /// </remarks>
    public delegate void TParseSqlEvent(ref TStrings FieldNames, String SQL, ref String TableName);
    /// <remarks>
    /// Defines options for parsing Expression Parser SQL statements. 
    /// </remarks>
    public enum TParserOption : byte {
        /// <remarks>
        /// In addition to SQL-92-compliant syntax, the parser recognizes the IN operator, and seven non-SQL function.
        /// </remarks>
        poExtSyntax,
        /// <remarks>
        /// Treat the expression as an aggregate expression so that it may include aggregate functions (SUM, AVG, MIN, MAX, COUNT).
        /// </remarks>
        poAggregate,
        /// <remarks>
        /// The expression is a default value expression. The parser does not check to see whether the expression evaluates to the type of the associated field.
        /// </remarks>
        poDefaultExpr,
        /// <remarks>
        /// The parser is to retrieve the original (physical) names of fields from its dataset component when it compiles an expression. When the dataset component's BDEFieldNames property is True, poUseOriginalNames need not be included.
        /// </remarks>
        poUseOrigNames,
        /// <remarks>
        /// removes the restriction imposed by poNoFieldNames
        /// </remarks>
        poFieldNameGiven,
        /// <remarks>
        /// returns an array of all the field names that the expression depends on
        /// </remarks>
        poFieldDepend
    }
    /// <remarks>
    /// Defines options to be set when an Expression Parser expression is compiled. 
    /// </remarks>
    [TSetElementType(typeof(TParserOption)), System.FlagsAttribute]
    [Serializable]
    public enum TParserOptions : byte {
        /// <summary>
        /// poFieldDepend, at ordinal 5, is 32. Extended syntax with aggregates is 1 + 2 = 3.
        /// </summary>
        poExtSyntax = 1, poAggregate = 2, poDefaultExpr = 4, poUseOrigNames = 8, poFieldNameGiven = 16, poFieldDepend = 32
    }

    /// <remarks>
    /// is a set of enumerated values, which indicate the valid XML Attributes intended to appear in the Packet tag. The following table shows the enumeration of the TPcktAttrArea values defined based on the Packet Schema for the DataSnap successor technology as defined in Appendix A. It also shows the corresponding value that will appear in a CDS/CrossORR data format document. 
    /// </remarks>
    public enum TPcktAttrArea : uint {
        /// <summary>
        /// The explicit uint values are 0 and 1, and fldAttrArea is the default.
        /// </summary>
        fldAttrArea = 0x00000000,
        pcktAttrArea = 0x00000001
    }

    /// <remarks>
    /// is an enumerated type, which models the changed state of field as described in the following table. 
    /// </remarks>
    public enum TPcktFldStatus : uint {
        /// <summary>
        /// fldIsChanged is 0 and therefore the default. An unset status reads as changed, not
        /// unchanged. The values are explicit uint numbers, not bit flags.
        /// </summary>
        fldIsChanged = 0x00000000,
        fldIsNull = 0x00000001,
        fldIsUnChanged = 0x00000002
    }

    /// <remarks>
    /// Specifies the data format to be used to serialize and deserialize the connection object during data transfer to the data storage. 
    /// </remarks>
    public enum TPersistFormat : byte {
        /// <summary>
        /// pfADTG is 0 and is the default format.
        /// </summary>
        pfADTG, pfXML
    }

    /// <remarks>
    /// Identifies connection properties to prevent from being processed when creating a custom master connection string using the Master Connection String Builder Editor. 
    /// </remarks>
    public enum TPropertyOption : byte {
        Database, License, LicenseMask, ConfigParameters, Version
    }
    /// <remarks>
    /// Defines a set of option used to prevent certain properties from being processed by the Master Connection String Editor. 
    /// </remarks>
    [TSetElementType(typeof(TPropertyOption)), System.FlagsAttribute]
    [Serializable]
    public enum TPropertyOptions : byte {
        /// <summary>
        /// Each flag is 1 &lt;&lt; the TPropertyOption ordinal, so Version is 16. Both types share
        /// the same member names.
        /// </summary>
        Database = 1, License = 2, LicenseMask = 4, ConfigParameters = 8, Version = 16
    }

    /// <remarks>
    /// Specifies the protocol to be used when accessing the database. 
    /// </remarks>
    public enum TProtocol : byte {
        /// <summary>
        /// TCP is 0 and is the default protocol. Local is last at 3.
        /// </summary>
        TCP, SPX, NamedPipe, Local
    }

    /// <remarks>
    /// defines additional types of provider flags that specify whether fields in a dataset served by a TDataSetProvider . 
    /// </remarks>
    public enum TProviderFlag : byte {
        /// <summary>
        /// These ordinals fix the bits in TProviderFlags.
        /// </summary>
        pfInUpdate, pfInWhere, pfInKey, pfHidden
    }
    /// <remarks>
    /// specifies additional information about individual fields in the dataset served by a provider. pfInUpdate and pfInWhere are the two most commonly used flags. 
    /// </remarks>
    [TSetElementType(typeof(TProviderFlag)), System.FlagsAttribute]
    [Serializable]
    public enum TProviderFlags : byte {
        /// <summary>
        /// Update plus where is 1 + 2 = 3, and pfHidden is 8.
        /// </summary>
        pfInUpdate = 1, pfInWhere = 2, pfInKey = 4, pfHidden = 8
    }

    /// <remarks>
    /// Specifies options to be used when an application server provides data to a client dataset. 
    /// </remarks>
    public enum TProviderOption : byte {
        /// <remarks>
        /// Ensure that client datasets fetch blob data on demand.
        /// </remarks>
        poFetchBlobsOnDemand,
        /// <remarks>
        /// Ensure that client datasets fetch detail records on demand using params. For more information, see the [<see cref="Elrevia.Vcl.TCustomADODataSet.DataRequest"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.DataRequest) method.
        /// </remarks>
        poFetchDetailsOnDemand,
        /// <remarks>
        /// Ensure that a provider passes along the physical attributes of fields in a dataset as part of dataset schema information.
        /// </remarks>
        poIncFieldProps,
        /// <remarks>
        /// Ensure that when records in a reference dataset are deleted, all related records in any detail datasets are also deleted.
        /// </remarks>
        poCascadeDeletes,
        /// <remarks>
        /// Ensure that updates to a key field are cascaded to corresponding records in any detail tables, provided that there are detail records whose key field values match the old value of the field in the master table's current record.
        /// </remarks>
        poCascadeUpdates,
        /// <remarks>
        /// Ensure that client dataset cannot update data.
        /// </remarks>
        poReadOnly,
        /// <remarks>
        /// Ensure that clients are permitted to update multiple records with a single call to the client dataset.
        /// </remarks>
        poAllowMultiRecordUpdates,
        /// <remarks>
        /// Ensure that clients are permitted to insert records.
        /// </remarks>
        poDisableInserts,
        /// <remarks>
        /// Ensure that clients are permitted to modify data.
        /// </remarks>
        poDisableEdits,
        /// <remarks>
        /// Ensure that clients are permitted to delete records.
        /// </remarks>
        poDisableDeletes,
        /// <remarks>
        /// Ensure that clients are permitted to perform remote queries. Stored procedure calls are by default allowed. For more information about remote queries and updates, see the [<see cref="Elrevia.Vcl.TCustomADODataSet.DataRequest"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.DataRequest) method. .
        /// </remarks>
        poNoReset,
        /// <remarks>
        /// Ensure that when resolving updates a TDataSetProvider component automatically refreshes client records with values from the database.
        /// </remarks>
        poAutoRefresh,
        /// <remarks>
        /// Ensure that when resolving updates, the provider applies data changes to the database. Application server must set this option.
        /// </remarks>
        poPropogateChanges,
        /// <remarks>
        /// Ensure that clients can set the contents of command strings, using the apText option of the CommandText property. Client applications can then use CommandText to set dynamic queries at runtime.
        /// </remarks>
        poAllowCommandText,
        /// <remarks>
        /// Ensure that the order of records in a dataset returned from the application server is guaranteed to match the order in which the provider served the records.
        /// </remarks>
        poRetainServerOrder,
        /// <remarks>
        /// Ensure that when generating SQL statements for updates, reserved words are delimited by the specified database quote character. The provider checks member elements of the [<see cref="Elrevia.Vcl.TCustomADODataSet.DBSchema"/>](I:xref:Elrevia.Vcl.TCustomADODataSet.DBSchema) property to determine when the quote character needs to be included in an SQL string and to determine the database's quote character. For more information, see [<see cref="Elrevia.Data.Provider.DBSchemaTable.UseQuoteChar"/>](I:xref:Elrevia.Data.Provider.DBSchemaTable.UseQuoteChar), [<see cref="Elrevia.Data.Provider.DBSchemaTable.QuoteChar"/>](I:xref:Elrevia.Data.Provider.DBSchemaTable.QuoteChar), and [<see cref="Elrevia.Data.Provider.DBSchema.SetQuoteChar"/>](I:xref:Elrevia.Data.Provider.DBSchema.SetQuoteChar).
        /// </remarks>
        poUseQuoteChar
    }
    /// <remarks>
    /// Options for serving data to a client application. 
    /// </remarks>
    [TSetElementType(typeof(TProviderOption)), System.FlagsAttribute]
    [Serializable]
    public enum TProviderOptions : ushort {
        /// <summary>
        /// Each flag is 1 shifted left by the ordinal of the same-named TProviderOption member, so
        /// poUseQuoteChar at ordinal 15 is 1 &lt;&lt; 15 = 32768. Sixteen flags fill all 16 bits of
        /// the ushort backing type. A seventeenth option would not fit without widening the type.
        /// Keep the names and order in step with TProviderOption.
        /// </summary>
        poFetchBlobsOnDemand = 1, poFetchDetailsOnDemand = 2, poIncFieldProps = 4, poCascadeDeletes = 8, poCascadeUpdates = 16, poReadOnly = 32, poAllowMultiRecordUpdates = 64, poDisableInserts = 128, poDisableEdits = 256, poDisableDeletes = 512, poNoReset = 1024, poAutoRefresh = 2048, poPropogateChanges = 4096, poAllowCommandText = 8192, poRetainServerOrder = 16384, poUseQuoteChar = 32768
    };

    /// <summary>
    /// The members carry no explicit values, so raSkip is 0 and is the default for an unassigned
    /// action. Reordering the members changes the number behind each action.
    /// </summary>
    public enum TReconcileAction : byte {
        /// <remarks>
        /// Do not take further action on this update. Mark the status for this update attempt as "conflict."
        /// </remarks>
        raSkip,
        /// <remarks>
        /// Stop attempting to update. Set Fail to True in ResolverResponse. Revert error status but otherwise fail as in previous releases (e.g., WST).
        /// </remarks>
        raAbort,
        /// <remarks>
        /// Copy non-null updated fields to the BaseReconcileError.
        /// </remarks>
        raMerge,
        /// <remarks>
        /// Force an overwrite of the original record with the updated record.
        /// </remarks>
        raCorrect,
        /// <remarks>
        /// Stop attempting to update. Revert any existing error status. No update is applied.
        /// </remarks>
        raCancel,
        /// <remarks>
        /// Ignore the current update and proceed to the next. Does not mark the change as in error. No merge, apply or refresh occurs. In this action the data from the server is not updated. Only the value of Reconcile is set to update the error status.
        /// </remarks>
        raRefresh
    }
}
