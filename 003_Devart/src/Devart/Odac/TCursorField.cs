/*
 * Provides a cursor field whose AsCursor narrows the base cursor to OracleCursor, plus a factory
 * that builds the field for an owner component.
 */
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public class TCursorField : Devart.Dac.TDACursorField
	{
		internal Devart.Odac.OracleCursor GetAsCursor()
		{
			// The as cast gives null when the base cursor is not an OracleCursor, so callers must
			// check for null.
			Devart.Odac.OracleCursor _Local_result = ((base.AsCursor as Devart.Odac.OracleCursor));
			return _Local_result;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public Devart.Odac.OracleCursor AsCursor
		{
			get
			{
				Devart.Odac.OracleCursor _Local_result = GetAsCursor();
				return _Local_result;
			}
		}
		
		static TCursorField()
		{
			// Runs the static initialization of the Ora unit type before first use.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		
		public TCursorField(System.ComponentModel.Component Owner) : base(Owner)
		{
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CursorFieldFactory : Devart.Dac.TDACursorField.DACursorFieldClassInfo
		{
			/// <summary>
			/// Shared factory, created once by the static constructor below.
			/// </summary>
			public static new CursorFieldFactory Prototype;
			public CursorFieldFactory()
			{
				FInstanceTypeHandle = typeof(TCursorField).TypeHandle;
				FClassParent = Devart.Dac.TDACursorField.DACursorFieldClassInfo.Prototype;
			}
			
			static CursorFieldFactory()
			{
				Prototype = new TCursorField.CursorFieldFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCursorField).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component Owner)
			{
				object _Local_result = new TCursorField(Owner);
				return _Local_result;
			}
			
		}
	}
}
