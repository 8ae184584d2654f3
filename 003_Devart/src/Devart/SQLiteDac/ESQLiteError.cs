using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Devart;
using Devart.Dac;
using Devart.SQLiteDac;
namespace Devart.SQLiteDac
{
	/// <summary>
	/// It holds information about errors associated with the SQLite DBMS (error code and error message),
	/// and errors that occur inside the provider.
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteErrorUni")]
	public partial class ESQLiteError : Devart.Dac.EDAError, IDisposable
	{ 
		protected internal bool Disposed_;
		/// <summary>
		/// The ESQLiteError class constructor
		/// </summary>
		public ESQLiteError(int ErrorCode, string ErrorMsg) : base(ErrorCode, ErrorMsg)
		{
			this.FErrorCode = ErrorCode;
		}
		/// <summary>
		/// The Dispose method cleans up all resources allocated on behalf of this object.
		/// </summary>
		public virtual void Dispose()
		{
			// Only sets the flag; nothing else is released.
			if (! this.Disposed_)
				this.Disposed_ = true;
		}
		/// <summary>
		/// The IsFatalError method determines if an exception raised is fatal for the DBMS
		/// </summary>
		public override bool IsFatalError()
		{
			// Always false: no SQLite error is treated as fatal.
			bool result = false;
			return result;
		}
		/// <summary>
		/// The IsKeyViolation method determines if an exception raised is caused by the duplicate key value 
		/// or foreign key violation in the DBMS
		/// </summary>
		public override bool IsKeyViolation()
		{
			// 19 is SQLite's SQLITE_CONSTRAINT code, so any constraint failure counts as a key
			// violation, including NOT NULL and CHECK failures.
			bool result = this.FErrorCode == 19;
			return result;
		}
		static ESQLiteError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteErrorUni).TypeHandle);
		}
	}
}
