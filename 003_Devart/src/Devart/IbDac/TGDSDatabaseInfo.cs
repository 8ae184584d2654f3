/*
 * Reads database-level information from a server connection by sending one-byte item codes through
 * a native info call and parsing the tagged reply buffers. Each public property maps to one item
 * code and hands it to one of a few parsers: GetIntDatabaseInfo for numbers,
 * GetStringDatabaseInfo, GetVersion and the file/site name readers for text, and list builders for
 * user names, active transactions and per-table operation counts. Each parser that touches a
 * buffer first checks the Owner connection, allocates unmanaged request and reply buffers, calls
 * GetDatabaseInfo, and frees both buffers in a finally block. The user-name and active-transaction
 * lists live in fields and are cleared and refilled on every read, and Dispose frees the list
 * fields.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	[TUnitNameAttribute("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSDatabaseInfo : System.IDisposable
	{
		
		/// <summary>
		/// Connection every query goes through; it stays null until Owner is set, and
		/// CheckConnection raises an error while it is null.
		/// </summary>
		internal TGDSConnection FGDSConnection;
		/// <summary>
		/// Created in the constructor and reused by GetUserNames, so a list obtained earlier is
		/// overwritten by the next read of UserNames.
		/// </summary>
		internal TStringList FUserNames;
		/// <summary>
		/// This field and the other count fields below start as null; GetOperationCounts receives
		/// them as its target list.
		/// </summary>
		internal TStringList FBackoutCount;
		internal TStringList FDeleteCount;
		internal TStringList FExpungeCount;
		internal TStringList FInsertCount;
		internal TStringList FPurgeCount;
		internal TStringList FReadIdxCount;
		internal TStringList FReadSeqCount;
		internal TStringList FUpdateCount;
		/// <summary>
		/// Created lazily on the first GetActiveTransactions call and then reused and refilled by
		/// later calls.
		/// </summary>
		internal TStringList FActiveTransactions;
		/// <summary>
		/// Set once Dispose has run, so a second Dispose call frees nothing again.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary>
		/// Guard run before each buffer query; with no connection it raises the
		/// connection-not-defined error instead of using a null connection.
		/// </summary>
		internal void CheckConnection() {
			if (FGDSConnection == null) {
				IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
			}
		}
		
		/// <summary>
		/// Sends a single-item request (item-list length 1) and fills LocalBuffer with the reply;
		/// callers that allocate more than 1024 bytes must pass that size here, as the user-name
		/// and operation-count readers pass 20480. Check runs after Release, so the return code is
		/// examined once the GDS busy bracket has ended.
		/// </summary>
		internal void GetDatabaseInfo(IntPtr LocalBuffer, IntPtr DbInfoCommand, Int16 LocalBufferLength = 1024) {
			FGDSConnection.GDS.Busy();
			int retCode = FGDSConnection.GDS.isc_database_info.Invoke(FGDSConnection.FStatusVector, FGDSConnection.FDatabaseHandle, 1, DbInfoCommand, LocalBufferLength, LocalBuffer);
			FGDSConnection.GDS.Release();
			FGDSConnection.Check(retCode);
		}
		
		internal string GetDBFileName() {
			CheckConnection();
			string Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 4);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				// Byte 4 holds the file-name length and the name starts at byte 5; with a length
				// of 10 the name fills bytes 5 to 14 and a zero is written at byte 15, so the ANSI
				// read below stops there.
				Marshal.WriteByte(MemUtils.PtrOffset(LocalBuffer, 5 + Marshal.ReadByte(LocalBuffer, 4)), 0);
				Result = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(LocalBuffer, 5));
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Reads the same reply as GetDBFileName but takes the entry that follows the file name:
		/// one length byte, then that many characters.
		/// </summary>
		internal string GetDBSiteName() {
			CheckConnection();
			int ByteSize;
			string Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 4);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				// With a file-name length of 10 at byte 4, the site-name length is read from byte
				// 15 and the site name starts at byte 16.
				ByteSize = Marshal.ReadByte(MemUtils.PtrOffset(LocalBuffer, 5 + Marshal.ReadByte(LocalBuffer, 4)));
				Result = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(LocalBuffer, 6 + Marshal.ReadByte(LocalBuffer, 4)), ByteSize);
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		internal int GetDBImplementationNo() {
			CheckConnection();
			int Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 11);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				// The value is taken from a fixed reply position (byte 3 here, byte 4 in
				// GetDBImplementationClass) of the same item's reply.
				Result = Marshal.ReadByte(LocalBuffer, 3);
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		internal int GetDBImplementationClass() {
			CheckConnection();
			int Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 11);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				Result = Marshal.ReadByte(LocalBuffer, 4);
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Used by both Version and FBVersion with different item codes; if the reply's first byte
		/// is not the requested code, an empty string is returned instead of parsing the reply.
		/// </summary>
		internal string GetVersion(int DatabaseInfoCommand) {
			CheckConnection();
			string Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, (byte)DatabaseInfoCommand);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				if (Marshal.ReadByte(LocalBuffer, 0) == DatabaseInfoCommand) {
					// The version text's length is in byte 4 and its characters start at byte 5.
					Result = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(LocalBuffer, 5), Marshal.ReadByte(LocalBuffer, 4));
				}
				else {
					Result = "";
				}
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Walks a reply that may hold many entries, each a tag byte, two length bytes, a one-byte
		/// name length and the name.
		/// </summary>
		internal TStringList GetUserNames() {
			CheckConnection();
			int I;
			int UserNameLength;
			TStringList UserNames;
			var LocalBuffer = Marshal.AllocHGlobal(20480);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 53);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand, 20480);
				UserNames = FUserNames;
				FUserNames.Clear();
				I = 0;
				while (Marshal.ReadByte(LocalBuffer, I) == 53) {
					I += 3;
					UserNameLength = Marshal.ReadByte(LocalBuffer, I);
					I++;
					UserNames.Add(Marshal.PtrToStringAnsi(MemUtils.PtrOffset(LocalBuffer, I), UserNameLength));
					I += UserNameLength;
				}
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return UserNames;
		}
		
		internal TStringList GetBackoutCount() {
			TStringList Result = GetOperationCounts(28, FBackoutCount);
			return Result;
		}
		
		internal TStringList GetDeleteCount() {
			TStringList Result = GetOperationCounts(27, FDeleteCount);
			return Result;
		}
		
		internal TStringList GetExpungeCount() {
			TStringList Result = GetOperationCounts(30, FExpungeCount);
			return Result;
		}
		
		internal TStringList GetInsertCount() {
			TStringList Result = GetOperationCounts(25, FInsertCount);
			return Result;
		}
		
		internal TStringList GetPurgeCount() {
			TStringList Result = GetOperationCounts(29, FPurgeCount);
			return Result;
		}
		
		internal TStringList GetReadIdxCount() {
			TStringList Result = GetOperationCounts(24, FReadIdxCount);
			return Result;
		}
		
		internal TStringList GetReadSeqCount() {
			TStringList Result = GetOperationCounts(23, FReadSeqCount);
			return Result;
		}
		
		internal TStringList GetUpdateCount() {
			TStringList Result = GetOperationCounts(26, FUpdateCount);
			return Result;
		}
		
		internal bool GetIsRemoteConnect() {
			CheckConnection();
			bool Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 4);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				// Reports true only when byte 3 of the reply equals 4.
				Result = Marshal.ReadByte(LocalBuffer, 3) == 4;
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Each reply entry is seven bytes: a tag byte, two length bytes and a four-byte
		/// transaction number, which is stored as decimal text.
		/// </summary>
		internal TStringList GetActiveTransactions() {
			CheckConnection();
			int I;
			TStringList Result;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, 109);
				if (FActiveTransactions == null) {
					FActiveTransactions = new TStringList();
				}
							Result = FActiveTransactions;
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				Result.Clear();
				// The loop adds 3 to skip tag and length and the increment adds 4 for the number,
				// so the entries are read at offsets 0, 7, 14 until a byte other than the tag
				// appears.
				for (I = 0; Marshal.ReadByte(LocalBuffer, I) == 109; I += 4) {
					I += 3;
					Result.Add(SysUtils.IntToStr(Marshal.ReadInt32(LocalBuffer, I)));
				}
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Reads a string whose length is at byte 3 and whose characters start at byte 4; a zero is
		/// written just past the text before it is read.
		/// </summary>
		internal string GetStringDatabaseInfo(int DatabaseInfoCommand) {
			CheckConnection();
			string Result;
			IntPtr DbInfoCommand;
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, (byte)DatabaseInfoCommand);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				Marshal.WriteByte(MemUtils.PtrOffset(LocalBuffer, 4 + Marshal.ReadByte(LocalBuffer, 3)), 0);
				Result = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(LocalBuffer, 4), Marshal.ReadByte(LocalBuffer, 3));
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Item 63 is not sent when the on-disk structure major version is below 10 and reads as
		/// false; ODSMajorVersion is itself a separate server query made before that decision.
		/// </summary>
		internal bool GetBooleanDatabaseInfo(int DatabaseInfoCommand) {
			bool Result;
			if ((DatabaseInfoCommand == 63) && (ODSMajorVersion < 10)) {
				Result = false;
			}
			else {
				// Only the lowest byte of the integer decides the result, so a value of 256 yields
				// false and a value of 1 yields true.
				Result = (byte)GetIntDatabaseInfo(DatabaseInfoCommand) != 0;
			}
			return Result;
		}
		
		/// <summary>
		/// Replies are a tag byte, a two-byte length at offset 1 and the value starting at offset
		/// 3; the length picks how many bytes form the value.
		/// </summary>
		internal int GetIntDatabaseInfo(int DatabaseInfoCommand) {
			int Result;
			IntPtr DbInfoCommand;
			Result = -1;
			CheckConnection();
			var LocalBuffer = Marshal.AllocHGlobal(1024);
			DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, (byte)DatabaseInfoCommand);
				GetDatabaseInfo(LocalBuffer, DbInfoCommand);
				// For item 62 a reply that does not start with its tag is taken as 1 rather than
				// 0.
				if ((DatabaseInfoCommand == 62) && (Marshal.ReadByte(LocalBuffer, 0) != 62)) {
					Result = 1;
				}
				else if (Marshal.ReadByte(LocalBuffer, 0) != DatabaseInfoCommand) {
					Result = 0;
				}
				else if (DatabaseInfoCommand == 13) {
					Result = Marshal.ReadByte(LocalBuffer, 4);
				}
				else {
					// A two-byte length of 4 reads a 32-bit value from offset 3; lengths other
					// than 0, 1, 2, 4 and 8 raise "Unsupported length".
					switch (Marshal.ReadInt16(LocalBuffer, 1)) {
						case 0 :
							Result = 0;
							break;
						case 1 :
							Result = Marshal.ReadByte(LocalBuffer, 3);
							break;
						case 2 :
							Result = Marshal.ReadInt16(LocalBuffer, 3);
							break;
						case 4 :
							Result = Marshal.ReadInt32(LocalBuffer, 3);
							break;
						case 8 :
							// The 64-bit value is narrowed to int here.
							Result = ((int)(Marshal.ReadInt64(LocalBuffer, 3)));
							break;
						default :
							IBCErrorUni.RaiseError("Unsupported length");
							break;
					}
				}
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Builds "tableId=count" name/value lines from a reply whose length field at offset 1
		/// covers fixed six-byte entries: a two-byte table ID followed by a four-byte count.
		/// </summary>
		internal TStringList GetOperationCounts(int DataBaseInfoCommand, TStringList FOperation) {
			CheckConnection();
			int I;
			int H;
			int TableID;
			int OperationCount;
			TStringList Result;
			var LocalBuffer = Marshal.AllocHGlobal(20480);
			var DbInfoCommand = Marshal.AllocHGlobal(1);
			try {
				Marshal.WriteByte(DbInfoCommand, (byte)DataBaseInfoCommand);
				if (FOperation == null) {
					// When the passed list is null a new list is made here, and that is the one
					// filled and returned.
					FOperation = new TStringList();
				}
							Result = FOperation;
				GetDatabaseInfo(LocalBuffer, DbInfoCommand, 20480);
				FOperation.Clear();
				// The entry count is the length divided by 6; a length of 12 gives I = 1, so
				// entries at offsets 3 and 9 are read, and a length of 0 gives I = -1, so nothing
				// is added.
				for (H = 0 , I = (Marshal.ReadInt16(LocalBuffer, 1) / 6)  -  1; H <= I; H++) {
					TableID = Marshal.ReadInt16(LocalBuffer, 3  +  H * 6);
					OperationCount = Marshal.ReadInt32(LocalBuffer, 5  +  H * 6);
					FOperation.Add(SysUtils.IntToStr(TableID) + "=" + SysUtils.IntToStr(OperationCount));
				}
			}
			finally {
				Marshal.FreeHGlobal(LocalBuffer);
				Marshal.FreeHGlobal(DbInfoCommand);
			}
			return Result;
		}
		
		/// <summary>
		/// Sets the connection used by all queries; it must be assigned before any property that
		/// reads from the server.
		/// </summary>
		internal TGDSConnection Owner {
			get {
				TGDSConnection Result = FGDSConnection;
				return Result;
			}
			set {
				FGDSConnection = value;
			}
		}
		
		
		/// <summary>
		/// Only the user-name list is created up front; the other lists are created on first use by
		/// their readers.
		/// </summary>
		public TGDSDatabaseInfo() {
			this.FUserNames = new TStringList();
			this.FBackoutCount = null;
			this.FDeleteCount = null;
			this.FExpungeCount = null;
			this.FInsertCount = null;
			this.FPurgeCount = null;
			this.FReadIdxCount = null;
			this.FReadSeqCount = null;
			this.FUpdateCount = null;
			this.FActiveTransactions = null;
		}
		
		/// <summary>
		/// Frees each list field once, with Disposed_ keeping repeat calls from freeing them twice.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				FActiveTransactions.Free();
				FUserNames.Free();
				FBackoutCount.Free();
				FDeleteCount.Free();
				FExpungeCount.Free();
				FInsertCount.Free();
				FPurgeCount.Free();
				FReadIdxCount.Free();
				FReadSeqCount.Free();
				FUpdateCount.Free();
				Disposed_ = true;
			}
		}		
		
		
		[Browsable(false)]
		public int Allocation {
			get {
				// Each property below reads live from the server on every access, nothing is
				// cached, and the number passed is the item code sent.
				return GetIntDatabaseInfo(21);
			}
		}
		
		[Browsable(false)]
		public int BaseLevel {
			get {
				return GetIntDatabaseInfo(13);
			}
		}
		
		/// <summary>
		/// DBFileName and DBSiteName both parse the reply of item 4, which IsRemoteConnect also
		/// uses.
		/// </summary>
		[Browsable(false)]
		public string DBFileName {
			get {
				return GetDBFileName();
			}
		}
		
		[Browsable(false)]
		public string DBSiteName {
			get {
				return GetDBSiteName();
			}
		}
		
		[Browsable(false)]
		public bool IsRemoteConnect {
			get {
				return GetIsRemoteConnect();
			}
		}
		
		[Browsable(false)]
		public int DBImplementationNo {
			get {
				return GetDBImplementationNo();
			}
		}
		
		[Browsable(false)]
		public int DBImplementationClass {
			get {
				return GetDBImplementationClass();
			}
		}
		
		[Browsable(false)]
		public int NoReserve {
			get {
				return GetIntDatabaseInfo(34);
			}
		}
		
		[Browsable(false)]
		public int ODSMinorVersion {
			get {
				return GetIntDatabaseInfo(33);
			}
		}
		
		[Browsable(false)]
		public int ODSMajorVersion {
			get {
				return GetIntDatabaseInfo(32);
			}
		}
		
		[Browsable(false)]
		public int PageSize {
			get {
				return GetIntDatabaseInfo(14);
			}
		}
		
		[Browsable(false)]
		public string Version {
			get {
				return GetVersion(12);
			}
		}
		
		[Browsable(false)]
		public int CurrentMemory {
			get {
				return GetIntDatabaseInfo(17);
			}
		}
		
		[Browsable(false)]
		public int ForcedWrites {
			get {
				return GetIntDatabaseInfo(52);
			}
		}
		
		[Browsable(false)]
		public int MaxMemory {
			get {
				return GetIntDatabaseInfo(18);
			}
		}
		
		[Browsable(false)]
		public int NumBuffers {
			get {
				return GetIntDatabaseInfo(15);
			}
		}
		
		[Browsable(false)]
		public int SweepInterval {
			get {
				return GetIntDatabaseInfo(31);
			}
		}
		
		[Browsable(false)]
		public TStringList UserNames {
			get {
				return GetUserNames();
			}
		}
		
		[Browsable(false)]
		public int Fetches {
			get {
				return GetIntDatabaseInfo(7);
			}
		}
		
		[Browsable(false)]
		public int Marks {
			get {
				return GetIntDatabaseInfo(8);
			}
		}
		
		[Browsable(false)]
		public int Reads {
			get {
				return GetIntDatabaseInfo(5);
			}
		}
		
		[Browsable(false)]
		public int Writes {
			get {
				return GetIntDatabaseInfo(6);
			}
		}
		
		[Browsable(false)]
		public TStringList BackoutCount {
			get {
				return GetBackoutCount();
			}
		}
		
		[Browsable(false)]
		public TStringList DeleteCount {
			get {
				return GetDeleteCount();
			}
		}
		
		[Browsable(false)]
		public TStringList ExpungeCount {
			get {
				return GetExpungeCount();
			}
		}
		
		[Browsable(false)]
		public TStringList InsertCount {
			get {
				return GetInsertCount();
			}
		}
		
		[Browsable(false)]
		public TStringList PurgeCount {
			get {
				return GetPurgeCount();
			}
		}
		
		[Browsable(false)]
		public TStringList ReadIdxCount {
			get {
				return GetReadIdxCount();
			}
		}
		
		[Browsable(false)]
		public TStringList ReadSeqCount {
			get {
				return GetReadSeqCount();
			}
		}
		
		[Browsable(false)]
		public TStringList UpdateCount {
			get {
				return GetUpdateCount();
			}
		}
		
		[Browsable(false)]
		public int DBSQLDialect {
			get {
				// Goes through the special case in GetIntDatabaseInfo that yields 1 when the reply
				// does not carry this item's tag.
				return GetIntDatabaseInfo(62);
			}
		}
		
		[Browsable(false)]
		public bool ReadOnly {
			get {
				// Reads false without querying item 63 when ODSMajorVersion is below 10.
				return GetBooleanDatabaseInfo(63);
			}
		}
		
		[Browsable(false)]
		public int LogFile {
			get {
				return GetIntDatabaseInfo(35);
			}
		}
		
		[Browsable(false)]
		public string CurLogFileName {
			get {
				// String items are parsed by GetStringDatabaseInfo, with the length at byte 3.
				return GetStringDatabaseInfo(36);
			}
		}
		
		[Browsable(false)]
		public int CurLogPartitionOffset {
			get {
				return GetIntDatabaseInfo(37);
			}
		}
		
		[Browsable(false)]
		public int NumWALBuffers {
			get {
				return GetIntDatabaseInfo(38);
			}
		}
		
		[Browsable(false)]
		public int WALBufferSize {
			get {
				return GetIntDatabaseInfo(39);
			}
		}
		
		[Browsable(false)]
		public int WALCheckpointLength {
			get {
				return GetIntDatabaseInfo(40);
			}
		}
		
		[Browsable(false)]
		public int WALCurCheckpointInterval {
			get {
				return GetIntDatabaseInfo(41);
			}
		}
		
		[Browsable(false)]
		public string WALPrvCheckpointFilename {
			get {
				return GetStringDatabaseInfo(42);
			}
		}
		
		[Browsable(false)]
		public int WALPrvCheckpointPartOffset {
			get {
				return GetIntDatabaseInfo(43);
			}
		}
		
		[Browsable(false)]
		public int WALGroupCommitWaitUSecs {
			get {
				return GetIntDatabaseInfo(47);
			}
		}
		
		[Browsable(false)]
		public int WALNumIO {
			get {
				return GetIntDatabaseInfo(48);
			}
		}
		
		[Browsable(false)]
		public int WALAverageIOSize {
			get {
				return GetIntDatabaseInfo(49);
			}
		}
		
		[Browsable(false)]
		public int WALNumCommits {
			get {
				return GetIntDatabaseInfo(50);
			}
		}
		
		[Browsable(false)]
		public int WALAverageGroupCommitSize {
			get {
				return GetIntDatabaseInfo(51);
			}
		}
		
		[Browsable(false)]
		public int AttachmentID {
			get {
				return GetIntDatabaseInfo(22);
			}
		}
		
		[Browsable(false)]
		public bool IsEncrypted {
			get {
				return GetBooleanDatabaseInfo(75);
			}
		}
		
		[Browsable(false)]
		public bool IsEUAActive {
			get {
				return GetBooleanDatabaseInfo(76);
			}
		}
		
		[Browsable(false)]
		public string FBVersion {
			get {
				// Uses GetVersion, so a reply without this item's tag gives an empty string.
				return GetVersion(103);
			}
		}
		
		[Browsable(false)]
		public int InfoAttCharset {
			get {
				return GetIntDatabaseInfo(101);
			}
		}
		
		[Browsable(false)]
		public int InfoDbClass {
			get {
				return GetIntDatabaseInfo(102);
			}
		}
		
		[Browsable(false)]
		public int InfoOldestTransaction {
			get {
				return GetIntDatabaseInfo(104);
			}
		}
		
		[Browsable(false)]
		public int InfoOldestActive {
			get {
				return GetIntDatabaseInfo(105);
			}
		}
		
		[Browsable(false)]
		public int InfoOldestSnapshot {
			get {
				return GetIntDatabaseInfo(106);
			}
		}
		
		[Browsable(false)]
		public int InfoNextTransaction {
			get {
				return GetIntDatabaseInfo(107);
			}
		}
		
		[Browsable(false)]
		public int InfoDbProvider {
			get {
				return GetIntDatabaseInfo(108);
			}
		}
		
		[Browsable(false)]
		public TStringList InfoActiveTransactions {
			get {
				TStringList Result = GetActiveTransactions();
				return Result;
			}
		}
		
		/// <summary>
		/// Object-model helpers below delegate straight to TObjectHelper with this instance or the
		/// class handle.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
			return ;
		}
		
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			ClassReference Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		
		[TMethod(4u)]
		public static string ClassName(TGDSDatabaseInfo.ClassHandle Self) {
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		
		[TMethod(4u)]
		public static bool ClassNameIs(TGDSDatabaseInfo.ClassHandle Self, [In] string Name) {
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TGDSDatabaseInfo.ClassHandle Self) {
			ClassReference Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		
		[TMethod(4u)]
		public static Type ClassInfo(TGDSDatabaseInfo.ClassHandle Self) {
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		
		[TMethod(4u)]
		public static bool InheritsFrom(TGDSDatabaseInfo.ClassHandle Self, ClassReference AClass) {
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TGDSDatabaseInfo.ClassHandle Self, [In] string AName) {
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		
		[TMethod(4u)]
		public static string MethodName(TGDSDatabaseInfo.ClassHandle Self, MemberInfo ACode) {
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		
		public object FieldAddress([In] string AName) {
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the unit class's static constructor before this type is first used, so the unit's
		/// initialization is done by then.
		/// </summary>
		static TGDSDatabaseInfo() {
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (global::Devart.IbDac.Units.IBCClassesUni).TypeHandle);
		}
	}
}
