using System;
using System.IO;
using System.ComponentModel;
using Elrevia.Delphi;
using Devart.Dac;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac.Units;
using Devart.Odac.Units;
namespace Devart.Odac
{
	/// <summary>
	/// The TOraNestTable class represents nested table. 
	/// </summary>
	[TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
	public class TOraNestTable : TOraArray
	{
		/// <summary>
		/// Only object types that pass the base check and have DataType 18 are accepted; any other
		/// type raises "Type of object must be Table".
		/// </summary>
		protected internal override void CheckType()
		{
			ushort vType;
			base.CheckType();
			vType = FObjectType.DataType;
			if (vType != 18)
			{
				OraErrorUni.RaiseError("Type of object must be Table");
			}
		}

		protected internal override int GetSize()
		{
			int Result = default;
			// Passing true to CheckAlloc makes sure an instance exists before OCI is asked for its
			// size.
			CheckAlloc(true);
			Check(OraCallUni.OCITableSize(FOCIEnv, FOCIError, Instance, ref Result));
			return Result;
		}

		/// <summary>
		/// Copies the value of the Source object into the current object. 
		/// </summary>
		/// <param name="Source">Source object.</param>
		public override void Assign(TOraObject Source)
		{
			base.Assign(Source);
			// The nested-table elements are copied only when the source is also a TOraNestTable
			// and the OCI version number is at least 9000; otherwise only the base assignment
			// runs.
			if (Source is TOraNestTable && OraCallUni.OCIVersion >= 9000)
			{
				NestTableAssign(Source.Instance, Instance, ObjectType);
			}
		}

		/// <summary>
		/// Deletes item from table by index. 
		/// </summary>
		/// <param name="Index">Index of element item.</param>
		public void DeleteItem(int Index)
		{
			// The index is not range-checked here; an OCI failure is raised through Check.
			Check(OraCallUni.OCITableDelete(FOCIEnv, FOCIError, Index, Instance));
		}

		/// <Summary>
		/// Number of elements in nested table. 
		/// </Summary>
		[BrowsableAttribute(false)]
		public int Size
		{
			get
			{
				// Every read asks OCI again, so the value reflects deletions made since the last
				// read.
				int Result = GetSize();
				return Result;
			}

		}

		static TOraNestTable()
		{
			// Forces the static initialization of OraObjectsUni before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(OraObjectsUni).TypeHandle);
		}

		public TOraNestTable([DefaultParameterValue(null)] TOraType ObjectType) : base(ObjectType)
		{
		}

	} // TOraNestTable
	/// <summary>
	/// The TOraFile class implements wrapper for a BFILE object. 
	/// </summary>
	/// <remarks>
	/// <para>Use the FileDir and FileName properties to specify BFiles file directory 
	/// and file name. </para>
	/// </remarks>
	[TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public class TOraFile : TOraLob
	{
		/// <summary>
		/// FNeedRollback is set by EnableRollback; CanRollback becomes true once the old directory
		/// and name are saved; Commit and Cancel clear both.
		/// </summary>
		internal bool FNeedRollback;
		internal string FRollbackFileDir;
		internal string FRollbackFileName;
		protected internal bool CanRollback;

		/// <summary>
		/// Specifies file directory of external file. 
		/// </summary>
		[BrowsableAttribute(false)]
		public string FileDir
		{
			get
			{
				string Result = GetFileDir();
				return Result;
			}

			set
			{
				SetFileDir(value);
			}

		}

		/// <summary>
		/// Specifies file name of external file. 
		/// </summary>
		[BrowsableAttribute(false)]
		public string FileName
		{
			get
			{
				string Result = GetFileName();
				return Result;
			}

			set
			{
				SetFileName(value);
			}

		}

		internal string GetFileDir()
		{
			string Result;
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				nint ptrString;
				// The buffer holds 255 characters of the environment's width, e.g. 510 bytes for
				// 2-byte characters. ptrLen is the text buffer and ptrString holds the length that
				// OCI reads and updates.
				ushort len = (ushort)(255 * OraCallUni.SizeOfCharOCI(FUnicodeEnv));
				nint ptrLen = Marshal.AllocHGlobal(len);
				ptrString = MemUtils.OrdinalToPtr(ref len);
				try
				{
					Check(OraCallUni.OCILobFileGetName(hOCIEnv, OraCallUni.hOCIError, hLobLocator, ptrLen, ptrString, IntPtr.Zero, IntPtr.Zero));
				}
				finally
				{
					// The length is read back and the buffer freed even when the OCI call fails;
					// the Check exception still propagates afterwards.
					MemUtils.PtrToOrdinal(ptrString, ref len);
					Result = OraCallUni.PtrToStringOCI(ptrLen, len, FUnicodeEnv);
					Marshal.FreeHGlobal(ptrLen);
				}
				// A lone null character counts as no directory.
				if (Result == "\0")
					Result = "";
			}
			else
				Result = "";
			return Result;
		}

		internal void SetFileDir([In] string Value)
		{
			// The directory is upper-cased and the name is not; the current name is read back so
			// that only the directory changes.
			SetFileDirAndName(CRFunctions._UpperCase(Value), FileName);
		}

		internal string GetFileName()
		{
			string Result;
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				nint ptrString;
				ushort len = (ushort)(255 * OraCallUni.SizeOfCharOCI(FUnicodeEnv));
				nint ptrLen = Marshal.AllocHGlobal(len);
				ptrString = MemUtils.OrdinalToPtr(ref len);
				try
				{
					Check(OraCallUni.OCILobFileGetName(hOCIEnv, OraCallUni.hOCIError, hLobLocator, IntPtr.Zero, IntPtr.Zero, ptrLen, ptrString));
				}
				finally
				{
					MemUtils.PtrToOrdinal(ptrString, ref len);
					Result = OraCallUni.PtrToStringOCI(ptrLen, len, FUnicodeEnv);
					Marshal.FreeHGlobal(ptrLen);
				}
				// A lone null character counts as no name.
				if (Result == "\0")
					Result = "";
			}
			else
				Result = "";
			return Result;
		}

		internal void SetFileName([In] string Value)
		{
			// The current directory is kept, so only the name changes.
			SetFileDirAndName(FileDir, Value);
		}

		/// <summary>
		/// Specifies file name of external file and file directory. 
		/// </summary>
		/// <param name="FileDir">File directory of external file. </param>
		/// <param name="FileName">File name of external file. </param>
		internal void SetFileDirAndName([In] string FileDir, [In] string FileName)
		{
			int res;
			nint ptrDir;
			int dirSize = default, nameSize = default;
			CheckAlloc();
			// In order to implement rollback, the name and directory of BFILE must be kept. 
			// For this purpose we should recognize the actual process of changing the name. 
			if (FNeedRollback && !CanRollback)
			{
				SaveToRollback();
			}
			ptrDir = OraCallUni.StringToHGlobalOCI(FileDir, ref dirSize, FUnicodeEnv);
			// An empty string gives size 0; one character's size is used instead so OCI never gets
			// a zero length.
			if (dirSize == 0)
				dirSize = OraCallUni.SizeOfCharOCI(FUnicodeEnv);
			nint ptrName = OraCallUni.StringToHGlobalOCI(FileName, ref nameSize, FUnicodeEnv);
			if (nameSize == 0)
				nameSize = OraCallUni.SizeOfCharOCI(FUnicodeEnv);
			// Both sizes are cast to ushort for OCI.
			res = OraCallUni.OCILobFileSetName(hOCIEnv, OraCallUni.hOCIError, phLobLocator, ptrDir, (ushort)dirSize, ptrName, (ushort)nameSize);
			// Both strings are freed before Check so that an OCI error does not leave them
			// allocated.
			OraCallUni.FreeStringOCI(ptrDir, FUnicodeEnv);
			OraCallUni.FreeStringOCI(ptrName, FUnicodeEnv);
			Check(res);
		}

		protected internal override void CheckValue()
		{
			// File contents are read lazily, only when flagged and when the file exists; Close
			// runs even if reading fails.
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

		protected internal override byte CharSize()
		{
			// Every file reports a character size of 1.
			byte Result = 1;
			return Result;
		}

		protected internal override void SaveToRollback()
		{
			FRollbackFileDir = GetFileDir();
			FRollbackFileName = GetFileName();
			CanRollback = true;
		}

		public override void Dispose()
		{
			// Repeated Dispose calls do nothing.
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// AllocLob procedure allocates the file locator. 
		/// </summary>
		public override void AllocLob()
		{
			// A locator is allocated only when none is held. FNativeHandle marks it as owned, so
			// FreeBlob frees only descriptors allocated here.
			if (hLobLocator == IntPtr.Zero)
			{
				if (!OraCallUni.OCIInited)
				{
					OraClassesUni.OCIInit();
				}
				nint pDesc = hLobLocator;
				Check(OraCallUni.OCIDescriptorAlloc(hOCIEnv, ref pDesc, 56u, 0u, IntPtr.Zero));
				hLobLocator = pDesc;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// FreeBlob procedure frees LOB. 
		/// </summary>
		public override void FreeBlob()
		{
			if (hLobLocator != IntPtr.Zero)
			{
				if (FNativeHandle)
				{
					// A locator that was not allocated here is dropped without being freed.
					Check(OraCallUni.OCIDescriptorFree(hLobLocator, 56u));
				}
				hLobLocator = IntPtr.Zero;
				FNativeHandle = false;
			}
		}

		/// <summary>
		/// The Open method opens BFILE. 
		/// </summary>
		/// <remarks>
		/// The Open method opens BFILE.
		/// Before opening file the FileDir and FileName must be set. 
		/// </remarks>
		public void Open()
		{
			CheckAlloc();
			CheckSession();
			// Open and Close do nothing when the locator is not initialized.
			if (IsInit())
			{
				Check(OraCallUni.OCILobFileOpen(FSvcCtx, OraCallUni.hOCIError, hLobLocator, 1));
			}
		}

		/// <summary>
		/// The Close method closes BFILE. 
		/// </summary>
		public void Close()
		{
			CheckAlloc();
			CheckSession();
			if (IsInit())
			{
				Check(OraCallUni.OCILobFileClose(FSvcCtx, OraCallUni.hOCIError, hLobLocator));
			}
		}

		/// <summary>
		/// EnableRollback procedure allows rolling back changes. 
		/// </summary>
		public void EnableRollback()
		{
			FNeedRollback = true;
		}

		public override void Commit()
		{
			CanRollback = false;
			FNeedRollback = false;
		}

		public override void Cancel()
		{
			if (CanRollback)
			{
				// CanRollback is still true here, so these setters do not take a new snapshot. The
				// restored directory is upper-cased again by SetFileDir.
				FileName = FRollbackFileName;
				FileDir = FRollbackFileDir;
				// Cached data is reloaded now; otherwise the data is cleared and reread by
				// CheckValue on the next access.
				if (Cached)
				{
					Refresh();
				}
				else
				{
					Clear();
					FNeedReadLob = true;
				}
			}
			// Both flags are cleared even when there was nothing to restore, so EnableRollback
			// must be called again.
			CanRollback = false;
			FNeedRollback = false;
		}

		/// <summary>
		/// The Refresh procedure updates data from external file into the current object. 
		/// </summary>
		public void Refresh()
		{
			CheckAlloc();
			CheckSession();
			// The data is cleared before the existence check, so a missing file leaves the object
			// empty.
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
		/// The IsOpen function returns true if file is open. 
		/// </summary>
		/// <returns>True, if file is open, else false.</returns>
		public bool IsOpen()
		{
			bool Result = false;
			int res = default;
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				CheckSession();
				Check(OraCallUni.OCILobFileIsOpen(FSvcCtx, OraCallUni.hOCIError, hLobLocator, ref res));
				Result = (res != 0);
			}
			return Result;
		}

		/// <summary>
		/// The Exists function checks if file stored in cursor of object and returns true if file exists. 
		/// </summary>
		/// <returns>True, if file exists, else false.</returns>
		public bool Exists()
		{
			int res;
			bool Result = false;
			int bool_result = default;
			if (hLobLocator != IntPtr.Zero && IsInit())
			{
				CheckSession();
				// An empty name reports false without calling OCI.
				if (FileName != "")
				{
					res = OraCallUni.OCILobFileExists(FSvcCtx, OraCallUni.hOCIError, hLobLocator, ref bool_result);
					// ORA-22285 happens when bfile record is created but bfile is not initialized, i.e.
					// initialized by BFILENAME instesd of DBMS_LOB.FILEOPEN procedure
					if (res == 0)
					{
						Result = (bool_result != 0);
					}
					else if (OraCallUni.GetOraError(res, FUnicodeEnv, IntPtr.Zero) != 22285)
					{
						OraCallUni.OraError(res, FUnicodeEnv, IntPtr.Zero);
					}
				}
			}
			return Result;
		}

		static TOraFile()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
		}

		/// <summary>
		/// The TOraFile constructor implements standard class TOraFile. 
		/// </summary>
		/// <param name="ASvcCtx">Oracle connection context handle.</param>
		public TOraFile(nint ASvcCtx) : base(ASvcCtx)
		{
		}

	} // TOraFile
	/// <summary>
	/// The TOraInterval class wraps Oracle interval objects in OCI functions calls. 
	/// </summary>
	[TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public class TOraInterval : Devart.Dac.TSharedObject
	{
		/// <summary>
		/// phOCIInterval is an unmanaged cell that holds the descriptor handle; hOCIInterval reads
		/// and writes through it. FIndicator is a 2-byte cell: -1 means null, 0 means not null.
		/// </summary>
		internal nint phOCIInterval;
		internal uint FDescriptorType;
		internal bool FNativeHandle;
		internal byte FFracPrecision;
		internal byte FLeadPrecision;
		internal nint FIndicator;

		/// <summary>
		/// Interval descriptor type OCI. 
		/// </summary>
		[BrowsableAttribute(false)]
		public uint DescriptorType
		{
			get
			{
				uint Result = FDescriptorType;
				return Result;
			}

			set
			{
				SetDescriptorType(value);
			}

		}

		/// <summary>
		/// Interval descriptor. 
		/// </summary>
		[BrowsableAttribute(false)]
		public nint OCIInterval
		{
			get
			{
				nint Result = GetOCIInterval();
				return Result;
			}

			set
			{
				SetOCIInterval(value);
			}

		}

		/// <summary>
		/// Pointer to the interval descriptor. 
		/// </summary>
		[BrowsableAttribute(false)]
		public nint OCIIntervalPtr
		{
			get
			{
				nint Result = GetOCIIntervalPtr();
				return Result;
			}

		}

		/// <summary>
		/// Leading field precision of the interval. 
		/// </summary>
		[BrowsableAttribute(false)]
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

		[BrowsableAttribute(false)]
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

		/// <summary>
		/// The AsString property gets Interval as string. 
		/// </summary>
		/// <returns>String representation of interval.</returns>
		[BrowsableAttribute(false)]
		public string AsString
		{
			get
			{
				string Result = GetAsString();
				return Result;
			}
			set
			{
				SetAsString(value);
			}
		}

		[BrowsableAttribute(false)]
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

		internal void Init()
		{
			long V = 0;
			// Resets the descriptor to a zero interval (22 bytes for the OCINumber, 8 for the
			// long) before the Set methods fill in its parts.
			nint ptrNum = Marshal.AllocHGlobal(/*sizeof(OCINumber)*/22);
			try
			{
				OraCallUni.Check(OraCallUni.OCINumberFromInt(OraCallUni.hOCIError, ref V, /*sizeof(long)*/8, 0, ptrNum), IntPtr.Zero);
				OraCallUni.Check(OraCallUni.OCIIntervalFromNumber(OraCallUni.hOCIEnv, OraCallUni.hOCIError, OCIInterval, ptrNum), IntPtr.Zero);
			}
			finally
			{
				Marshal.FreeHGlobal(ptrNum);
			}
		}

		internal void CheckValid()
		{
			uint valid = 0;
			// OCIIntervalCheck reports a nonzero value for an invalid interval, which raises
			// SInvalidInterval.
			if (hOCIInterval == IntPtr.Zero)
			{
				Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15706);
			}
			OraCallUni.Check(OraCallUni.OCIIntervalCheck(OraCallUni.hOCIEnv, OraCallUni.hOCIError, hOCIInterval, ref valid), IntPtr.Zero);
			if (valid != 0)
			{
				throw new Exception(OraConstsUni.SInvalidInterval);
			}
		}


		/// <summary>
		/// The GetAsString function gets interval as a string. 
		/// </summary>
		/// <returns>String representation of interval, or an empty string if it is null.</returns>
		internal string GetAsString()
		{
			string Result;
			// A null interval returns "" without touching or allocating the descriptor.
			if (IsNull)
				Result = "";
			else
			{
				nint ptrString;
				// OCI receives the 255-character buffer size in bufSize and replaces it with the
				// length it wrote.
				uint bufSize = (uint)(255 * OraCallUni.SizeOfCharOCI(OraCallUni.OCIUnicode));
				ptrString = Marshal.AllocHGlobal((int)bufSize);
				try
				{
					OraCallUni.Check(OraCallUni.OCIIntervalToText(OraCallUni.hOCIEnv, OraCallUni.hOCIError, OCIInterval, LeadPrecision, FracPrecision, ptrString, bufSize, ref bufSize), IntPtr.Zero);
					Result = OraCallUni.PtrToStringOCI(ptrString, (int)bufSize, OraCallUni.OCIUnicode);
				}
				finally
				{
					Marshal.FreeHGlobal(ptrString);
				}
			}
			return Result;
		}

		internal nint GethOCIInterval()
		{
			nint Result = Marshal.ReadIntPtr(phOCIInterval);
			return Result;
		}

		internal void SethOCIInterval(nint Value)
		{
			Marshal.WriteIntPtr(phOCIInterval, Value);
		}

		internal nint GetOCIInterval()
		{
			AllocInterval();
			nint Result = hOCIInterval;
			return Result;
		}

		internal nint GetOCIIntervalPtr()
		{
			AllocInterval();
			nint Result = phOCIInterval;
			return Result;
		}

		/// <summary>
		/// The SetAsString procedure sets interval as a string. 
		/// </summary>
		/// <remarks>
		/// An empty string sets the interval to null. 
		/// </remarks>
		/// <param name="Value">String representation of interval.</param>
		internal void SetAsString([In] string Value)
		{
			int res;
			int valueSize = default;
			// Null or an empty string only marks the value null; the descriptor is left as is.
			if (string.IsNullOrEmpty(Value))
				Marshal.WriteInt16(FIndicator, -1);
			else
			{
				nint ptrValue = OraCallUni.StringToHGlobalOCI(Value, ref valueSize, OraCallUni.OCIUnicode);
				res = OraCallUni.OCIIntervalFromText(OraCallUni.hOCIEnv, OraCallUni.hOCIError, ptrValue, valueSize, OCIInterval);
				// The string is freed before Check. The indicator becomes 0 only after parsing and
				// validation succeed, so on failure it keeps its previous state.
				OraCallUni.FreeStringOCI(ptrValue, OraCallUni.OCIUnicode);
				OraCallUni.Check(res, IntPtr.Zero);
				CheckValid();
				Marshal.WriteInt16(FIndicator, 0);
			}
		}

		/// <summary>
		/// The SetDescriptorType procedure sets the interval descriptor type OCI. 
		/// </summary>
		internal void SetDescriptorType([In] uint Value)
		{
			// Setting the same type keeps the value. A different type frees the current descriptor
			// and marks the value null; the next access allocates a descriptor of the new type.
			if (FDescriptorType != Value)
			{
				FreeInterval();
				FDescriptorType = Value;
			}
		}

		/// <summary>
		/// The SetOCIInterval procedure sets an interval descriptor. 
		/// </summary>
		/// <param name="Value">Interval descriptor.</param>
		internal void SetOCIInterval([In] nint Value)
		{
			// The given handle is adopted without ownership (FNativeHandle false), so FreeInterval
			// will not free it. Zero leaves the value null.
			FreeInterval();
			hOCIInterval = Value;
			if (Value != IntPtr.Zero)
			{
				FNativeHandle = false;
				IsNull = false;
			}
		}


		internal nint hOCIInterval
		{
			get
			{
				nint Result = GethOCIInterval();
				return Result;
			}
			set
			{
				SethOCIInterval(value);
			}
		}

		public unsafe TOraInterval(ushort DataType)
		{
			// The object starts null with no descriptor. Lead precision defaults to 2 and
			// fractional precision to 6. DataType 112 selects descriptor type 62, 113 selects 63,
			// and any other value asserts.
			phOCIInterval = Marshal.AllocHGlobal(sizeof(nint));
			Marshal.WriteIntPtr(phOCIInterval, IntPtr.Zero);
			FIndicator = Marshal.AllocHGlobal(/*FIndicator: SmallInt*/2);
			Marshal.WriteInt16(FIndicator, -1);
			hOCIInterval = IntPtr.Zero;
			FLeadPrecision = 2;
			FFracPrecision = 6;
			{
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
							Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15585);
							break;
						}

				} // switch
			}
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				// FreeInterval reads the handle through phOCIInterval and writes FIndicator, so it
				// must run before those cells are freed.
				FreeInterval();
				Marshal.FreeHGlobal(FIndicator);
				Marshal.FreeHGlobal(phOCIInterval);
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The AllocInterval procedure allocates an interval object. 
		/// </summary>
		public void AllocInterval()
		{
			// The descriptor is allocated on demand, and OCI is initialized first if needed.
			if (hOCIInterval == IntPtr.Zero)
			{
				if (!OraCallUni.OCIInited)
				{
					OraClassesUni.OCIInit();
				}
				nint res = IntPtr.Zero;
				OraCallUni.Check(OraCallUni.OCIDescriptorAlloc(OraCallUni.hOCIEnv, ref res, FDescriptorType, 0u, IntPtr.Zero), IntPtr.Zero);
				hOCIInterval = res;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// The FreeInterval procedure deallocates an interval object. 
		/// </summary>
		public void FreeInterval()
		{
			if (hOCIInterval != IntPtr.Zero)
			{
				if (FNativeHandle)
				{
					OraCallUni.Check(OraCallUni.OCIDescriptorFree(hOCIInterval, FDescriptorType), IntPtr.Zero);
				}
				hOCIInterval = IntPtr.Zero;
				FNativeHandle = false;
				// Releasing the descriptor also marks the value null.
				Marshal.WriteInt16(FIndicator, -1);
			}
		}

		public override void Disconnect()
		{
			FreeInterval();
		}


		/// <summary>
		/// The AssignTo procedure copies the value from one interval to another. 
		/// </summary>
		/// <param name="Dest">Destination.</param>
		public void AssignTo(TOraInterval Dest)
		{
			// The type is set first because a type change frees Dest's descriptor. OCI copies the
			// value only when the source is not null, so a null source is never allocated here.
			Dest.DescriptorType = DescriptorType;
			Dest.AllocInterval();
			Dest.LeadPrecision = LeadPrecision;
			Dest.FracPrecision = FracPrecision;
			Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));
			if (!IsNull)
				OraCallUni.Check(OraCallUni.OCIIntervalAssign(OraCallUni.hOCIEnv, OraCallUni.hOCIError, OCIInterval, Dest.OCIInterval), IntPtr.Zero);
		}

		/// <summary>
		/// The Compare procedure compares two intervals. 
		/// </summary>
		/// <returns>Result.</returns>
		public int Compare(TOraInterval Dest)
		{
			int Result = default;
			// Both descriptors are allocated on demand; the null indicators are not consulted.
			OraCallUni.Check(OraCallUni.OCIIntervalCompare(OraCallUni.hOCIEnv, OraCallUni.hOCIError, OCIInterval, Dest.OCIInterval, ref Result), IntPtr.Zero);
			return Result;
		}

		/// <summary>
		/// The GetIsNull function returns true if interval is null. 
		/// </summary>
		/// <returns>True, if null, otherwise false.</returns>
		public bool GetIsNull()
		{
			short ind = Marshal.ReadInt16(FIndicator);
			bool Result = (ind == -1);
			return Result;
		}

		/// <summary>
		/// The SetIsNull procedure sets a null value for the current interval. 
		/// </summary>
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

		/// <summary>
		/// The GetYearMonth procedure extracts the year month. 
		/// </summary>
		public void GetYearMonth(ref int Year, ref int Month)
		{
			// The indicator is not consulted; a null interval is read from its descriptor as is.
			OraCallUni.Check(OraCallUni.OCIIntervalGetYearMonth(OraCallUni.hOCIEnv, OraCallUni.hOCIError, ref Year, ref Month, OCIInterval), IntPtr.Zero);
		}

		/// <summary>
		/// The SetYearMonth procedure sets the year month. 
		/// </summary>
		public void SetYearMonth(int Year, int Month)
		{
			// Init zeroes the interval first. The indicator becomes 0 only after OCI accepts the
			// parts.
			Init();
			OraCallUni.Check(OraCallUni.OCIIntervalSetYearMonth(OraCallUni.hOCIEnv, OraCallUni.hOCIError, Year, Month, OCIInterval), IntPtr.Zero);
			Marshal.WriteInt16(FIndicator, 0);
		}

		/// <summary>
		/// The GetDaySecond procedure extracts the day second. 
		/// </summary>
		public void GetDaySecond(ref int Day, ref int Hour, ref int Min, ref int Sec, ref int FSec)
		{
			OraCallUni.Check(OraCallUni.OCIIntervalGetDaySecond(OraCallUni.hOCIEnv, OraCallUni.hOCIError, ref Day, ref Hour, ref Min, ref Sec, ref FSec, OCIInterval), IntPtr.Zero);
		}

		/// <summary>
		/// The SetDaySecond procedure sets the day second. 
		/// </summary>
		public void SetDaySecond(int Day, int Hour, int Min, int Sec, int FSec)
		{
			// Init zeroes the interval first. The indicator becomes 0 only after OCI accepts the
			// parts.
			Init();
			OraCallUni.Check(OraCallUni.OCIIntervalSetDaySecond(OraCallUni.hOCIEnv, OraCallUni.hOCIError, Day, Hour, Min, Sec, FSec, OCIInterval), IntPtr.Zero);
			Marshal.WriteInt16(FIndicator, 0);
		}

		static TOraInterval()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
		}

	} // TOraInterval
} // Devart.Odac
