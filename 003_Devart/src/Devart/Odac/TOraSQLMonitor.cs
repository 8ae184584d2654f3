/*
 * Provides the SQL monitor component and its class-info factory. The factory turns parameters into
 * readable type names and values for trace output, returns the shared monitor stored in
 * OraSQLMonitor.OraMonitor, and creates new monitor instances. A monitor registers itself as the
 * shared one only when none is set, and Dispose clears that registration only when it points to
 * this monitor. The published properties and the OnSQL event only forward to the base monitor. The
 * static constructor runs OraSQLMonitor's static constructor first.
 */
namespace Devart.Odac {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Odac.Units;
    using Devart.Dac;

    [TUnitName("Devart.Odac.OraSQLMonitor")]
    public partial class TOraSQLMonitor : TCustomDASQLMonitor {
        /// <summary>
        /// Local copies of the extended data type codes. The two formatting methods below match
        /// parameters against them by value, so they must agree with the codes the field classes
        /// use, such as the file field's code.
        /// </summary>
        private const TFieldType ftOraFile = (TFieldType)100;
        private const TFieldType ftOraLabel = (TFieldType)101;
        private const TFieldType ftOCIInterval = (TFieldType)103;
        private const TFieldType ftOCIIntervalDS = (TFieldType)104;
        private const TFieldType ftOCITimeStampTZ = (TFieldType)105;
        private const TFieldType ftOCITimeStampLTZ = (TFieldType)106;
        private const TFieldType ftOCINumber = (TFieldType)107;
        private const TFieldType ftXml = (TFieldType)108;
        private const TFieldType ftWideFixedChar = (TFieldType)52;

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class OraSQLMonitorClassInfo : TCustomDASQLMonitor.MonitorFactory {
            /// <summary>
            /// Singleton built by the static constructor; Prototype returns this same object.
            /// </summary>
            public static new OraSQLMonitorClassInfo Instance;
            public static OraSQLMonitorClassInfo Prototype => Instance;
            static OraSQLMonitorClassInfo() {
                Instance = new TOraSQLMonitor.OraSQLMonitorClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TOraSQLMonitor).TypeHandle);
            }
            public OraSQLMonitorClassInfo() {
                FInstanceTypeHandle = typeof(TOraSQLMonitor).TypeHandle;
                FClassParent = TCustomDASQLMonitor.MonitorFactory.Instance;
            }
            protected internal override TCustomDASQLMonitor GetMonitor() {
                TCustomDASQLMonitor GetMonitor;
                // Returns whichever monitor is registered, or null if none is.
                GetMonitor = OraSQLMonitor.OraMonitor;
                return GetMonitor;
            }
            public override object CreateMonitor(Component AOwner) {
                object _pas;
                _pas = new TOraSQLMonitor(AOwner);
                return _pas;
            }
            /// <summary>
            /// Builds the type label in two passes. First, an if-chain names the extended codes,
            /// and codes not above ftFMTBcd are looked up in FieldTypeNames. Then the switch
            /// replaces that name for string, LOB, cursor, object and some extended types. A code
            /// matched by neither pass gives an empty string.
            /// </summary>
            public override string GetParamDataType(TDAParam Param) {
                string GetParamDataType;
                TOraParam P;
                string sTypeName;
                string sObjectType;
                P = Param as TOraParam;
                sTypeName = "";
                sObjectType = "";
                if (Param.DataType == ftOCIInterval) {
                    sTypeName = "INTERVAL_YM";
                } else if (Param.DataType == TFieldType.ftTimeStamp) {
                    sTypeName = "TIMESTAMP";
                } else if (Param.DataType == ftOCIIntervalDS) {
                    sTypeName = "INTERVAL_DS";
                } else if (Param.DataType == ftOCITimeStampTZ) {
                    sTypeName = "TIMESTAMP_TZ";
                } else if (Param.DataType == ftOCITimeStampLTZ) {
                    sTypeName = "TIMESTAMP_LTZ";
                } else if (Param.DataType == ftOCINumber) {
                    sTypeName = "NUMBER";
                } else if (Param.DataType <= TFieldType.ftFMTBcd) {
                    // Indexed by the numeric type code; this lookup is reached only for codes not
                    // above ftFMTBcd.
                    sTypeName = OraSQLMonitor.FieldTypeNames[(int)Param.DataType];
                }
                // Object, reference, array and nested-table types get a suffix of a colon and the
                // type name, or ':unknown' when the parameter has no object or the object has no
                // type.
                if ((Param.DataType >= TFieldType.ftADT) && (Param.DataType <= TFieldType.ftDataSet)) {
                    if ((P.AsObject != null) && (P.AsObject.ObjectType != null)) {
                        sObjectType = ":" + P.AsObject.ObjectType.Name;
                    } else {
                        sObjectType = ":unknown";
                    }
                }
                switch (Param.DataType) {
                    case TFieldType.ftString:
                    case TFieldType.ftFixedChar:
                    case TFieldType.ftWideString: {
                        switch (Param.DataType) {
                            case TFieldType.ftString:
                            case TFieldType.ftWideString: {
                                sTypeName = "VARCHAR";
                                break;
                            } 
                            default: {
                                sTypeName = "CHAR";
                                break;
                            } 
                        }
                        // A single-value parameter shows its current text length; a multi-element
                        // one shows the declared Size when that is positive. For example, a
                        // VARCHAR parameter holding 'abc' with Length 1 gives VARCHAR[3]. With
                        // Length 5 and Size 20 it gives VARCHAR[20], and with Length 5 and Size 0
                        // it gives plain VARCHAR.
                        if (P.Length <= 1) {
                            sTypeName = sTypeName + "[" + SysUtils.IntToStr((Param.AsString != null) ? Param.AsString.Length : 0) + "]";
                        } else if (P.Size > 0) {
                            sTypeName = sTypeName + "[" + SysUtils.IntToStr(P.Size) + "]";
                        }
                        break;
                    } 
                    case TFieldType.ftBlob: {
                        sTypeName = "BLOB";
                        break;
                    } 
                    case TFieldType.ftMemo: {
                        sTypeName = "LONG";
                        break;
                    } 
                    case TFieldType.ftOraBlob: {
                        sTypeName = "BLOB";
                        break;
                    } 
                    case TFieldType.ftOraClob: {
                        sTypeName = "CLOB";
                        break;
                    } 
                    case TFieldType.ftCursor: {
                        sTypeName = "CURSOR";
                        break;
                    } 
                    case TFieldType.ftADT: {
                        sTypeName = "OBJECT" + sObjectType;
                        break;
                    } 
                    case TFieldType.ftReference: {
                        sTypeName = "Ref" + sObjectType;
                        break;
                    } 
                    case TFieldType.ftArray: {
                        sTypeName = "ARRAY" + sObjectType;
                        break;
                    } 
                    case TFieldType.ftDataSet: {
                        sTypeName = "TABLE" + sObjectType;
                        break;
                    } 
                    // Extended codes named in the first pass also land here and keep that name;
                    // only the file, label, XML and wide fixed-char codes are renamed.
                    default: {
                        if (Param.DataType == ftOraFile) {
                            sTypeName = "BFILE";
                        } else if (Param.DataType == ftOraLabel) {
                            sTypeName = "LABEL";
                        } else if (Param.DataType == ftXml) {
                            sTypeName = "XMLTYPE";
                        } else if (Param.DataType == ftWideFixedChar) {
                            sTypeName = "CHAR";
                            if (P.Length <= 1) {
                                sTypeName = sTypeName + "[" + SysUtils.IntToStr((Param.AsString != null) ? Param.AsString.Length : 0) + "]";
                            } else if (P.Size > 0) {
                                sTypeName = sTypeName + "[" + SysUtils.IntToStr(P.Size) + "]";
                            }
                        }
                        break;
                    } 
                }
                GetParamDataType = sTypeName;
                return GetParamDataType;
            }
            /// <summary>
            /// Checks run in a fixed order. PL/SQL tables and arrays are summarised by length
            /// before any null test, so a null array still shows its element count. Null, date,
            /// binary, LOB, file, cursor, object and collection types then get placeholders, and
            /// string-like types are quoted.
            /// </summary>
            public override string GetParamValue(TDAParam Param) {
                string GetParamValue;
                TOraParam P;
                string ObjectType;
                P = Param as TOraParam;
                ObjectType = "";
                if ((Param.DataType >= TFieldType.ftADT) && (Param.DataType <= TFieldType.ftDataSet)) {
                    if ((P.AsObject != null) && (P.AsObject.ObjectType != null)) {
                        ObjectType = ":" + P.AsObject.ObjectType.Name;
                    } else {
                        ObjectType = ":unknown";
                    }
                }
                // For example, a table parameter with Length 10 gives <PL/SQL TABLE[10]>, and a
                // non-table parameter with Length 3 gives <ARRAY[3]>.
                if (P.Table) {
                    GetParamValue = "<PL/SQL TABLE[" + SysUtils.IntToStr(P.Length) + "]>";
                } else if (P.Length > 1) {
                    GetParamValue = "<ARRAY[" + SysUtils.IntToStr(P.Length) + "]>";
                } else if (P.IsNull) {
                    GetParamValue = "<NULL>";
                } else if (P.DataType == TFieldType.ftDate) {
                    GetParamValue = SysUtils.DateTimeToStr(P.AsDate);
                } else if ((P.DataType >= TFieldType.ftBlob) && (P.DataType <= TFieldType.ftMemo)) {
                    GetParamValue = "<BLOB:" + SysUtils.IntToStr((P.AsBlob != null) ? P.AsBlob.Length : 0) + ">";
                } else if ((P.DataType >= TFieldType.ftOraBlob) && (P.DataType <= TFieldType.ftOraClob)) {
                    GetParamValue = "<LOB:" + SysUtils.IntToStr(P.AsBlobRef.Size) + ">";
                } else if (P.DataType == ftOraFile) {
                    // Shows the locator's directory and name, for example <BFileName('DIR'
                    // ,'a.txt')> for directory DIR and file a.txt.
                    GetParamValue = "<BFileName('" + P.AsBFile.FileDir + "' ,'" + P.AsBFile.FileName + "')>";
                } else if (P.DataType == TFieldType.ftCursor) {
                    GetParamValue = "<CURSOR>";
                } else if (P.DataType == TFieldType.ftADT) {
                    GetParamValue = "<OBJECT of " + ObjectType + ">";
                } else if (P.DataType == TFieldType.ftReference) {
                    GetParamValue = "<REF of " + ObjectType + ">";
                } else if (P.DataType == TFieldType.ftArray) {
                    GetParamValue = "<VARRAY[" + SysUtils.IntToStr(P.AsArray.Size) + "]>";
                } else if (P.DataType == TFieldType.ftDataSet) {
                    GetParamValue = "<TABLE[" + SysUtils.IntToStr(P.AsTable.Size) + "]>";
                } else if ((P.DataType == TFieldType.ftString) || (P.DataType == TFieldType.ftDate) || (P.DataType == TFieldType.ftDateTime) || (P.DataType == TFieldType.ftFixedChar) || (P.DataType == TFieldType.ftWideString) || (P.DataType == ftWideFixedChar)) {
                    GetParamValue = "'" + P.AsString + "'";
                } else if (Param.IsNull) {
                    GetParamValue = "<NULL>";
                } else {
                    switch (Param.DataType) {
                        case TFieldType.ftDate: {
                            GetParamValue = SysUtils.DateToStr(Param.AsDate);
                            break;
                        }
                        case TFieldType.ftDateTime: {
                            GetParamValue = Param.AsString;
                            break;
                        }
                        case TFieldType.ftBlob: 
                        case TFieldType.ftMemo: {
                            GetParamValue = "<BLOB:" + SysUtils.IntToStr(Param.AsBlobRef.Size) + ">";
                            break;
                        }
                        case TFieldType.ftCursor: {
                            GetParamValue = "<CURSOR>";
                            break;
                        }
                        case TFieldType.ftString: 
                        case TFieldType.ftFixedChar: 
                        case TFieldType.ftWideString: {
                            GetParamValue = "'" + Param.AsString + "'";
                            break;
                        }
                        case TFieldType.ftBytes: 
                        case TFieldType.ftVarBytes: {
                            GetParamValue = "<BLOB:" + SysUtils.IntToStr((Param.AsBlob != null) ? Param.AsBlob.Length : 0) + ">";
                            break;
                        }
                        default: {
                            GetParamValue = Param.AsString;
                            break;
                        }
                    }
                }
                return GetParamValue;
            }
            public override string GetCaption() {
                string GetCaption;
                GetCaption = "ODAC";
                return GetCaption;
            }
        }

        /// <summary>
        /// Registers this instance as the shared monitor only when none is registered, so the first
        /// monitor to register keeps the place until it is disposed.
        /// </summary>
        protected internal override void SetMonitor() {
            if (OraSQLMonitor.OraMonitor == null) {
                OraSQLMonitor.OraMonitor = this;
            }
        }

        public TOraSQLMonitor(Component AOwner) : base(AOwner) {
        }

        /// <summary>
        /// Clears the shared registration only when it equals this instance, then disposes the
        /// base. Disposed_ makes any later call do nothing.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                if (object.Equals(OraSQLMonitor.OraMonitor, this)) {
                    OraSQLMonitor.OraMonitor = null;
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool Active {
            get {
                bool Active;
                Active = base.Active;
                return Active;
            }
            set {
                base.Active = value;
            }
        }

        [DefaultValue((short)15)]
        [Browsable(true)]
        public new TMonitorOptions Options {
            get {
                TMonitorOptions Options;
                Options = base.Options;
                return Options;
            }
            set {
                base.Options = value;
            }
        }

        [Browsable(true)]
        public new TDBMonitorOptions DBMonitorOptions {
            get {
                TDBMonitorOptions DBMonitorOptions;
                DBMonitorOptions = base.DBMonitorOptions;
                return DBMonitorOptions;
            }
            set {
                base.DBMonitorOptions = value;
            }
        }

        [DefaultValue((short)1643)]
        [Browsable(true)]
        public new TDATraceFlags TraceFlags {
            get {
                TDATraceFlags TraceFlags;
                TraceFlags = base.TraceFlags;
                return TraceFlags;
            }
            set {
                base.TraceFlags = value;
            }
        }

        /// <summary>
        /// The accessors and the event are synchronized on the instance, so reading or changing the
        /// handler from several threads happens one call at a time; each forwards to the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TOnSQLEvent get_OnSQL() {
            TOnSQLEvent get_OnSQL;
            get_OnSQL = base.get_OnSQL();
            return get_OnSQL;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnSQL(TOnSQLEvent Value) {
            base.set_OnSQL(Value);
        }

        public event TOnSQLEvent OnSQL {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnSQL += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnSQL -= value;
            }
        }

        /// <summary>
        /// Runs OraSQLMonitor's static constructor before this type is used, since the factory
        /// reads its OraMonitor and FieldTypeNames members.
        /// </summary>
        static TOraSQLMonitor() {
            RuntimeHelpers.RunClassConstructor(typeof(OraSQLMonitor).TypeHandle);
        }
    }
}
