/*
 * Holds byte property codes (pr prefix) and data type codes (dt prefix) as constants, with two
 * static helpers: one measures elapsed ticks across a 32-bit counter wrap, the other reads a
 * field's table name. The static constructor calls InitializeAccess, whose body is empty.
 */
using System.Runtime.InteropServices;
namespace Devart.Dac.Units
{
	public sealed class CRAccess
	{
		public const byte prUsername = (byte)1;
		public const byte prPassword = (byte)2;
		public const byte prServer = (byte)4;
		public const byte prAutoCommit = (byte)5;
		public const byte prSQL = (byte)10;
		public const byte prScanParams = (byte)11;
		public const byte prSQLType = (byte)12;
		public const byte prRowsProcessed = (byte)13;
		public const byte prUniDirectional = (byte)20;
		public const byte prFetchRows = (byte)21;
		public const byte prFetchAll = (byte)22;
		public const byte prRowsFetched = (byte)23;
		public const byte prExecuting = (byte)24;
		public const byte prLongStrings = (byte)25;
		public const byte prFlatBuffers = (byte)27;
		public const byte prConvertEOL = (byte)28;
		public const byte prIndexFieldNames = (byte)29;
		public const byte prDisconnectedMode = (byte)31;
		public const byte prDisableParamScan = (byte)32;
		public const byte prStoredProcIsQuery = (byte)33;
		public const byte prQuoteNames = (byte)34;
		public const byte prIsolationLevel = (byte)35;
		public const byte prTransactionReadOnly = (byte)37;
		public const byte prDatabase = (byte)38;
		public const byte prPort = (byte)39;
		public const byte prMaxStringSize = (byte)40;
		public const byte prEnableBCD = (byte)41;
		public const byte prEnableFmtBCD = (byte)42;
		public const byte prCanReadParams = (byte)43;
		public const byte prReadOnly = (byte)44;
		public const byte prIsStoredProc = (byte)45;
		public const byte prIsSelectParams = (byte)46;
		public const byte prLockFetchAll = (byte)47;
		public const byte prDefaultSortType = (byte)48;
		public const byte prLastInsertId = (byte)49;
		public const byte prFieldsAsString = (byte)50;
		public const byte prExtendedFieldsInfo = (byte)51;
		public const byte prDefaultValues = (byte)52;
		public const byte prFieldsOrigin = (byte)53;
		public const byte prUseDescribeParams = (byte)54;
		public const byte prRoAfterUpdate = (byte)55;
		/// <summary>
		/// These reuse the values 1 and 2 of prUsername and prPassword, so a code's meaning depends
		/// on which group it is read against.
		/// </summary>
		public const byte dtSingle = (byte)1;
		public const byte dtUInt8 = (byte)2;
		/// <summary>
		/// Reading the constants does not trigger this constructor, since C# inlines const values;
		/// here only calls to the static methods do.
		/// </summary>
		static CRAccess()
		{
			InitializeAccess();
		}
		public static uint GetTickInterval(uint StartTickCount, uint FinishTickCount)
		{
			uint result;
			// Equal ticks give 0. On wraparound, e.g. Start 4294967290 and Finish 5, the else
			// branch yields 5 + 5 + 1 = 11.
			if (FinishTickCount >= StartTickCount)
				result = FinishTickCount - StartTickCount;
			else
				result = uint.MaxValue - StartTickCount + FinishTickCount + 1;
			return result;
		}

		public static string GenerateTableName([In] TFieldDesc FieldDesc)
		{
			string result;
			// The argument must be a non-null TCRFieldDesc; otherwise the as-cast gives null and
			// reading TableInfo throws NullReferenceException.
			if ((FieldDesc as TCRFieldDesc).TableInfo != null)
				result = (FieldDesc as TCRFieldDesc).TableInfo.TableName;
			else
				result = @"";
			return result;
		}
		public static void InitializeAccess()
		{
		}
	}
}
