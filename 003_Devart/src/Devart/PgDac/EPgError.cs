/*
 * Holds the shared factory for EPgError, the error object it builds from either a short or a
 * detailed set of fields. Only the overload taking an int code and a message overrides the parent
 * EDAErrorFactory. The two overloads taking a severity are new virtual methods, so they are
 * reachable only through this factory's own type.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgErrorUni")]
public partial class EPgError : Devart.Dac.EDAError {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class PgErrorFactory : Devart.Dac.EDAError.EDAErrorFactory {
		public static new PgErrorFactory Instance;
		public PgErrorFactory() {
			FInstanceTypeHandle = typeof(EPgError).TypeHandle;
			FClassParent = Devart.Dac.EDAError.EDAErrorFactory.Instance;
		}

		static PgErrorFactory() {
			Instance = new EPgError.PgErrorFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EPgError).TypeHandle);
		}

		/// <summary>
		/// Builds an error from only a severity and a message, leaving every other field to the
		/// EPgError constructor.
		/// </summary>
		public virtual System.Object CreateInstance(TPgSeverity Severity, string Msg)
		{
			System.Object ret = new EPgError(Severity, Msg);
			return ret;}

		/// <summary>
		/// Passes all ten fields through in order, including the two int values Position and
		/// LineNumber. Swapping arguments of the same type here would compile without any error.
		/// </summary>
		public virtual System.Object CreateInstance(TPgSeverity Severity, string ErrorCode, string Msg, 
  string DetailMsg, string Hint, string CallStack, string FileName, string ProcedureName, 
  int Position, int LineNumber)
		{
			System.Object ret = new EPgError(Severity, ErrorCode, Msg, DetailMsg, Hint, CallStack, FileName, ProcedureName, Position, LineNumber);
			return ret;}

		/// <summary>
		/// This is the base-class entry point, so a caller holding the parent factory still gets an
		/// EPgError.
		/// </summary>
		public override System.Object CreateInstance(int ErrorCode, string Msg)
		{
			System.Object ret = new EPgError(ErrorCode, Msg);
			return ret;}
	}
}

}
