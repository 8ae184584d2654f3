/*
 * Class-reference singletons for the Oracle layer: the method-call thread, method descriptors,
 * record sets, cursors, errors, the SQL parser and change notifications. Each static constructor
 * assigns Instance and then runs the described class's static constructor. Derived references link
 * to their parent's singleton through FClassParent. Besides creating objects, two references carry
 * type rules: the record-set reference sorts numeric field type codes into blob and complex
 * groups, and the parser reference adds words and codes to the generic parser's lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Odac {
    internal partial class MethodThread : TThread
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        protected internal partial class MethodThreadFactory : TThread.ThreadFactory
        {
            public static new MethodThreadFactory Instance;
            public MethodThreadFactory()
            {
                // Describes the internal MethodThread type; this reference is only visible inside
                // its assembly.
                FInstanceTypeHandle = typeof(Devart.Odac.MethodThread).TypeHandle;
                FClassParent = Elrevia.Vcl.TThread.ThreadFactory.Instance;
            }
            static  MethodThreadFactory()
            {
                Instance = new Devart.Odac.MethodThread.MethodThreadFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.MethodThread).TypeHandle);
            }

            /// <summary>
            /// CreateSuspended is passed straight to the thread constructor, so the caller decides
            /// whether the thread starts at once.
            /// </summary>
            public virtual object CreateInstance(Devart.Odac.TMethodDesc MethodDesc, bool CreateSuspended)
            {
                object Result = new MethodThread(MethodDesc, CreateSuspended);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class TMethodDesc
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class MethodDescFactory : ClassReference
        {
            /// <summary>
            /// No parent link is set; this reference derives directly from ClassReference.
            /// </summary>
            public static MethodDescFactory Instance;
            public MethodDescFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.TMethodDesc).TypeHandle;
            }
            static  MethodDescFactory()
            {
                Instance = new Devart.Odac.TMethodDesc.MethodDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TMethodDesc).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Creates an empty method descriptor each call.
                object Result = new TMethodDesc();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class TOCIRecordSet : Devart.Dac.TCRRecordSet
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class FieldTypeChecker : Devart.Dac.TCRRecordSet.CRRecordSetFactory
        {
            public static new FieldTypeChecker Instance;
            public FieldTypeChecker()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.TOCIRecordSet).TypeHandle;
                // Links to the generic record-set reference, so code holding this reference as a
                // CRRecordSetFactory reaches the overrides below.
                FClassParent = Devart.Dac.TCRRecordSet.CRRecordSetFactory.Instance;
            }
            static  FieldTypeChecker()
            {
                Instance = new Devart.Odac.TOCIRecordSet.FieldTypeChecker();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOCIRecordSet).TypeHandle);
            }

            public override object CreateInstance()
            {
                object Result = new TOCIRecordSet();
                return Result;
            }

            public override bool IsBlobFieldType(ushort DataType)
            {
                bool Result;
                // The unsigned casts turn each range check into a single comparison: a value below
                // the lower bound goes negative and wraps to a huge number. For example, 12 - 13
                // wraps to 4294967295 and fails. True codes are 13, 14, 30 and 102 through 105,
                // plus 123 below.
                if ((uint)(DataType - 13) < 2u || (DataType == 30 || (uint)(DataType - 102) < 4u))
                {
                    Result = true;
                }
                else
                {
                    Result = DataType == 123;
                }
                return Result;
            }

            public override bool IsComplexFieldType(ushort DataType)
            {
                bool Result;
                // Complex codes are listed explicitly here and in the range checks below; every
                // blob code also counts as complex.
                switch (DataType)
                {
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 20:
                    case 23:
                    case 26:
                    case 32:
                        {
                            Result = true;
                            break;
                        }
                    default:
                        {
                            // Same wrap-around trick: true for 109 through 113 and for 115 and
                            // 116.
                            if ((uint)(DataType - 109) < 5u || (uint)(DataType - 115) < 2u)
                            {
                                Result = true;
                            }
                            else
                            {
                                // Falls back to the blob check, so adding a blob code above also
                                // makes it complex.
                                Result = IsBlobFieldType(DataType);
                            }
                            break;
                        }
                }
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class TOraCursor : Devart.Dac.TCRCursor
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class OraCursorFactory : Devart.Dac.TCRCursor.CursorFactory
        {
            public static new OraCursorFactory Instance;
            public OraCursorFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.TOraCursor).TypeHandle;
                FClassParent = Devart.Dac.TCRCursor.CursorFactory.Instance;
            }
            static  OraCursorFactory()
            {
                Instance = new Devart.Odac.TOraCursor.OraCursorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOraCursor).TypeHandle);
            }

            public override object CreateInstance()
            {
                // Parameterless creation always yields an Oracle cursor.
                object Result = new TOraCursor();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraErrorUni")]
    public partial class EOraError : OraError2
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class OraErrorFactory : Devart.Dac.EDAError.EDAErrorFactory
        {
            /// <summary>
            /// Hides EDAErrorFactory.Instance; the chain runs from here to EDAError's reference and
            /// then to the database-error reference.
            /// </summary>
            public static new OraErrorFactory Instance;
            public OraErrorFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.EOraError).TypeHandle;
                FClassParent = Devart.Dac.EDAError.EDAErrorFactory.Instance;
            }
            static  OraErrorFactory()
            {
                Instance = new Devart.Odac.EOraError.OraErrorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.EOraError).TypeHandle);
            }

            /// <summary>
            /// Component defaults to null, so callers may omit it; it is passed unchanged to the
            /// error constructor.
            /// </summary>
            public virtual object CreateInstance(int ErrorCode, String Msg, [DefaultParameterValue(null)] object Component)
            {
                object Result = new EOraError(ErrorCode, Msg, Component);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraParserUni")]
    public partial class TOraParser : OraParser3
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class OraParserFactory : OraParser3.ParserFactory
        {
            public static new OraParserFactory Instance;
            public OraParserFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.TOraParser).TypeHandle;
                // Links to the OraParser3 parser reference, so the overrides below adjust that
                // parser's rules rather than replace them.
                FClassParent = OraParser3.ParserFactory.Instance;
            }
            static  OraParserFactory()
            {
                Instance = new Devart.Odac.TOraParser.OraParserFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOraParser).TypeHandle);
            }

            public override bool IsNumericMacroNameAllowed()
            {
                // Macro names made of digits are always accepted by this parser.
                bool Result = true;
                return Result;
            }

            public override bool IsSelectModifier(int Code)
            {
                int LResult;
                // A code counts as a select modifier if the base parser says so, or if it equals
                // 1025.
                if (!base.IsSelectModifier(Code) && Code != 1025)
                {
                    LResult = 0;
                }
                else
                {
                    LResult = 1;
                }
                bool Result = LResult != 0;
                return Result;
            }

            public override bool IsFunctionOrConst([In()] String UpperedName)
            {
                bool Result;
                // CompareStr is case-sensitive, so callers must pass the name already upper-cased,
                // as the parameter name says. For example, sysdate in lower case matches only if
                // the base parser accepts it.
                if ((((base.IsFunctionOrConst(UpperedName) || Elrevia.Delphi.Units.System.CompareStr(UpperedName, "SYSDATE") == 0)) || Elrevia.Delphi.Units.System.CompareStr(UpperedName, "USER") == 0) || Elrevia.Delphi.Units.System.CompareStr(UpperedName, "UID") == 0)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
                return Result;
            }

            public override bool IsQuasiColumn([In()] String UpperedName)
            {
                bool Result;
                // ROWID is the only quasi-column; every other name returns false.
                if (Elrevia.Delphi.Units.System.CompareStr(UpperedName, "ROWID") == 0)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
                return Result;
            }

            public override object CreateInstance([In()] String Text)
            {
                object Result = new TOraParser(Text);
                return Result;
            }

            public override object CreateInstance([In()] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding)
            {
                // AEncoding defaults to null and is passed to the parser constructor unchanged.
                object Result = new TOraParser(Stream, AEncoding);
                return Result;
            }

            public override object CreateInstance()
            {
                object Result = new TOraParser();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class TOCIChangeNotification : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class OCIChangeNotificationRef : ClassReference
        {
            public static OCIChangeNotificationRef Instance;
            public OCIChangeNotificationRef()
            {
                // A plain reference with no parent link.
                FInstanceTypeHandle = typeof(Devart.Odac.TOCIChangeNotification).TypeHandle;
            }
            static  OCIChangeNotificationRef()
            {
                Instance = new Devart.Odac.TOCIChangeNotification.OCIChangeNotificationRef();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOCIChangeNotification).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result = new TOCIChangeNotification();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class TNotifyTableChanges : TCustomNotifyChanges
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class NotifyTableChangesFactory : TCustomNotifyChanges.CustomNotifyChangesFactory
        {
            public static new NotifyTableChangesFactory Instance;
            public NotifyTableChangesFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.TNotifyTableChanges).TypeHandle;
                // Links to the custom-notify-changes reference, matching the base class.
                FClassParent = Devart.Odac.TCustomNotifyChanges.CustomNotifyChangesFactory.Instance;
            }
            static  NotifyTableChangesFactory()
            {
                Instance = new Devart.Odac.TNotifyTableChanges.NotifyTableChangesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TNotifyTableChanges).TypeHandle);
            }

            public override object CreateInstance(IntPtr OCIColl)
            {
                // Wraps the native collection pointer passed in; the pointer is given to the
                // constructor as it is.
                object Result = new TNotifyTableChanges(OCIColl);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public abstract partial class TCustomNotifyChanges : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class CustomNotifyChangesFactory : ClassReference
        {
            public static CustomNotifyChangesFactory Instance;
            public CustomNotifyChangesFactory()
            {
                // Stands for the base notify-changes type; the table-changes reference above hides
                // this singleton and overrides CreateInstance.
                FInstanceTypeHandle = typeof(Devart.Odac.TCustomNotifyChanges).TypeHandle;
            }
            static  CustomNotifyChangesFactory()
            {
                Instance = new Devart.Odac.TCustomNotifyChanges.CustomNotifyChangesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TCustomNotifyChanges).TypeHandle);
            }

            public virtual object CreateInstance(IntPtr OCIColl)
            {
                object Result = Activator.CreateInstance(typeof(TCustomNotifyChanges), OCIColl);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class TNotifyTableChange : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class NotifyTableChangeFactory : ClassReference
        {
            public static NotifyTableChangeFactory Instance;
            public NotifyTableChangeFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Odac.TNotifyTableChange).TypeHandle;
            }
            static  NotifyTableChangeFactory()
            {
                Instance = new Devart.Odac.TNotifyTableChange.NotifyTableChangeFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TNotifyTableChange).TypeHandle);
            }

            public virtual object CreateInstance(IntPtr ChangeDescriptor)
            {
                // Each change object is built from the native change descriptor pointer.
                object Result = new TNotifyTableChange(ChangeDescriptor);
                return Result;
            }

        }
    }
}
