/*
 * Provides a timestamp field whose value lives in an OciDateTime object, reached through a GC
 * handle in the record buffer. GetAsTimeStamp reads that handle into a temporary unmanaged slot,
 * and each getter reads or formats the object it returns. Each setter copies the handle into its
 * own slot with GetData, changes the object in place, and hands the slot back through SetData.
 * DataType is streamed as an extra property, so a field whose type was changed from ftTimeStamp is
 * set to that type again when read back.
 */
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public partial class TOraTimeStampField : Elrevia.Vcl.TField
	{
		protected internal override Elrevia.Delphi.TDateTime GetAsDateTime()
		{
			// Without an OciDateTime object the result is 0.0 rather than an error.
			Elrevia.Delphi.TDateTime _Local_result = 0.0;
			if (AsTimeStamp != null)
				_Local_result = AsTimeStamp.AsDateTime;
			return _Local_result;
		}
		
		protected internal override void SetAsDateTime(Elrevia.Delphi.TDateTime Value)
		{
			Devart.Odac.OciDateTime TimeStamp;
			// The slot holds one pointer. GetData fills it with the handle, and SetData writes it
			// back after the object has changed. When there is no object nothing is written, and
			// the finally block frees the slot on every path.
			System.IntPtr Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			try
			{
				GetData(Buffer, true);
				TimeStamp = AsTimeStamp;
				if (TimeStamp != null)
				{
					TimeStamp.AsDateTime = Value;
					SetData(Buffer, true);
				}
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
			}
		}
		
		protected internal override string GetAsString()
		{
			string _Local_result = default(string);
			if (AsTimeStamp != null)
			{
				// Format is copied to the object before reading, so the text follows this field's
				// Format. With no object the result is null.
				AsTimeStamp.Format = Format;
				_Local_result = AsTimeStamp.AsString;
			}
			return _Local_result;
		}
		
		protected internal override void SetAsString([System.Runtime.InteropServices.In]string Value)
		{
			// An empty string clears the field instead of being parsed.
			if (Elrevia.Delphi.Units.System.CompareStrings(Value, "") == 0)
				Clear();
			else
			{
				Devart.Odac.OciDateTime TimeStamp;
				System.IntPtr Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
				try
				{
					GetData(Buffer, true);
					TimeStamp = AsTimeStamp;
					if (TimeStamp != null)
					{
						// Format is set before AsString so that Value is parsed with this field's
						// Format.
						TimeStamp.Format = Format;
						TimeStamp.AsString = Value;
						SetData(Buffer, true);
					}
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
				}
			}
		}
		
		[return: Elrevia.Vcl.Variant]
		protected internal override object GetAsVariant()
		{
			object _Local_result;
			if (IsNull)
				_Local_result = Elrevia.Vcl.Units.Variants.Null();
			else
				_Local_result = Elrevia.Vcl.Units.SqlTimSt.VarSQLTimeStampCreate(AsSQLTimeStamp);
			return _Local_result;
		}
		
		protected internal override void SetVarValue([System.Runtime.InteropServices.In][Elrevia.Vcl.Variant]object Value)
		{
			// SQL timestamp variants go through AsSQLTimeStamp, var type 7 goes through
			// VarToDateTime and AsDateTime, and any string variant goes through AsString. Every
			// other type raises EConvertError.
			if (Elrevia.Vcl.Units.Variants.VarType(Value) == Elrevia.Vcl.Units.SqlTimSt.VarSQLTimeStamp())
				AsSQLTimeStamp = Elrevia.Vcl.Units.SqlTimSt.VarToSQLTimeStamp(Value);
			else
			{
				int _Local_i = Elrevia.Vcl.Units.Variants.VarType(Value);
				if (_Local_i == 7)
					AsDateTime = Elrevia.Vcl.Units.Variants.VarToDateTime(Value);
				else if (Elrevia.Vcl.Units.Variants.VarIsStr(Value))
					AsString = Elrevia.Vcl.Units.Variants.VarToStr(Value);
				else
					throw new Elrevia.Delphi.EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
			}
		}
		
		protected internal override Elrevia.Vcl.TSQLTimeStamp GetAsSqlTimeStamp()
		{
			Elrevia.Vcl.TSQLTimeStamp _Local_result = default(Elrevia.Vcl.TSQLTimeStamp);
			// A null field returns NullSQLTimeStamp; otherwise OraTimeStampToSQLTimeStamp converts
			// the OciDateTime.
			if (IsNull)
				_Local_result = Elrevia.Vcl.Units.SqlTimSt.NullSQLTimeStamp();
			else
				Devart.Odac.Units.OraClasses.OraTimeStampToSQLTimeStamp(AsTimeStamp, ref _Local_result);
			return _Local_result;
		}
		
		protected internal override void SetAsSQLTimeStamp([System.Runtime.InteropServices.In]Elrevia.Vcl.TSQLTimeStamp Value)
		{
			Devart.Odac.OciDateTime TimeStamp;
			System.IntPtr Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			try
			{
				GetData(Buffer, true);
				TimeStamp = AsTimeStamp;
				if (TimeStamp != null)
				{
					Devart.Odac.Units.OraClasses.SQLTimeStampToOraTimeStamp(TimeStamp, Value);
					SetData(Buffer, true);
				}
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
			}
		}
		
		protected internal Devart.Odac.OciDateTime GetAsTimeStamp()
		{
			Devart.Odac.OciDateTime _Local_result;
			System.IntPtr Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			// Zeroing the slot first means that if GetData leaves it untouched, the field reads as
			// having no object and the result is null.
			System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, System.IntPtr.Zero);
			try
			{
				GetData(Buffer, true);
				// The handle is resolved with an as cast, so a handle to another type also gives
				// null.
				if (System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer) != System.IntPtr.Zero)
					_Local_result = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer)) as Devart.Odac.OciDateTime;
				else
					_Local_result = null;
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
			}
			return _Local_result;
		}
		
		protected internal override void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			base.DefineProperties(Filer);
			// DataType is streamed as an extra property because SetFieldType lets it differ from
			// the ftTimeStamp that the constructor sets.
			Filer.DefineProperty("DataType", new Elrevia.Vcl.TReaderProc(ReadDataType), new Elrevia.Vcl.TWriterProc(WriteDataType), true);
		}
		
		protected internal void ReadDataType(Elrevia.Vcl.TReader Reader)
		{
			// The stored integer is cut to a byte before the cast, matching the byte-sized value
			// that WriteDataType writes.
			SetDataType((Elrevia.Vcl.TFieldType) ((byte) (Reader.ReadInteger())));
		}
		
		protected internal void WriteDataType(Elrevia.Vcl.TWriter Writer)
		{
			Writer.WriteInteger((byte) (DataType));
		}
		
		protected internal override bool GetIsNull()
		{
			bool _Local_result;
			// A field with no OciDateTime object counts as null; otherwise the object's own null
			// state decides.
			if (AsTimeStamp != null)
				_Local_result = AsTimeStamp.GetIsNull();
			else
				_Local_result = true;
			return _Local_result;
		}
		
		public TOraTimeStampField(System.ComponentModel.Component Owner) : base(Owner)
		{
			// Every new field starts as ftTimeStamp; SetFieldType and ReadDataType can change it
			// later.
			SetDataType(Elrevia.Vcl.TFieldType.ftTimeStamp);
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public Devart.Odac.OciDateTime AsTimeStamp
		{
			get
			{
				Devart.Odac.OciDateTime _Local_result = GetAsTimeStamp();
				return _Local_result;
			}
		}
		
		/// <summary>
		/// Changes DataType directly, with no check on Value.
		/// </summary>
		public override void SetFieldType(Elrevia.Vcl.TFieldType Value)
		{
			SetDataType(Value);
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string Format
		{
			get
			{
				string _Local_result = FFormat;
				return _Local_result;
			}
			set
			{
				// The string getter and setter read Format each time they run, so a change applies
				// from the next conversion.
				FFormat = value;
			}
		}
		
		static TOraTimeStampField()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class OraTimeStampFieldFactory : Elrevia.Vcl.TField.FieldClass
		{
			/// <summary>
			/// Shared factory, assigned once by the static constructor below.
			/// </summary>
			public static OraTimeStampFieldFactory Prototype;
			public OraTimeStampFieldFactory()
			{
				FInstanceTypeHandle = typeof(TOraTimeStampField).TypeHandle;
				FClassParent = Elrevia.Vcl.TField.FieldClass.Prototype;
			}
			
			static OraTimeStampFieldFactory()
			{
				Prototype = new TOraTimeStampField.OraTimeStampFieldFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraTimeStampField).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component Owner)
			{
				object _Local_result = new TOraTimeStampField(Owner);
				return _Local_result;
			}
			
		}
	}
}
