/*
 * Wraps native OCI handles for three Oracle value kinds: nested-table collections, file LOB
 * locators and interval descriptors. Each class calls OCI functions through OraCall delegates and
 * passes the returned status codes to Check. LobFile reads and writes the directory and file name
 * held in its locator, and can save that pair before a change so Cancel can put it back. It loads
 * content by opening the file, calling ReadLob and closing it again. Interval2 keeps its
 * descriptor handle and a 16-bit null indicator in unmanaged memory that the constructor allocates
 * and Dispose frees, and it allocates the descriptor itself only when OCIInterval is first read.
 */
using System;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraObjects")]
	public class NestedTable : OraCollection3
	{
		/// <summary>
		/// Forces the OraObjects static constructor to run before any NestedTable is used, so that
		/// unit's static state is ready.
		/// </summary>
		static NestedTable()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraObjects).TypeHandle);
		}

		/// <summary>
		/// CheckAlloc(true) runs first so the OCI size call has an allocated instance to measure;
		/// OCI writes the count into Result by reference.
		/// </summary>
		protected internal override int GetSize()
		{
			int Result = default(int);
			CheckAlloc(true);
			Check(OraCall.OCITableSize.Invoke(FOCIEnv, FOCIError, Instance, ref Result));
			return Result;
		}

		/// <summary>
		/// The base copy always runs; the extra NestTableAssign copy happens only when the source
		/// is a NestedTable and OCIVersion is at least 9000.
		/// </summary>
		public override void Assign(OraDbObject Source)
		{
			base.Assign(Source);
			if (Source is NestedTable && OraCall.OCIVersion >= 9000)
				NestTableAssign(Source.Instance, Instance, ObjectType);
		}

		/// <summary>
		/// Index is passed to OCI unchanged, and the status goes to Check.
		/// </summary>
		public void DeleteItem(int Index)
		{
			Check(OraCall.OCITableDelete.Invoke(FOCIEnv, FOCIError, Index, Instance));
		}

		[Browsable(false)]
		public int Size
		{
			get
			{
				int Result = GetSize();
				return Result;
			}
		}

		public NestedTable([Optional, DefaultParameterValue(null)] OraObjectType ObjectType) : base(ObjectType)
		{
		}
	}

	[TUnitName("Devart.Odac.OraClasses")]
	public class LobFile : OraCompressedBlob
	{
		static LobFile()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
		}

		/// <summary>
		/// Set by EnableRollback; while it is true, the first directory or name change saves the
		/// current pair before it is overwritten.
		/// </summary>
		internal bool FNeedRollback;
		/// <summary>
		/// Saved by SaveToRollback and written back by Cancel, together with FRollbackFileName.
		/// </summary>
		internal string FRollbackFileDir;
		internal string FRollbackFileName;

		/// <summary>
		/// True once a snapshot exists, so later changes do not overwrite the first snapshot until
		/// Commit or Cancel clears it.
		/// </summary>
		protected internal bool CanRollback;

		/// <summary>
		/// Returns "" without calling OCI when the locator is unallocated or not initialised. The
		/// buffer holds 255 characters, for example 510 bytes when SizeOfCharOCI reports 2.
		/// </summary>
		internal string GetFileDir()
		{
			string Result = default(string);
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				ushort Size = (ushort) (255 * OraCall.SizeOfCharOCI(FUnicodeEnv));
				IntPtr Buffer = Marshal.AllocHGlobal(Size);
				// Size goes to OCI by pointer as the buffer capacity, and OCI replaces it with the
				// length actually written; the finally block reads it back.
				IntPtr Len = MemUtils.OrdinalToPtr(ref Size);
				try
				{
					Check(OraCall.OCILobFileGetName.Invoke(hOCIEnv, OraCall.hOCIError, hLobLocator, Buffer, Len, IntPtr.Zero, IntPtr.Zero));
				}
				finally
				{
					// The string is built from the returned length before the buffer is freed, and
					// the free happens even if Check fails.
					MemUtils.PtrToOrdinal(Len, ref Size);
					Result = OraCall.PtrToStringOCI(Buffer, Size, FUnicodeEnv);
					Marshal.FreeHGlobal(Buffer);
				}
				// A result that is a single NUL character counts as no directory.
				if (Result == "\0")
					Result = "";
			}
			else
				Result = "";
			return Result;
		}

		/// <summary>
		/// The directory is upper-cased, and the current file name is kept.
		/// </summary>
		internal void SetFileDir([In] string Value)
		{
			SetFileDirAndName(CRFunctions._UpperCase(Value), FileName);
		}

		internal string GetFileName()
		{
			string Result = default(string);
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				ushort Size = (ushort) (255 * OraCall.SizeOfCharOCI(FUnicodeEnv));
				IntPtr Buffer = Marshal.AllocHGlobal(Size);
				IntPtr Len = MemUtils.OrdinalToPtr(ref Size);
				try
				{
					// Same steps as GetFileDir, but only the name buffer is passed; the directory
					// buffer and its length are zero.
					Check(OraCall.OCILobFileGetName.Invoke(hOCIEnv, OraCall.hOCIError, hLobLocator, IntPtr.Zero, IntPtr.Zero, Buffer, Len));
				}
				finally
				{
					MemUtils.PtrToOrdinal(Len, ref Size);
					Result = OraCall.PtrToStringOCI(Buffer, Size, FUnicodeEnv);
					Marshal.FreeHGlobal(Buffer);
				}
				if (Result == "\0")
					Result = "";
			}
			else
				Result = "";
			return Result;
		}

		/// <summary>
		/// Keeps the current directory and replaces only the name.
		/// </summary>
		internal void SetFileName([In] string Value)
		{
			SetFileDirAndName(FileDir, Value);
		}

		/// <summary>
		/// If rollback is armed and no snapshot exists yet, the old pair is saved before the
		/// locator changes. A string that converts to zero length is sent with one character's
		/// length instead, so an empty name in a two-byte environment is passed with length 2.
		/// </summary>
		internal void SetFileDirAndName([In] string FileDir, [In] string FileName)
		{
			CheckAlloc();
			if (FNeedRollback && !CanRollback)
				SaveToRollback();
			int Result = default(int);
			int FileDirLen = default(int);
			int FileNameLen = default(int);
			IntPtr pFileDir = OraCall.StringToHGlobalOCI(FileDir, ref FileDirLen, FUnicodeEnv);
			if (FileDirLen == 0)
				FileDirLen = OraCall.SizeOfCharOCI(FUnicodeEnv);
			IntPtr pFileName = OraCall.StringToHGlobalOCI(FileName, ref FileNameLen, FUnicodeEnv);
			if (FileNameLen == 0)
				FileNameLen = OraCall.SizeOfCharOCI(FUnicodeEnv);
			// The address of the locator is passed rather than the locator. Both unmanaged strings
			// are freed before Check, so a failing status does not leave them allocated.
			Result = OraCall.OCILobFileSetName.Invoke(hOCIEnv, OraCall.hOCIError, phLobLocator, pFileDir, (ushort) FileDirLen, pFileName, (ushort) FileNameLen);
			OraCall.FreeStringOCI(pFileDir, FUnicodeEnv);
			OraCall.FreeStringOCI(pFileName, FUnicodeEnv);
			Check(Result);
		}

		/// <summary>
		/// Loads content only when a read is pending and the file exists. Close sits in finally so
		/// a failed ReadLob does not leave the file open.
		/// </summary>
		protected internal override void CheckValue()
		{
			if (FNeedReadLob && Exists())
			{
				Open();
				try
				{
					ReadLob();
				}
				finally
				{
					Close();
				}
			}
		}

		/// <summary>
		/// File LOB data is counted as one byte per character, whatever the environment.
		/// </summary>
		protected internal override byte CharSize()
		{
			byte Result = 1;
			return Result;
		}

		/// <summary>
		/// Called from SetFileDirAndName before a change; records the current pair and marks that a
		/// rollback is possible.
		/// </summary>
		protected internal override void SaveToRollback()
		{
			FRollbackFileDir = GetFileDir();
			FRollbackFileName = GetFileName();
			CanRollback = true;
		}

		/// <summary>
		/// The Disposed_ guard lets the base dispose run only once on repeated calls.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Initialises OCI if needed and allocates a descriptor of type 56 only when no locator
		/// exists. FNativeHandle marks it as owned, so FreeBlob returns it to OCI.
		/// </summary>
		public override void AllocLob()
		{
			if (hLobLocator == IntPtr.Zero)
			{
				if (!OraCall.OCIInited)
					OraClasses.OCIInit();
				IntPtr Result = hLobLocator;
				Check(OraCall.OCIDescriptorAlloc.Invoke(hOCIEnv, ref Result, 56, 0, IntPtr.Zero));
				hLobLocator = Result;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// Only owned handles are freed through OCI; a handle not allocated here is just dropped by
		/// zeroing the field.
		/// </summary>
		public override void FreeBlob()
		{
			if (hLobLocator != IntPtr.Zero)
			{
				if (FNativeHandle)
					Check(OraCall.OCIDescriptorFree.Invoke(hLobLocator, 56));
				hLobLocator = IntPtr.Zero;
				FNativeHandle = false;
			}
		}

		/// <summary>
		/// When the locator is not initialised, nothing is opened and no error is raised; Close
		/// below follows the same rule.
		/// </summary>
		public void Open()
		{
			CheckAlloc();
			CheckSession();
			if (IsInit())
				Check(OraCall.OCILobFileOpen.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator, 1));
		}

		public void Close()
		{
			CheckAlloc();
			CheckSession();
			if (IsInit())
				Check(OraCall.OCILobFileClose.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator));
		}

		/// <summary>
		/// Only arms the snapshot; nothing is saved until the next directory or name change.
		/// </summary>
		public void EnableRollback()
		{
			FNeedRollback = true;
		}

		/// <summary>
		/// Drops any snapshot so a later Cancel restores nothing.
		/// </summary>
		public override void Commit()
		{
			CanRollback = false;
			FNeedRollback = false;
		}

		/// <summary>
		/// The name is restored first, using the current directory, and then the directory is
		/// restored and upper-cased. CanRollback is still true while the setters run, so they take
		/// no new snapshot. A cached LOB re-reads at once; otherwise the data is cleared and marked
		/// for a lazy read in CheckValue.
		/// </summary>
		public override void Cancel()
		{
			if (CanRollback)
			{
				FileName = FRollbackFileName;
				FileDir = FRollbackFileDir;
				if (Cached)
					Refresh();
				else
				{
					this.Clear();
					FNeedReadLob = true;
				}
			}
			CanRollback = false;
			FNeedRollback = false;
		}

		/// <summary>
		/// FData is cleared before the existence check, so a missing file leaves the cached data
		/// empty.
		/// </summary>
		public void Refresh()
		{
			CheckAlloc();
			CheckSession();
			FData.Clear();
			if (Exists())
			{
				Open();
				try
				{
					ReadLob();
				}
				finally
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Returns false without an OCI call when the locator is unallocated or not initialised.
		/// </summary>
		public bool IsOpen()
		{
			bool Result = false;
			int IsOpen = default(int);
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				CheckSession();
				Check(OraCall.OCILobFileIsOpen.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator, ref IsOpen));
				Result = IsOpen != 0;
			}
			return Result;
		}

		/// <summary>
		/// Returns false when there is no locator, no initialisation or no file name set.
		/// </summary>
		public bool Exists()
		{
			int Res = default(int);
			bool Result = false;
			int FExists = default(int);
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				CheckSession();
				if (!string.IsNullOrEmpty(FileName))
				{
					Res = OraCall.OCILobFileExists.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator, ref FExists);
					if (Res == 0)
						Result = FExists != 0;
					else
					{
						// A failure whose Oracle error number is 22285 leaves Result false; any
						// other error number goes to OraError.
						if (OraCall.GetOraError(Res, FUnicodeEnv, IntPtr.Zero) != 22285)
							OraCall.OraError(Res, FUnicodeEnv, IntPtr.Zero);
					}
				}
			}
			return Result;
		}

		[Browsable(false)]
		public string FileDir
		{
			get
			{
				string Result = GetFileDir();
				return Result;
			}
			
			[param: In]
			set
			{
				SetFileDir(value);
			}
		}

		[Browsable(false)]
		public string FileName
		{
			get
			{
				string Result = GetFileName();
				return Result;
			}
			
			[param: In]
			set
			{
				SetFileName(value);
			}
		}

		public LobFile(IntPtr ASvcCtx) : base(ASvcCtx)
		{
		}
	}

	[TUnitName("Devart.Odac.OraClasses")]
	public partial class Interval2 : TSharedObject
	{
		static Interval2()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
		}

		/// <summary>
		/// An unmanaged slot that holds the descriptor handle. hOCIInterval reads and writes
		/// through it, so OCIIntervalPtr gives OCI an address that stays the same when the handle
		/// changes.
		/// </summary>
		internal IntPtr phOCIInterval;
		/// <summary>
		/// Set from the data type in the constructor; changing it through SetDescriptorType frees
		/// the current descriptor.
		/// </summary>
		internal uint FDescriptorType;
		/// <summary>
		/// True only when AllocInterval created the descriptor, which means FreeInterval must
		/// return it to OCI.
		/// </summary>
		internal bool FNativeHandle;
		internal byte FFracPrecision;
		internal byte FLeadPrecision;
		/// <summary>
		/// A two-byte unmanaged indicator: -1 means null and 0 means a value is present.
		/// </summary>
		internal IntPtr FIndicator;

		/// <summary>
		/// Sets the descriptor to the integer 0 by way of a 22-byte OCI number buffer; SetYearMonth
		/// and SetDaySecond call it before writing their fields.
		/// </summary>
		internal void Init()
		{
			long Val = 0;
			IntPtr Number = Marshal.AllocHGlobal(22);
			try
			{
				OraCall.Check(OraCall.OCINumberFromInt.Invoke(OraCall.hOCIError, ref Val, sizeof(long), 0, Number), IntPtr.Zero);
				OraCall.Check(OraCall.OCIIntervalFromNumber.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, OCIInterval, Number), IntPtr.Zero);
			}
			finally
			{
				Marshal.FreeHGlobal(Number);
			}
		}

		/// <summary>
		/// Asserts that a handle exists, then has OCI validate the interval; any nonzero flag
		/// result raises the SInvalidInterval message.
		/// </summary>
		internal void CheckValid()
		{
			if (hOCIInterval == IntPtr.Zero)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15706);
			uint Result = default(uint);
			OraCall.Check(OraCall.OCIIntervalCheck.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, hOCIInterval, ref Result), IntPtr.Zero);
			if (Result != 0)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidInterval"));
		}

		/// <summary>
		/// A null interval gives "". Otherwise OCI formats it with LeadPrecision and FracPrecision
		/// (defaults 2 and 6) into a 255-character buffer, and Size is both the capacity and the
		/// returned length.
		/// </summary>
		internal string GetAsString()
		{
			string Result = default(string);
			if (IsNull)
				Result = "";
			else
			{
				IntPtr Buf = default(IntPtr);
				uint Size = (uint) (255 * OraCall.SizeOfCharOCI(OraCall.OCIUnicode));
				Buf = Marshal.AllocHGlobal((int) Size);
				try
				{
					OraCall.Check(OraCall.OCIIntervalToText.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, OCIInterval, LeadPrecision, FracPrecision, Buf, Size, ref Size), IntPtr.Zero);
					Result = OraCall.PtrToStringOCI(Buf, (int) Size, OraCall.OCIUnicode);
				}
				finally
				{
					Marshal.FreeHGlobal(Buf);
				}
			}
			return Result;
		}

		internal IntPtr GethOCIInterval()
		{
			IntPtr Result = Marshal.ReadIntPtr(phOCIInterval);
			return Result;
		}

		internal void SethOCIInterval(IntPtr Value)
		{
			Marshal.WriteIntPtr(phOCIInterval, Value);
		}

		/// <summary>
		/// Allocates the descriptor on demand, so reading OCIInterval always yields a handle or a
		/// failed Check.
		/// </summary>
		internal IntPtr GetOCIInterval()
		{
			IntPtr Result = default(IntPtr);
			AllocInterval();
			Result = hOCIInterval;
			return Result;
		}

		internal IntPtr GetOCIIntervalPtr()
		{
			IntPtr Result = default(IntPtr);
			AllocInterval();
			Result = phOCIInterval;
			return Result;
		}

		/// <summary>
		/// A null or empty value only sets the indicator to null and leaves the descriptor
		/// untouched. Otherwise the text is parsed and freed before Check, then validated, and only
		/// then is the value marked present, so a failed parse leaves the indicator as it was.
		/// </summary>
		internal void SetAsString([In] string Value)
		{
			int Res = default(int);
			IntPtr Buf = default(IntPtr);
			int Len = default(int);
			if (string.IsNullOrEmpty(Value))
				Marshal.WriteInt16(FIndicator, -1);
			else
			{
				Buf = OraCall.StringToHGlobalOCI(Value, ref Len, OraCall.OCIUnicode);
				Res = OraCall.OCIIntervalFromText.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, Buf, Len, OCIInterval);
				OraCall.FreeStringOCI(Buf, OraCall.OCIUnicode);
				OraCall.Check(Res, IntPtr.Zero);
				CheckValid();
				Marshal.WriteInt16(FIndicator, 0);
			}
		}

		/// <summary>
		/// Setting the same type keeps the existing descriptor.
		/// </summary>
		internal void SetDescriptorType([In] uint Value)
		{
			if (FDescriptorType != Value)
			{
				FreeInterval();
				FDescriptorType = Value;
			}
		}

		/// <summary>
		/// Adopts an outside handle as not owned, so FreeInterval will not free it. Assigning zero
		/// only releases the current descriptor.
		/// </summary>
		internal void SetOCIInterval([In] IntPtr Value)
		{
			FreeInterval();
			hOCIInterval = Value;
			if (Value != IntPtr.Zero)
			{
				FNativeHandle = false;
				IsNull = false;
			}
		}

		internal IntPtr hOCIInterval
		{
			get
			{
				IntPtr Result = GethOCIInterval();
				return Result;
			}
			
			set
			{
				SethOCIInterval(value);
			}
		}

		/// <summary>
		/// DataType 112 maps to descriptor type 62 and 113 maps to 63; any other value asserts. The
		/// object starts null with no descriptor.
		/// </summary>
		public unsafe Interval2(ushort DataType)
		{
			phOCIInterval = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(phOCIInterval, IntPtr.Zero);
			FIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FIndicator, -1);
			hOCIInterval = IntPtr.Zero;
			FLeadPrecision = 2;
			FFracPrecision = 6;
			switch (DataType)
			{
				case 112:
				{
					FDescriptorType = 62;
					break;
				}
				
				case 113:
				{
					FDescriptorType = 63;
					break;
				}
				
				default:
				{
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15585);
					break;
				}
			}
		}

		/// <summary>
		/// FreeInterval reads the handle through phOCIInterval, so it must run before that slot and
		/// the indicator are freed.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeInterval();
				Marshal.FreeHGlobal(FIndicator);
				Marshal.FreeHGlobal(phOCIInterval);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public void AllocInterval()
		{
			if (hOCIInterval == IntPtr.Zero)
			{
				if (!OraCall.OCIInited)
					OraClasses.OCIInit();
				IntPtr Result = default(IntPtr);
				OraCall.Check(OraCall.OCIDescriptorAlloc.Invoke(OraCall.hOCIEnv, ref Result, FDescriptorType, 0, IntPtr.Zero), IntPtr.Zero);
				hOCIInterval = Result;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// Besides releasing the descriptor, marks the value null; with no handle it does nothing,
		/// including leaving the indicator alone.
		/// </summary>
		public void FreeInterval()
		{
			if (hOCIInterval != IntPtr.Zero)
			{
				if (FNativeHandle)
					OraCall.Check(OraCall.OCIDescriptorFree.Invoke(hOCIInterval, FDescriptorType), IntPtr.Zero);
				hOCIInterval = IntPtr.Zero;
				FNativeHandle = false;
				Marshal.WriteInt16(FIndicator, -1);
			}
		}

		public override void Disconnect()
		{
			FreeInterval();
		}

		/// <summary>
		/// Both sides go through OCIInterval, which allocates a descriptor for either one if it is
		/// missing; OCI supplies the sign of Result.
		/// </summary>
		public int Compare(Interval2 Dest)
		{
			int Result = default(int);
			OraCall.Check(OraCall.OCIIntervalCompare.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, OCIInterval, Dest.OCIInterval, ref Result), IntPtr.Zero);
			return Result;
		}

		/// <summary>
		/// Only -1 counts as null; any other indicator value reads as not null.
		/// </summary>
		public bool GetIsNull()
		{
			short i = Marshal.ReadInt16(FIndicator);
			bool Result = i == -1;
			return Result;
		}

		public void SetIsNull(bool Value)
		{
			if (Value)
			{
				Marshal.WriteInt16(FIndicator, -1);
			}
			else
			{
				Marshal.WriteInt16(FIndicator, 0);
			}
		}

		public void GetYearMonth(ref int Year, ref int Month)
		{
			OraCall.Check(OraCall.OCIIntervalGetYearMonth.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, ref Year, ref Month, OCIInterval), IntPtr.Zero);
		}

		/// <summary>
		/// Resets the descriptor with Init, sets the fields through OCI and marks the value present
		/// only after Check passes.
		/// </summary>
		public void SetYearMonth(int Year, int Month)
		{
			Init();
			OraCall.Check(OraCall.OCIIntervalSetYearMonth.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, Year, Month, OCIInterval), IntPtr.Zero);
			Marshal.WriteInt16(FIndicator, 0);
		}

		/// <summary>
		/// Reads through OCIInterval, which allocates an empty descriptor if none exists yet.
		/// </summary>
		public void GetDaySecond(ref int Day, ref int Hour, ref int Min, ref int Sec, ref int FSec)
		{
			OraCall.Check(OraCall.OCIIntervalGetDaySecond.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, ref Day, ref Hour, ref Min, ref Sec, ref FSec, OCIInterval), IntPtr.Zero);
		}

		public void SetDaySecond(int Day, int Hour, int Min, int Sec, int FSec)
		{
			Init();
			OraCall.Check(OraCall.OCIIntervalSetDaySecond.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, Day, Hour, Min, Sec, FSec, OCIInterval), IntPtr.Zero);
			Marshal.WriteInt16(FIndicator, 0);
		}

		[Browsable(false)]
		public uint DescriptorType
		{
			get
			{
				uint Result = FDescriptorType;
				return Result;
			}
			
			[param: In]
			set
			{
				SetDescriptorType(value);
			}
		}

		[Browsable(false)]
		public IntPtr OCIInterval
		{
			get
			{
				IntPtr Result = GetOCIInterval();
				return Result;
			}
			
			[param: In]
			set
			{
				SetOCIInterval(value);
			}
		}

		[Browsable(false)]
		public IntPtr OCIIntervalPtr
		{
			get
			{
				IntPtr Result = GetOCIIntervalPtr();
				return Result;
			}
		}

		[Browsable(false)]
		public byte LeadPrecision
		{
			get
			{
				byte Result = FLeadPrecision;
				return Result;
			}
			
			set
			{
				FLeadPrecision = value;
			}
		}

		[Browsable(false)]
		public byte FracPrecision
		{
			get
			{
				byte Result = FFracPrecision;
				return Result;
			}
			
			set
			{
				FFracPrecision = value;
			}
		}

		[Browsable(false)]
		public string AsString
		{
			get
			{
				string Result = GetAsString();
				return Result;
			}
			
			[param: In]
			set
			{
				SetAsString(value);
			}
		}

		[Browsable(false)]
		public bool IsNull
		{
			get
			{
				bool Result = GetIsNull();
				return Result;
			}
			
			set
			{
				SetIsNull(value);
			}
		}
	}
}
