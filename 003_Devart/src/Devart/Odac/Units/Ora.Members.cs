using System;
using Elrevia.Delphi;

namespace Devart.Odac.Units
{
	public sealed partial class Ora
	{
		/// <summary>
		/// The first session created; datasets without a session use it while UseDefSession is
		/// set. The session clears it again when it is destroyed.
		/// </summary>
		public static TOraSession DefSession;

		/// <summary>
		/// Returns the connect dialog class sessions use by default; set by the unit that
		/// provides the dialog, null when there is none.
		/// </summary>
		public static Func<ClassReference> DefConnectDialogClassProc;

		/// <summary>
		/// The field class of each TFieldType ordinal (0 to 37); filled by the static
		/// constructor, read by GetODACFieldClass.
		/// </summary>
		public static Elrevia.Vcl.TField.FieldClass[] ODACFieldClasses;
	}
}
