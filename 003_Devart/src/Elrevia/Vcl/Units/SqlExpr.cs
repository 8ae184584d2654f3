/*
 * Static helpers that bind parameters to dbExpress commands, manage the driver and connection
 * settings files, and rewrite SQL text. SetQueryParams and SetProcedureParams convert each TParam
 * to a type code through FldTypeMap and copy its value into a temporary unmanaged buffer. They
 * pass that buffer to ISQLCommand_setParameter and free it before moving on. Procedure parameters
 * are matched by index to a parallel list of SPParamDesc descriptors, which LoadProcParamListItems
 * builds and FreeProcParams releases. The static constructor creates SQLResources once and
 * registers Finalization on process exit to release it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Resources;

using Elrevia.Vcl;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units
{
	public sealed partial class SqlExpr
	{
		public const string SSelect = "select";

		public const string SSelectStar = " select * ";

		public const string SSelectStarFrom = " select * from ";

		public const string SSelectSpaces = " select ";

		public const string SWhere = " where ";

		public const string SAnd = " and ";

		public const string SOrderBy = " order by ";

		public const char SParam = '?';

		public const byte DefaultCursor = 0;

		public const sbyte HourGlassCursor = -11;

		public const sbyte DefaultMaxBlobSize = -1;

		public const byte DefaultRowsetSize = 20;

		public const ushort TErrorMessageSize = 2048;

		private const uint HKeyCurrentUser = 0x80000001u;

		/// <summary>
		/// Indexed by (int)TFieldType in both parameter setters to get the type code sent to the
		/// driver; it has the same 38 entries as FldSubTypeMap.
		/// </summary>
		public static readonly byte[] FldTypeMap = new byte[] {0, 1, 5, 6, 12, 4, 7, 7, 8, 2, 10, 11, 9, 15, 6, 3, 3, 3, 3, 3, 3, 3, 17, 1, 1, 18, 20, 21, 22, 23, 3, 3, 0, 0, 0, 1, 24, 25};

		/// <summary>
		/// Read only when FldTypeMap gives code 1 or 3; for every other code the setters send a
		/// subtype of 0.
		/// </summary>
		public static readonly ushort[] FldSubTypeMap = new ushort[] {0, 0, 0, 0, 0, 0, 0, 21, 0, 0, 0, 0, 0, 0, 29, 23, 22, 26, 24, 25, 27, 28, 0, 31, 32, 0, 0, 0, 0, 0, 34, 33, 0, 0, 0, 0, 0, 0};

		public static readonly TFieldType[] DataTypeMap = new TFieldType[] {TFieldType.ftUnknown, TFieldType.ftString, TFieldType.ftDate, TFieldType.ftBlob, TFieldType.ftBoolean, TFieldType.ftSmallint, TFieldType.ftInteger, TFieldType.ftFloat, TFieldType.ftBCD, TFieldType.ftBytes, TFieldType.ftTime, TFieldType.ftDateTime, TFieldType.ftWord, TFieldType.ftInteger, TFieldType.ftUnknown, TFieldType.ftVarBytes, TFieldType.ftUnknown, TFieldType.ftCursor, TFieldType.ftLargeint, TFieldType.ftLargeint, TFieldType.ftADT, TFieldType.ftArray, TFieldType.ftReference, TFieldType.ftDataSet, TFieldType.ftTimeStamp, TFieldType.ftFMTBcd};

		public static readonly TFieldType[] BlobTypeMap = new TFieldType[] {TFieldType.ftMemo, TFieldType.ftBlob, TFieldType.ftFmtMemo, TFieldType.ftParadoxOle, TFieldType.ftGraphic, TFieldType.ftDBaseOle, TFieldType.ftTypedBinary, TFieldType.ftBlob, TFieldType.ftBlob, TFieldType.ftBlob, TFieldType.ftBlob, TFieldType.ftOraClob, TFieldType.ftOraBlob, TFieldType.ftBlob, TFieldType.ftBlob};

		internal static InternalDisposable SQLResources = null;

		internal static readonly string[] DbxError = new string[] {SqlConst.SNOERROR, SqlConst.SWARNING, SqlConst.SNOMEMORY, SqlConst.SINVALIDFLDTYPE, SqlConst.SINVALIDHNDL, SqlConst.SNOTSUPPORTED, SqlConst.SINVALIDTIME, SqlConst.SINVALIDXLATION, SqlConst.SOUTOFRANGE, SqlConst.SINVALIDPARAM, SqlConst.SEOF, SqlConst.SSQLPARAMNOTSET, SqlConst.SINVALIDUSRPASS, SqlConst.SINVALIDPRECISION, SqlConst.SINVALIDLEN, SqlConst.SINVALIDXISOLEVEL, SqlConst.SINVALIDTXNID, SqlConst.SDUPLICATETXNID, SqlConst.SDRIVERRESTRICTED, SqlConst.SLOCALTRANSACTIVE, SqlConst.SMULTIPLETRANSNOTENABLED, SqlConst.SCONNECTIONFAILED, SqlConst.SDRIVERINITFAILED, SqlConst.SOPTLOCKFAILED, SqlConst.SINVALIDREF, SqlConst.SNOTABLE, SqlConst.SMISSINGPARAMINSQL};

		/// <summary>
		/// Runs once per AppDomain, so SQLResources is created before any member is used and is
		/// freed when the process exits.
		/// </summary>
		static SqlExpr()
		{
			AppDomain.CurrentDomain.ProcessExit += delegate { Finalization(); };
			CreateSqlResources();
		}

		internal static string AddQuoteCharToObjectName(TCustomSQLDataSet DS, string Name)
		{
			string quotedName = "";
			ushort status = DBXpress.ISQLConnection_SetOption(DS.GetInternalConnection().FISQLConnection, TSQLConnectionOption.eConnQualifiedName, Name);
			if (status != 0)
			{
				DS.SQLError(status, TSQLExceptionType.exceptConnection);
			}
			short length;
			IntPtr buffer = Marshal.AllocHGlobal(256);
			try
			{
				// Zeroes the 256-byte buffer first; the string is then built from the length the
				// driver reports, not from a terminator.
				DBCommon.InitializeBuffer(buffer, 256, 0);
				status = DBXpress.ISQLConnection_GetOption(DS.GetInternalConnection().FISQLConnection, TSQLConnectionOption.eConnQuotedObjectName, buffer, (short)256, out length);
				if (status != 0)
				{
					DS.SQLError(status, TSQLExceptionType.exceptConnection);
				}
				quotedName = Marshal.PtrToStringAnsi(buffer, length);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
			return quotedName;
		}

		internal static uint GetTableScope(TTableScopes Scope)
		{
			uint result = 0u;
			if ((Scope & TTableScopes.tsTable) != 0)
			{
				result |= 1u;
			}
			if ((Scope & TTableScopes.tsView) != 0)
			{
				result |= 2u;
			}
			if ((Scope & TTableScopes.tsSysTable) != 0)
			{
				result |= 4u;
			}
			if ((Scope & TTableScopes.tsSynonym) != 0)
			{
				result |= 8u;
			}
			return result;
		}

		internal static string GetRegistryFile(string Setting, string Default, bool DesignMode)
		{
			string fileName = "";
			TRegistry registry = new TRegistry();
			try
			{
				registry.RootKey = HKeyCurrentUser;
				if (registry.OpenKeyReadOnly("\\Software\\Elrevia\\BDS\\dbExpress"))
				{
					fileName = registry.ReadString(Setting);
				}
			}
			finally
			{
				registry.Free();
			}
			if (string.IsNullOrEmpty(fileName))
			{
				string exeName = Elrevia.Delphi.Units.System.ParamStr(0);
				string directory = global::System.IO.Path.GetDirectoryName(exeName);
				fileName = string.Concat(directory, "\\", Default);
			}
			return fileName;
		}

		public static string GetDriverRegistryFile(bool DesignMode = false)
		{
			return GetRegistryFile("Driver Registry File", "dbxdrivers.ini", DesignMode);
		}

		public static string GetConnectionRegistryFile(bool DesignMode = false)
		{
			return GetRegistryFile("Connection Registry File", "dbxconnections.ini", DesignMode);
		}

		internal static uint GetBlobSize(TCustomSQLDataSet DataSet, int FieldNo)
		{
			uint blobSize = 0u;
			if (!DataSet.Eof)
			{
				// A MaxBlobSize of 0 returns here, before CurrentBlobSize is assigned, so the
				// dataset keeps its previous value.
				if (DataSet.MaxBlobSize == 0)
				{
					return blobSize;
				}
				Elrevia.Delphi.LongBool isNull = default(Elrevia.Delphi.LongBool);
				ushort status = DBXpress.ISQLCursor_getBlobSize(DataSet.FSQLCursor, (ushort)FieldNo, ref blobSize, ref isNull);
				if (status != 0)
				{
					DataSet.SQLError(status, TSQLExceptionType.exceptCursor);
				}
				if (isNull != (Elrevia.Delphi.LongBool)0)
				{
					blobSize = 0u;
				}
			}
			DataSet.CurrentBlobSize = blobSize;
			return blobSize;
		}

		internal static string FixParams(string SQL, int Count, string QuoteChar)
		{
			char quote = '\0';
			if (QuoteChar.Length > 0)
			{
				quote = QuoteChar[0];
			}
			if (quote == '\0' || quote == ' ')
			{
				quote = '\'';
			}
			bool inLiteral = false;
			string remaining = SQL;
			int start = NextPiece(remaining, inLiteral, quote, false);
			while (start > 0)
			{
				// Drops everything up to and including the returned position, so the next
				// NextPiece search starts after the current match.
				remaining = CopyString(remaining, start + 1, (remaining?.Length ?? 0) - start);
				int end = NextPiece(remaining, inLiteral, quote, true);
				string paramName;
				// A 0 from NextPiece means no terminator was found, so the rest of the remaining
				// text is taken as the name.
				if (end == 0)
				{
					paramName = CopyString(remaining, 1, remaining?.Length ?? 0);
				}
				else
				{
					paramName = CopyString(remaining, 1, end - 1);
				}
				SQL = SysUtils.StringReplace(SQL, paramName, " ? ", default(TReplaceFlags));
				start = NextPiece(remaining, inLiteral, quote, false);
			}
			return SQL;
		}

		private static string CopyString(string value, int index, int count)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (index < 1)
			{
				index = 1;
			}
			if (index > value.Length || count <= 0)
			{
				return string.Empty;
			}
			if (count > value.Length - index + 1)
			{
				count = value.Length - index + 1;
			}
			return value.Substring(index - 1, count);
		}

		internal static string GetProfileString(string Section, string Setting, string IniFileName)
		{
			TStrings values = new TStringList();
			try
			{
				TMemIniFile iniFile = new TMemIniFile(IniFileName);
				iniFile.ReadSectionValues(Section, values);
				try
				{
					return values.get_Values(Setting);
				}
				finally
				{
					iniFile.Free();
				}
			}
			finally
			{
				values.Free();
			}
		}

		public static void GetDriverNames(TStrings List, bool DesignMode = true)
		{
			IConnectionAdmin admin = DBConnAdmin.GetConnectionAdmin();
			admin.GetDriverNames(List);
		}

		public static void GetConnectionNames(TStrings List, string Driver = "", bool DesignMode = true)
		{
			IConnectionAdmin admin = DBConnAdmin.GetConnectionAdmin();
			admin.GetConnectionNames(List, "");
			if (!string.IsNullOrEmpty(Driver))
			{
				List.BeginUpdate();
				try
				{
					// Iterates backward so that deleting an entry does not shift the indexes still
					// to be visited; BeginUpdate/EndUpdate around the loop batch the change
					// notifications.
					for (int index = List.Count - 1; index >= 0; index--)
					{
						string driverName = GetProfileString(List.get_Strings(index), "DriverName", GetConnectionRegistryFile(DesignMode));
						if (string.Compare(driverName, Driver, true) != 0)
						{
							List.Delete(index);
						}
					}
				}
				finally
				{
					List.EndUpdate();
				}
			}
		}

		internal static void GetParamData(TParam Param, IntPtr Buffer, IntPtr DrvLocale)
		{
			if (Buffer != IntPtr.Zero)
			{
				TFieldType dataType = Param.DataType;
				// String-like parameters have NativeStr refreshed from Value before GetData copies
				// the value into Buffer; a zero Buffer leaves the parameter untouched.
				if (dataType == TFieldType.ftString || dataType == TFieldType.ftMemo || dataType == TFieldType.ftFixedChar)
				{
					Param.NativeStr = Variants.VarToStr(Param.Value);
				}
				Param.GetData(Buffer);
			}
		}

		internal static void CalcUnits(TParams Params, TList ProcParams, int Index, ref SPParamDesc pArgDesc, ref ushort[] ChildPos)
		{
			int position = Index + 1;
			pArgDesc.iUnits1 = 0;
			pArgDesc.iUnits2 = 0;
			while (position < Params.Count)
			{
				SPParamDesc childDesc = ProcParams.get_Items(position) as SPParamDesc;
				if (childDesc.iParamNum != pArgDesc.iParamNum)
				{
					break;
				}
				pArgDesc.iUnits1++;
				pArgDesc.iUnits2++;
				ChildPos[position] = (ushort)(position - Index);
				if (childDesc.iDataType == TFieldType.ftADT)
				{
					CalcUnits(Params, ProcParams, position, ref childDesc, ref ChildPos);
					pArgDesc.iUnits2 += childDesc.iUnits2;
					position += childDesc.iUnits2 + 1;
				}
				else
				{
					position++;
				}
			}
		}

		internal static TBcd ReadBcdFromBuffer(IntPtr Buffer)
		{
			byte[] bytes = new byte[34];
			Marshal.Copy(Buffer, bytes, 0, 34);
			return TBcd.FromBytes(bytes);
		}

		internal static void SetProcedureParams(TSQLConnection Sender, IntPtr Command, TParams Params, TList ProcParams)
		{
			ushort[] childPositions = new ushort[Params.Count];
			IntPtr locale = IntPtr.Zero;
			int count = Params.Count;
			for (int index = 0; index < count; index++)
			{
				IntPtr buffer = IntPtr.Zero;
				try
				{
					if (Params[index].ParamType == TParamType.ptUnknown)
					{
						Params[index].ParamType = TParamType.ptInput;
					}
					uint paramNumber = (uint)(index + 1);
					ushort dataType = FldTypeMap[(int)Params[index].DataType];
					ushort subType = 0;
					if (dataType == 1 || dataType == 3)
					{
						subType = FldSubTypeMap[(int)Params[index].DataType];
					}
					else if (dataType == 0)
					{
						Db.DatabaseErrorFmt(SqlConst.SNoParameterValue, new object[] { Params[index].Name }, null);
					}
					SPParamDesc argDesc = ProcParams.get_Items(index) as SPParamDesc;
					int length = (int)argDesc.iLen;
					// iUnits2 holds the numeric scale copied in by LoadProcParamListItems.
					int scale = argDesc.iUnits2;
					dataType = FldTypeMap[(int)argDesc.iDataType];
					int dataSize;
					if (Params[index].ParamType != TParamType.ptOutput)
					{
						dataSize = Params[index].GetDataSize();
					}
					else
					{
						dataSize = (int)argDesc.iLen;
					}
					int isNull;
					// A null input parameter gets no buffer and is sent with isNull = 1. A
					// non-null parameter with size 0 goes to the last branch below.
					if (Params[index].ParamType == TParamType.ptInput && Params[index].IsNull)
					{
						isNull = 1;
					}
					else if (dataSize > 0)
					{
						isNull = 0;
						buffer = Marshal.AllocHGlobal(dataSize);
						if (Params[index].ParamType != TParamType.ptOutput)
						{
							GetParamData(Params[index], buffer, locale);
						}
						else
						{
							// Output parameters get a zeroed buffer of the descriptor's iLen bytes
							// rather than a copy of their current value.
							for (int offset = 0; offset < dataSize; offset++)
							{
								Marshal.WriteByte(buffer, offset, 0);
							}
						}
						if (Params[index].ParamType == TParamType.ptInput)
						{
							Params[index].Size = 0;
						}
						if (Params[index].ParamType == TParamType.ptOutput && dataType != 7)
						{
							length = 0;
						}
						else
						{
							switch (dataType)
							{
							case 1:
							case 3:
							case 9:
							case 15:
								length = dataSize;
								scale = 0;
								// Grows Size for in/out parameters to the value's byte size minus
								// its overhead. For example, code 1 with dataSize 11 and Size 5
								// becomes Size 10, and code 15 with dataSize 12 becomes 10.
								if (Params[index].ParamType == TParamType.ptInputOutput && dataSize > Params[index].Size)
								{
									if (dataType == 15)
									{
										Params[index].Size = dataSize - 2;
									}
									else if (dataType == 1)
									{
										Params[index].Size = dataSize - 1;
									}
									else
									{
										Params[index].Size = dataSize;
									}
								}
								break;
							case 7:
								if (Params[index].Precision == 4)
								{
									length = 4;
								}
								else
								{
									length = 8;
								}
								break;
							case 8:
							case 25:
								dataType = 8;
								if (Params[index].Size == 0)
								{
									// When no size is set, precision and scale are read from the
									// BCD value just copied into the buffer; the low six bits of
									// SignSpecialPlaces hold the scale.
									TBcd bcd = ReadBcdFromBuffer(buffer);
									Params[index].Size = bcd.Precision;
									scale = bcd.SignSpecialPlaces & 63;
								}
								else
								{
									scale = Params[index].NumericScale;
								}
								break;
							case 20:
							case 21:
								CalcUnits(Params, ProcParams, index, ref argDesc, ref childPositions);
								length = dataSize;
								break;
							}
						}
					}
					else
					{
						if (dataType >= 20 && dataType < 22)
						{
							Db.DatabaseError(SqlConst.SObjectTypenameRequired, null);
						}
						isNull = 1;
					}
					// Child parameters are addressed by their parent's number (paramNumber minus
					// the offset) plus their position. Top-level parameters have offset 0 and use
					// their own 1-based number.
					ushort status = DBXpress.ISQLCommand_setParameter(Command, (ushort)(paramNumber - childPositions[index]), childPositions[index], (TSTMTParamType)argDesc.iArgType, dataType, subType, Params[index].Size, scale, (uint)length, buffer, isNull);
					if (status != 0)
					{
						Sender.SQLError(status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
					}
				}
				finally
				{
					// The buffer is freed here even when setParameter fails and SQLError throws.
					if (buffer != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(buffer);
					}
				}
			}
		}

		public static void FreeProcParams(ref TList ProcParams)
		{
			if (ProcParams != null)
			{
				int count = ProcParams.Count;
				for (int index = 0; index < count; index++)
				{
					SPParamDesc desc = ProcParams.get_Items(index) as SPParamDesc;
					desc.Free();
				}
				object list = ProcParams;
				SysUtils.FreeAndNil(ref list);
				ProcParams = list as TList;
			}
		}

		public static void LoadProcParamListItems(TParams Params, TList ProcParams)
		{
			int count = Params.Count;
			for (int index = 0; index < count; index++)
			{
				SPParamDesc desc = new SPParamDesc();
				desc.szName = Params[index].Name;
				desc.iArgType = Params[index].ParamType;
				desc.iDataType = Params[index].DataType;
				desc.iUnits1 = (short)Params[index].Precision;
				desc.iUnits2 = (short)Params[index].NumericScale;
				if (Params[index].ParamType != TParamType.ptInput)
				{
					desc.iLen = (uint)Params[index].Size;
				}
				ProcParams.Add(desc);
			}
		}

		public static void LoadParamListItems(TParams Params, TList ProcParams)
		{
			int count = ProcParams.Count;
			for (int index = 0; index < count; index++)
			{
				SPParamDesc desc = ProcParams.get_Items(index) as SPParamDesc;
				TParam param = Params.Add();
				param.Name = desc.szName;
				param.ParamType = desc.iArgType;
				param.DataType = desc.iDataType;
				if (param.ParamType != TParamType.ptInput)
				{
					param.Size = (int)desc.iLen;
				}
			}
		}

		internal static void SetQueryParams(TSQLConnection Sender, IntPtr Command, TParams Params)
		{
			IntPtr locale = IntPtr.Zero;
			int count = Params.Count;
			for (int index = 0; index < count; index++)
			{
				IntPtr buffer = IntPtr.Zero;
				int isNull = Params[index].IsNull ? 1 : 0;
				try
				{
					if (Params[index].ParamType == TParamType.ptUnknown)
					{
						Params[index].ParamType = TParamType.ptInput;
					}
					uint paramNumber = (uint)(index + 1);
					ushort dataType = FldTypeMap[(int)Params[index].DataType];
					ushort subType = 0;
					int precision = 0;
					int scale = 0;
					if (dataType == 1 || dataType == 3)
					{
						subType = FldSubTypeMap[(int)Params[index].DataType];
					}
					else if (dataType == 0)
					{
						Db.DatabaseErrorFmt(SqlConst.SNoParameterValue, new object[] { Params[index].Name }, null);
					}
					uint dataSize = (uint)Params[index].GetDataSize();
					if (isNull == 1)
					{
						buffer = Marshal.AllocHGlobal(0);
					}
					else
					{
						buffer = Marshal.AllocHGlobal((int)dataSize);
						GetParamData(Params[index], buffer, locale);
					}
					switch (dataType)
					{
					// Precision is the data size minus its overhead. For example, a code 1 value
					// whose GetDataSize is 11 gives precision 10; a code 15 value of 12 gives 10.
					case 1:
						if (dataSize > 0u)
						{
							precision = Params[index].GetDataSize() - 1;
						}
						else
						{
							precision = 0;
						}
						scale = 0;
						break;
					case 3:
						precision = (int)dataSize;
						break;
					case 9:
						precision = Params[index].GetDataSize();
						break;
					case 15:
						precision = Params[index].GetDataSize() - 2;
						break;
					case 7:
						precision = 8;
						break;
					case 8:
					case 25:
						dataType = 8;
						// Precision and scale are read from the buffer only for non-null values; a
						// null BCD is sent with precision and scale 0.
						if (isNull == 0)
						{
							TBcd bcd = ReadBcdFromBuffer(buffer);
							precision = bcd.Precision;
							scale = bcd.SignSpecialPlaces & 63;
						}
						break;
					}
					ushort status = DBXpress.ISQLCommand_setParameter(Command, (ushort)paramNumber, 0, (TSTMTParamType)Params[index].ParamType, dataType, subType, precision, scale, dataSize, buffer, isNull);
					if (status != 0)
					{
						Sender.SQLError(status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
					}
				}
				finally
				{
					if (buffer != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(buffer);
					}
				}
			}
		}

		internal static void NormalizeBcdData(IntPtr BcdData, ushort Precision, ushort Scale)
		{
			if (BcdData != IntPtr.Zero)
			{
				if (Precision > 32)
				{
					Precision = 32;
				}
				byte[] bytes = new byte[34];
				Marshal.Copy(BcdData, bytes, 0, 34);
				TBcd bcd = TBcd.FromBytes(bytes);
				ushort scaleDigits = (ushort)(Scale & 63);
				// A value whose SignSpecialPlaces is 38 is normalized to 32 digits with 134 or 6
				// when the requested scale digits are 0 or 38. The choice depends on bit 128 of
				// Scale. All other values use the given precision and scale.
				if (bcd.SignSpecialPlaces == 38 && (scaleDigits == 0 || scaleDigits == 38))
				{
					if ((Scale & 128) != 0)
					{
						bcd = bcd.Normalize(32, 134);
					}
					else
					{
						bcd = bcd.Normalize(32, 6);
					}
				}
				else
				{
					bcd = bcd.Normalize(Precision, Scale);
				}
				bytes = TBcd.ToBytes(bcd);
				Marshal.Copy(bytes, 0, BcdData, 34);
			}
		}

		internal static int GetRows(string Query, TSQLConnection Connection)
		{
			int rows = -1;
			TSQLDataSet dataSet = new TSQLDataSet(null);
			try
			{
				dataSet.SQLConnection = Connection;
				dataSet.CommandText = Query;
				dataSet.Active = true;
				if (!dataSet.Eof)
				{
					rows = dataSet.Fields[0].AsInteger;
				}
			}
			finally
			{
				if (rows == -1)
				{
					Db.DatabaseError(SqlConst.SNOTSUPPORTED, null);
				}
				dataSet.Free();
			}
			return rows;
		}

		public static void Finalization()
		{
			object resources = SQLResources;
			SysUtils.FreeAndNil(ref resources);
			SQLResources = resources as InternalDisposable;
		}

		public static void CreateSqlResources()
		{
			SQLResources = new InternalDisposable();
		}

		private sealed class TypeHolder
		{
			private TSQLExceptionType TSQLExceptionType;
			private TSQLTraceFlag TSQLTraceFlag;
			private TSQLTraceFlags TSQLTraceFlags;
			private SPParamDesc SPParamDesc;
			private TSQLBlobStream TSQLBlobStream;
			private TConnectionUserType TConnectionUserType;
			private SQLTRACEDesc SQLTRACEDesc;
			private TTraceEvent TTraceEvent;
			private TTraceLogEvent TTraceLogEvent;
			private IntPtr TLocale;
			private EConnectFlag EConnectFlag;
			private TSchemaType TSchemaType;
			private TConnectionState TConnectionState;
			private TTableScope TTableScope;
			private TTableScopes TTableScopes;
			private CredentialsPromptEvent TLoginEvent;
			private TSQLCommandType TSQLCommandType;
			private TSQLSchemaInfo TSQLSchemaInfo;
			private FLDDesc[] TFieldDescList;
			private TParseSqlEvent TParseSqlEvent;
			private TParseInsertSqlEvent TParseInsertSqlEvent;
		}
	}

}
