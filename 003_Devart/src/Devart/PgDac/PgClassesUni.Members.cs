namespace Devart.PgDac
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;
    using Devart.PgDac.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    // Members of the PostgreSQL classes that their other parts use and that exist nowhere else.

    public partial class TPgConnectionParameters
    {
        public string Database = "";
        public int Port;
        public TProtocolVersion ProtocolVersion = TProtocolVersion.pv30;
        public string Charset = "";
        public bool UseUnicode;
        public string Schema = "";
        public int ConnectionTimeout;
        public string ApplicationName = "";
        public TSSLMode SSL_Mode;
        public string SSL_CACert = "";
        public string SSL_Cert = "";
        public string SSL_Key = "";
        public string SSL_CipherList = "";
    }

    public partial class TPgSQLConnection
    {
        /// <summary>
        /// The connection settings, by the same ids as GetProp and TPgConnectionParameters.
        /// Other ids go to the base.
        /// </summary>
        public override bool SetProp(int Prop, [In][Variant] object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 38: FDatabase = Convert.ToString(Value); break;
                case 39: FPort = Convert.ToInt32(Value); break;
                case PgClassesUni.prSchema: FSchema = Convert.ToString(Value); break;
                case PgClassesUni.prUseUnicode: FUseUnicode = Convert.ToBoolean(Value); break;
                case PgClassesUni.prCharset: FCharset = Convert.ToString(Value); break;
                case PgClassesUni.prConnectionTimeout: FConnectionTimeout = Convert.ToInt32(Value); break;
                case PgClassesUni.prEnablePgTimeStamps: FEnablePgTimeStamps = Convert.ToBoolean(Value); break;
                case PgClassesUni.prIntervalAsString: FIntervalAsString = Convert.ToBoolean(Value); break;
                case PgClassesUni.prEnableGeometrics: FEnableGeometrics = Convert.ToBoolean(Value); break;
                case PgClassesUni.prEnableComposites: FEnableComposites = Convert.ToBoolean(Value); break;
                case PgClassesUni.prProtocolVersion: FProtocolVersion = (TProtocolVersion)Convert.ToInt32(Value); break;
                case PgClassesUni.prSSL_Mode: FSSL_Mode = (TSSLMode)Convert.ToInt32(Value); break;
                case PgClassesUni.prSSL_CACert: FSSL_CACert = Convert.ToString(Value); break;
                case PgClassesUni.prSSL_Cert: FSSL_Cert = Convert.ToString(Value); break;
                case PgClassesUni.prSSL_Key: FSSL_Key = Convert.ToString(Value); break;
                case PgClassesUni.prSSL_CipherList: FSSL_CipherList = Convert.ToString(Value); break;
                case PgClassesUni.prApplicationName: FApplicationName = Convert.ToString(Value); break;
                default: Result = base.SetProp(Prop, Value); break;
            }
            return Result;
        }
    }

    public partial class TPgSQLParamDesc
    {
        /// <summary>
        /// The cursor a ref cursor parameter holds; null for other parameters.
        /// </summary>
        public TPgCursor GetAsCursor()
        {
            return FData as TPgCursor;
        }
    }

    public partial class TPgSQLProtocol
    {
        public TPgSQLNet Net
        {
            get { return FNet; }
        }
    }

    public partial class TPgSQLRecordSet
    {
        /// <summary>
        /// Ties the fields that come from a table column to the table of the statement when it
        /// reads one table; the fields of a join keep no table.
        /// </summary>
        protected internal void GetExtFieldsInfo()
        {
            FNeedExtFieldsInfo = false;
            if (TablesInfo.Count != 1)
                return;
            for (int i = 0; i < FieldCount; i++)
            {
                TPgSQLFieldDesc Field = Fields[i] as TPgSQLFieldDesc;
                if (Field != null && Field.TableOID != 0 && Field.TableCol > 0)
                    Field.TableInfo = TablesInfo[0];
            }
        }
    }

    public partial class TPgSQLRecordSet
    {
        /// <summary>
        /// The settings GetProp reports, by the same ids; the command's own settings are kept on
        /// the command. Other ids go to the base.
        /// </summary>
        public override bool SetProp(int Prop, [In][Variant] object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case PropOIDAsInt: FCommand.FOIDAsInt = Convert.ToBoolean(Value); break;
                case PropCacheBlobs: FCacheBlobs = Convert.ToBoolean(Value); break;
                case PropDeferredBlobRead: FDeferredBlobRead = Convert.ToBoolean(Value); break;
                case PropCommandTimeout: FCommand.FCommandTimeout = Convert.ToInt32(Value); break;
                case PgClassesUni.prCursorAsString: FCursorAsString = Convert.ToBoolean(Value); break;
                case PropUnknownAsString: FUnknownAsString = Convert.ToBoolean(Value); break;
                case PropFieldsAsText: FCommand.FFieldsAsText = Convert.ToBoolean(Value); break;
                case PropForceSimpleProtocol: FCommand.FForceSimpleProtocol = Convert.ToBoolean(Value); break;
                case PropUseParamTypes: FCommand.FUseParamTypes = Convert.ToBoolean(Value); break;
                case PropCursorWithHold: FCursorWithHold = Convert.ToBoolean(Value); break;
                default: Result = base.SetProp(Prop, Value); break;
            }
            return Result;
        }
    }

    public partial class TPgSQLLoader
    {
        /// <summary>
        /// Sends the buffered row: tab-separated text ending in a newline, or the column count
        /// and each value with its length. The block is sent once it holds BufferSize bytes.
        /// </summary>
        protected internal void LoadRow()
        {
            BeginDataBlock();
            if (FIsTextMode)
            {
                for (int i = 0; i < Columns.Count; i++)
                {
                    if (i > 0)
                        FNet.WriteChar((AnsiChar)'\t');
                    object Value = FRowValues[i];
                    if (Elrevia.Vcl.Units.Variants.VarIsNull(Value) || Elrevia.Vcl.Units.Variants.VarIsEmpty(Value))
                    {
                        FNet.WriteChar((AnsiChar)'\\');
                        FNet.WriteChar((AnsiChar)'N');
                    }
                    else
                    {
                        AnsiString Text = TPgTextConverter.ValueToText(TPgTextConverter.ConverterKind.Instance, Value, Columns[i].DataType, FConnection.FUseUnicode, false, true);
                        if (Text.Data != null)
                            FNet.WriteBytes(Text.Data, 0, Text.Data.Length);
                    }
                }
                FNet.WriteChar((AnsiChar)'\n');
            }
            else
            {
                FNet.WriteInt16((short)Columns.Count);
                for (int i = 0; i < Columns.Count; i++)
                {
                    TPgSQLLoaderColumn Column = Columns[i] as TPgSQLLoaderColumn;
                    TPgBinaryConverter.WriteValue(TPgBinaryConverter.ConverterContext.Instance, FRowValues[i], FNet, Column.DataType,
                      (ushort)Column.FSubDataType, Column.FRowType, FConnection);
                }
            }
            for (int i = 0; i < FRowValues.Length; i++)
                FRowValues[i] = null;
            FLoadedRows++;
            if (FNet.GetWriteBufferSize() >= FBufferSize)
                EndDataBlock();
        }
    }

    public partial class TPgBufferConverter
    {
        /// <summary>
        /// A BCD value, or the BCD of the value's text.
        /// </summary>
        public static void VarToFmtBcd(BufferConverterFactory Self, [In][Variant] object Value, ref TBcd Bcd)
        {
            if (Elrevia.Vcl.Units.Variants.VarType(Value) == Elrevia.Vcl.Units.FMTBcd.VarFMTBcd())
                Bcd = Elrevia.Vcl.Units.FMTBcd.VarToBcd(Value);
            else
                Bcd = Elrevia.Vcl.Units.FMTBcd.StrToBcd(Elrevia.Vcl.Units.Variants.VarToStr(Value));
        }
    }

    public partial class TPgTextConverter
    {
        public static AnsiString BooleanToText(ConverterKind Self, [In] object Value)
        {
            AnsiString Result;
            Result.Data = DelphiSystem.StringToAnsiBytes(Convert.ToBoolean(Value) ? "true" : "false");
            return Result;
        }

        /// <summary>
        /// The server reads '.' as the decimal separator, whatever the locale wrote.
        /// </summary>
        private static void ConvertBcdResult(ref PgAnsiResultHolder R)
        {
            string S = DelphiSystem.AnsiBytesToString(R.Result.Data);
            if (Elrevia.Vcl.Units.SysUtils.DecimalSeparator != ".")
                S = S.Replace(Elrevia.Vcl.Units.SysUtils.DecimalSeparator, ".");
            R.Result.Data = DelphiSystem.StringToAnsiBytes(S);
        }
    }

    /// <summary>
    /// The weight of a decimal digit inside a base-10000 group, by its place from the right.
    /// </summary>
    internal static class DecimalMultipliers
    {
        internal static readonly int[] DecMultiplier = new int[] { 1, 10, 100, 1000 };
    }
}
