/*
 * Represents PostgreSQL server errors for the data-access layer. EPgError stores a severity, the
 * SQLSTATE text and optional detail, hint, call-stack, file, procedure and position values, and
 * answers the base class's fatal and key-violation questions from them. TPgErrors is a list that
 * returns its items as EPgError and frees each of them when disposed.
 */
namespace Devart.PgDac
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using ComponentModel = System.ComponentModel;

	[TUnitName("Devart.PgDac.PgErrorUni")]
	public partial class TPgErrors : TList, IDisposable
	{

		protected internal bool Disposed_;
		/// <summary>
		/// Casts with as, so an item that is not an EPgError comes back as null instead of
		/// throwing. An Index out of range is left to the base list.
		/// </summary>
		internal EPgError GetError(int Index)
		{
			object __temp_function_result = default(EPgError);
			__temp_function_result = ((base[Index]) as EPgError);
			return (EPgError)__temp_function_result;
		}
		
		[ComponentModel.Browsable(false)][System.Runtime.CompilerServices.IndexerName("Errors")]
		public EPgError this[int Index]
		{
			get
			{
				EPgError __temp_property_result2 = default(EPgError);
				__temp_property_result2 = GetError(Index);
				return __temp_property_result2;
			}
		}

		/// <summary>
		/// Frees each item, then sets Disposed_ so that a second call does nothing. The entries
		/// stay in the list, so Count does not change after disposal.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				for (int i = 0, __end1 = (Count - 1); i <= __end1; i++)
					this[i].Free();
				Disposed_ = true;
			}
		}
		}

	[TUnitName("Devart.PgDac.PgErrorUni")]
	public partial class EPgError : Devart.Dac.EDAError
	{
		internal TPgSeverity FSeverity;
		internal string FErrorCode;
		internal string FDetailMsg;
		internal string FHint;
		internal string FCallStack;
		internal string FFileName;
		internal string FProcedureName;
		internal int FPosition;
		internal int FLineNumber;

		public EPgError(TPgSeverity Severity, string Msg) : base(0, Msg)/* overload */
		{
			FSeverity = Severity;
		}

		/// <summary>
		/// The base class gets the SQLSTATE parsed as an integer, or 0 if it won't parse. "23505"
		/// becomes 23505, while "42P01" becomes 0, so ErrorCode is the value to test.
		/// </summary>
		public EPgError(TPgSeverity Severity, string ErrorCode, string Msg, string DetailMsg, string Hint, string CallStack, string FileName, string ProcedureName, int Position, int LineNumber) : base(SysUtils.StrToIntDef(ErrorCode, 0), Msg)/* overload */
		{
			FSeverity = Severity;
			FErrorCode = ErrorCode;
			FDetailMsg = DetailMsg;
			FHint = Hint;
			FCallStack = CallStack;
			FFileName = FileName;
			FProcedureName = ProcedureName;
			FPosition = Position;
			FLineNumber = LineNumber;
		}

		/// <summary>
		/// Leaves FErrorCode null, so IsKeyViolation is false for errors built this way. Severity
		/// and every string and position property keep their defaults.
		/// </summary>
		public EPgError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
		{
		}
		
		public override bool IsFatalError()
		{
			object __temp_function_result = default(bool);
			// True only for severity ordinals 1 and 2. Ordinal 0 and anything from 3 up count as
			// non-fatal.
			__temp_function_result = ((byte)FSeverity >= 1) && ((byte)FSeverity < 3);
			return (bool)__temp_function_result;
		}

		public override bool IsKeyViolation()
		{
			object __temp_function_result = default(bool);
			// 23505 is PostgreSQL's unique-violation SQLSTATE. The ordinal comparison is exact and
			// case-sensitive, and a null FErrorCode compares unequal.
			__temp_function_result = string.Compare(FErrorCode, "23505", StringComparison.Ordinal) == 0;
			return (bool)__temp_function_result;
		}

		[ComponentModel.Browsable(false)]
		public TPgSeverity Severity
		{
			get
			{
				TPgSeverity __temp_property_result3 = default(TPgSeverity);
				__temp_property_result3 = FSeverity;
				return __temp_property_result3;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public string ErrorCode
		{
			get
			{
				string __temp_property_result4 = default(string);
				__temp_property_result4 = FErrorCode;
				return __temp_property_result4;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public string DetailMsg
		{
			get
			{
				string __temp_property_result5 = default(string);
				__temp_property_result5 = FDetailMsg;
				return __temp_property_result5;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public string Hint
		{
			get
			{
				string __temp_property_result6 = default(string);
				__temp_property_result6 = FHint;
				return __temp_property_result6;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public string CallStack
		{
			get
			{
				string __temp_property_result7 = default(string);
				__temp_property_result7 = FCallStack;
				return __temp_property_result7;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public string FileName
		{
			get
			{
				string __temp_property_result8 = default(string);
				__temp_property_result8 = FFileName;
				return __temp_property_result8;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public string ProcedureName
		{
			get
			{
				string __temp_property_result9 = default(string);
				__temp_property_result9 = FProcedureName;
				return __temp_property_result9;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public int Position
		{
			get
			{
				int __temp_property_result10 = default(int);
				__temp_property_result10 = FPosition;
				return __temp_property_result10;
			}
		}
		
		[ComponentModel.Browsable(false)]
		public int LineNumber
		{
			get
			{
				int __temp_property_result11 = default(int);
				__temp_property_result11 = FLineNumber;
				return __temp_property_result11;
			}
		}
	}
}
