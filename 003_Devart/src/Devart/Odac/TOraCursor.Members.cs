/*
 * Manages one cursor's native handle in one of two call styles: OCI73 keeps a zeroed 64-byte CDA
 * block in unmanaged memory, and OCI80 keeps a statement handle allocated from the environment
 * handle. The statement handle lives in a pointer-sized unmanaged cell, which the constructor
 * allocates and Dispose frees. Every read and write goes through hOCIStmt, and every write
 * re-applies the prefetch setting. The CdaBlock, OCIStmt and OCIStmtPtr getters allocate handles
 * lazily through AllocCursor. FreeCursor releases them and runs on Disconnect, on Dispose and
 * before the call style changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The members of the UniDac provider's cursor (its class reference is in Devart.Odac.OraClassesUni.Factories.cs), in the shape
	// of the standalone components' OracleCursor.
	public partial class TOraCursor
	{
		/// <summary>
		/// Zero until AllocCursor runs in the OCI73 style; FreeCursor resets it to zero.
		/// </summary>
		internal CdaHandle cdaHandle;
		/// <summary>
		/// The statement handle lives in an unmanaged pointer-sized cell so its address can be
		/// handed out through OCIStmtPtr. hOCIStmt reads and writes that cell.
		/// </summary>
		internal nint stmtHandlePtr;
		internal nint hOCIError;
		internal nint hOCIEnv;
		internal bool FUnicodeEnv;
		internal TCursorState FState;
		internal TOCICallStyle FOCICallStyle;
		internal bool FScrollable;
		internal bool FStatementCache;
		/// <summary>
		/// The requested row count is kept while no handle exists, so that SethOCIStmt can apply it
		/// once a handle is stored.
		/// </summary>
		internal int FPrefetchRows;
		
		internal void DisablePrefetching()
		{
			SetPrefetchRows(0);
		}
		
		[System.ComponentModel.Browsable(false)]
		public CdaHandle CdaBlock
		{
			get
			{
				CdaHandle Result;
				Result = GetCDA();
				return Result;
			}
		}
		
		internal CdaHandle GetCDA()
		{
			CdaHandle Result;
			// Raises unless the style is OCI73, so asking for the CDA of an OCI80 cursor fails
			// instead of allocating one.
			CheckOCI73();
			if (cdaHandle == System.IntPtr.Zero)
			{
				AllocCursor(false);
			}
			Result = cdaHandle;
			return Result;
		}
		
		[System.ComponentModel.Browsable(false)]
		public nint OCIStmt
		{
			get
			{
				nint Result;
				Result = GetOCIStmt();
				return Result;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public nint OCIStmtPtr
		{
			get
			{
				nint Result;
				Result = GetOCIStmtPtr();
				return Result;
			}
		}
		
		internal nint hOCIStmt
		{
			get
			{
				nint Result;
				Result = GethOCIStmt();
				return Result;
			}
			set
			{
				SethOCIStmt(value);
			}
		}
		
		internal nint GethOCIStmt()
		{
			nint Result;
			// The cell must already be allocated by the constructor and not yet freed by Dispose.
			Result = System.Runtime.InteropServices.Marshal.ReadIntPtr(stmtHandlePtr);
			return Result;
		}
		
		internal void SethOCIStmt(nint Value)
		{
			System.Runtime.InteropServices.Marshal.WriteIntPtr(stmtHandlePtr, Value);
			// Runs on every store, including a store of zero, where SetPrefetchRows then does
			// nothing because its handle test fails. A stored FPrefetchRows of 0, or an OCIVersion
			// below 9000, sets prefetching to 0.
			if (FPrefetchRows == 0 || OraCallUni.OCIVersion < 9000)
			{
				DisablePrefetching();
			}
			else
			{
				SetPrefetchRows(FPrefetchRows);
			}
		}
		
		internal nint GetOCIStmt()
		{
			nint Result;
			CheckOCI80();
			if (hOCIStmt == System.IntPtr.Zero)
			{
				AllocCursor(false);
			}
			Result = hOCIStmt;
			return Result;
		}
		
		internal nint GetOCIStmtPtr()
		{
			nint Result;
			CheckOCI80();
			if (hOCIStmt == System.IntPtr.Zero)
			{
				AllocCursor(false);
			}
			// Returns the address of the cell, not the handle. A write through that address
			// changes hOCIStmt without the prefetch step that SethOCIStmt performs.
			Result = stmtHandlePtr;
			return Result;
		}
		
		[System.ComponentModel.Browsable(false)]
		public TCursorState State
		{
			get
			{
				TCursorState Result;
				Result = FState;
				return Result;
			}
			set
			{
				FState = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TOCICallStyle OCICallStyle
		{
			get
			{
				TOCICallStyle Result;
				Result = FOCICallStyle;
				return Result;
			}
			set
			{
				SetOCICallStyle(value);
			}
		}
		
		internal void SetOCICallStyle(TOCICallStyle Value)
		{
			// The old style's handles are freed first, because FreeCursor checks the style that
			// allocated them; switching without freeing would make a later FreeCursor raise.
			if (Value != FOCICallStyle)
			{
				FreeCursor();
				FOCICallStyle = Value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public int PrefetchRows
		{
			get
			{
				int Result;
				Result = FPrefetchRows;
				return Result;
			}
			set
			{
				// The field is stored before it is applied, so a handle allocated later still
				// picks it up.
				FPrefetchRows = value;
				SetPrefetchRows(value);
			}
		}
		
		internal void SetPrefetchRows(int Value)
		{
			int PrefetchRows = default;
			// Applies only to an OCI80 cursor with a live handle and an OCIVersion / 10 other than
			// 816; otherwise nothing is sent. For example, a Value of 0 sets the rows attribute to
			// 0, and then the memory attribute to 0 as well.
			if (FOCICallStyle == TOCICallStyle.OCI80 && hOCIStmt != System.IntPtr.Zero && OraCallUni.OCIVersion / 10 != 816)
			{
				PrefetchRows = Value;
				Check(OraCallUni.OCIAttrSet2(hOCIStmt, OraCallUni.OCI_HTYPE_STMT, ref PrefetchRows, 0, OraCallUni.OCI_ATTR_PREFETCH_ROWS, hOCIError));
				if (PrefetchRows == 0)
				{
					Check(OraCallUni.OCIAttrSet2(hOCIStmt, OraCallUni.OCI_HTYPE_STMT, ref PrefetchRows, 0, OraCallUni.OCI_ATTR_PREFETCH_MEMORY, hOCIError));
				}
			}
		}
		
		protected internal void Check(int Status)
		{
			if (Status != OraCallUni.OCI_SUCCESS)
			{
				OraCallUni.OraError(Status, FUnicodeEnv, hOCIError);
			}
		}
		
		protected internal void CheckOCI()
		{
			if ((FOCICallStyle != TOCICallStyle.OCI73) && (FOCICallStyle != TOCICallStyle.OCI80))
			{
				OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI"));
			}
		}
		
		protected internal void CheckOCI73()
		{
			if (FOCICallStyle != TOCICallStyle.OCI73)
			{
				OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI73"));
			}
		}
		
		protected internal void CheckOCI80()
		{
			if (FOCICallStyle != TOCICallStyle.OCI80)
			{
				OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI80"));
			}
		}
		
		public unsafe TOraCursor() : base()
		{
			// Each new cursor starts inactive, in the global call style.
			FState = TCursorState.csInactive;
			FOCICallStyle = OraCallUni.OCICallStyle;
			stmtHandlePtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(nint));
			// Starting at zero makes hOCIStmt read as no handle until AllocCursor stores one.
			System.Runtime.InteropServices.Marshal.WriteIntPtr(stmtHandlePtr, System.IntPtr.Zero);
		}
		
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// FreeCursor must run before the cell is freed, because it reads and clears
				// hOCIStmt through that cell.
				FreeCursor();
				System.Runtime.InteropServices.Marshal.FreeHGlobal(stmtHandlePtr);
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public void AllocCursor([System.Runtime.InteropServices.DefaultParameterValue(false)] bool StatementCache)
		{
			nint StmtHandle = default;
			// A style of 0 counts as unset and takes the global style.
			if (FOCICallStyle == 0)
			{
				FOCICallStyle = OraCallUni.OCICallStyle;
			}
			StmtHandle = System.IntPtr.Zero;
			if (FOCICallStyle == TOCICallStyle.OCI73)
			{
				// An existing CDA is kept, so repeated calls do not reallocate it.
				if (cdaHandle == System.IntPtr.Zero)
				{
					cdaHandle = (CdaHandle)System.Runtime.InteropServices.Marshal.AllocHGlobal(64);
					MemUtils.FillChar(cdaHandle, 64, 0);
				}
			}
			else
				if (FOCICallStyle == TOCICallStyle.OCI80)
			{
				if (hOCIStmt == System.IntPtr.Zero)
				{
					// Error and environment handles are taken from the global OraCallUni ones on
					// first allocation. FreeCursor clears them again.
					if (hOCIError == System.IntPtr.Zero)
					{
						hOCIError = OraCallUni.hOCIError;
					}
					if (hOCIEnv == System.IntPtr.Zero)
					{
						hOCIEnv = OraCallUni.hOCIEnv;
						FUnicodeEnv = OraCallUni.IsUnicodeEnv(hOCIEnv, hOCIError);
					}
					FStatementCache = StatementCache;
					// With StatementCache true, nothing is allocated here. The recorded flag makes
					// FreeCursor use OCIStmtRelease rather than OCIHandleFree.
					if (!FStatementCache)
					{
						Check(OraCallUni.OCIHandleAlloc(hOCIEnv, ref StmtHandle, OraCallUni.OCI_HTYPE_STMT, 0, System.IntPtr.Zero));
						hOCIStmt = StmtHandle;
					}
				}
			}
			else
			{
				// Any other style raises through CheckOCI.
				CheckOCI();
			}
		}
		
		public void FreeCursor()
		{
			if (cdaHandle != System.IntPtr.Zero)
			{
				CheckOCI73();
				System.Runtime.InteropServices.Marshal.FreeHGlobal(cdaHandle);
				cdaHandle = (CdaHandle)System.IntPtr.Zero;
			}
			if (hOCIStmt != System.IntPtr.Zero)
			{
				CheckOCI80();
				if (FStatementCache)
				{
					Check(OraCallUni.OCIStmtRelease(hOCIStmt, hOCIError, System.IntPtr.Zero, 0, OraCallUni.OCI_DEFAULT));
				}
				else
					if (hOCIEnv != System.IntPtr.Zero || OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80)
				{
					Check(OraCallUni.OCIHandleFree(hOCIStmt, OraCallUni.OCI_HTYPE_STMT));
				}
				hOCIStmt = System.IntPtr.Zero;
				hOCIError = System.IntPtr.Zero;
				hOCIEnv = System.IntPtr.Zero;
			}
		}
		
		public override void Disconnect()
		{
			FreeCursor();
		}
		
		public override bool CanFetch()
		{
			bool Result = default;
			// Relies on the enum order: true from csExecuted up to, but not including, csFetched.
			Result = State >= TCursorState.csExecuted && State < TCursorState.csFetched;
			return Result;
		}
	}
}
