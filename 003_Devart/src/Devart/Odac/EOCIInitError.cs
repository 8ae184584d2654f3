/*
 * EOCIInitError is an exception type with Delphi-style object members. Its class-level members
 * take an EOCIInitErrorFactory as Self and pass it to Elrevia.Vcl.ExceptionHelper or
 * Elrevia.Delphi.TObjectHelper, while its instance members pass this. The static constructor makes
 * the OraCallUni unit initialize before the type is used.
 */
namespace Devart.Odac {
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[Elrevia.Delphi.TUnitName("Devart.Odac.OraCallUni")]
	public partial class EOCIInitError : Exception {
	/// <summary>
	/// Forces the OraCallUni class constructor to run first, so that unit's state exists before
	/// this exception is created or thrown.
	/// </summary>
	static EOCIInitError() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraCallUni).TypeHandle); }

		[Elrevia.Delphi.TMethod(0x4)]
		public static Exception CreateFmt(EOCIInitErrorFactory Self, [System.Runtime.InteropServices.InAttribute] string Msg, [System.Runtime.InteropServices.InAttribute] params object[] Args) {
			return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static Exception CreateHelp(EOCIInitErrorFactory Self, [System.Runtime.InteropServices.InAttribute] string Msg, int AHelpContext) {
			return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static Exception CreateFmtHelp(EOCIInitErrorFactory Self, [System.Runtime.InteropServices.InAttribute] string Msg, [System.Runtime.InteropServices.InAttribute] object[] Args, int AHelpContext) {
			return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}

		public EOCIInitError() {}

		public EOCIInitError(string message) : base(message) {}

		public EOCIInitError(string message, Exception innerException) : base(message, innerException) {}

		/// <summary>
		/// Declared with new as a method that hides the inherited HResult property, and returns
		/// whatever ExceptionHelper computes for this instance.
		/// </summary>
		public new int HResult() {
			return Elrevia.Vcl.ExceptionHelper.HResult(this);
		}

		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static string ClassName(EOCIInitErrorFactory Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static bool ClassNameIs(EOCIInitErrorFactory Self, [System.Runtime.InteropServices.InAttribute] string Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(EOCIInitErrorFactory Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static Type ClassInfo(EOCIInitErrorFactory Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static bool InheritsFrom(EOCIInitErrorFactory Self, Elrevia.Delphi.ClassReference AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static MemberInfo MethodAddress(EOCIInitErrorFactory Self, [System.Runtime.InteropServices.InAttribute] string AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethod(0x4)]
		public static string MethodName(EOCIInitErrorFactory Self, MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// Looks up a field of this instance by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.InAttribute] string AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
