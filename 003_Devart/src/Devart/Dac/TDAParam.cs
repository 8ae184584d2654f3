/*
 * Extends TParam so a parameter's value lives either in the inherited variant or in a
 * reference-counted shared object: a TBlob for data types from ftBlob to ftMemo, or a TCRCursor
 * for cursor parameters. Changing DataType frees the old shared object and creates a new blob when
 * the new type falls in the blob range. The typed accessors, Value, IsNull, Clear and SetText
 * first ask IsBlobDataType, then use either the blob in FParamObject or the base value. Assign
 * dispatches on the source's kind, and the ExtDataType property persists data types above
 * ftFMTBcd, which stored_DataType excludes from normal streaming.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.Dac
{
	public partial class TDAParam : TParam
	{
		/// <summary>
		/// Quoted in every AssertionFailure message next to the caller's number.
		/// </summary>
		private const string SourceFileName = "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas";
		
		/// <summary>
		/// A field type value with no named TFieldType member here; AssignFieldValue sets it for
		/// fixed-length wide string fields, and SetAsAnsiString treats it like ftWideString.
		/// </summary>
		private const TFieldType ftFixedWideChar = (TFieldType) 52;
		
		/// <summary>
		/// Variant type code compared against Variants.VarType in SetAsVariant; on a match the
		/// value is cast to byte[] and stored as the blob's bytes instead of as text.
		/// </summary>
		private const int VarByteArray = 8209;
		
		/// <summary>
		/// The setter goes through SetParamObject, so the current object is freed and the new one
		/// gets AddRef; the getter returns the field as is.
		/// </summary>
		protected internal TSharedObject ParamObject
		{
			get
			{
				object result = this.FParamObject;
				return (TSharedObject) result;
			}
			set
			{
				this.SetParamObject(value);
				return;
			}
		}
		
		protected internal ushort SubDataType
		{
			get
			{
				ushort result = this.FSubDataType;
				return result;
			}
			set
			{
				this.FSubDataType = value;
				return;
			}
		}
		
		protected internal bool National
		{
			get
			{
				bool result = this.GetNational();
				return result;
			}
			set
			{
				this.SetNational(value);
			}
		}
		
		protected internal TCRCursor AsCursor
		{
			get
			{
				TCRCursor result = this.GetAsCursor();
				return result;
			}
			set
			{
				this.SetAsCursor(value);
			}
		}
		
		/// <summary>
		/// Kept apart from base.Size: GetSize and SetSize touch only this field, which is why
		/// Assign copies both.
		/// </summary>
		internal int FSize;
		
		/// <summary>
		/// Reset to 0 by SetDataType whenever the data type actually changes.
		/// </summary>
		internal ushort FSubDataType;
		
		/// <summary>
		/// Holds the TBlob or TCRCursor; FreeObject calls Free on it, and objects taken in through
		/// SetParamObject are AddRef'd first.
		/// </summary>
		protected internal TSharedObject FParamObject;
		
		protected internal bool FNational;
		
		/// <summary>
		/// Always throws; the message is the text, then SourceFileName and the given number in
		/// parentheses.
		/// </summary>
		private static void AssertionFailure(string Message, int LineNumber)
		{
			throw new Exception(string.Format("{0} ({1}, line {2})", Message, SourceFileName, LineNumber));
		}
		
		/// <summary>
		/// Types up to ftFMTBcd are streamed by the inherited DataType property; any other type is
		/// written through ExtDataType instead.
		/// </summary>
		internal bool IsDataTypeStored()
		{
			bool result = this.DataType <= TFieldType.ftFMTBcd;
			return result;
		}
		
		/// <summary>
		/// The value is persisted only when the parameter is bound and does not hold a variant
		/// array.
		/// </summary>
		internal bool IsValueStored()
		{
			bool result;
			if (!this.Bound || Variants.VarIsArray(this.Value))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		protected internal virtual TSharedObject GetNativeParamObject()
		{
			TSharedObject result = this.FParamObject;
			return result;
		}
		
		/// <summary>
		/// FreeObject runs first, so the previous object is released before the new one is taken;
		/// passing null just frees. A non-null object gets AddRef and the base value is set to a
		/// marker string so the inherited value is not left empty.
		/// </summary>
		protected internal virtual void SetParamObject(TSharedObject Value)
		{
			this.FreeObject();
			this.FParamObject = Value;
			if (this.FParamObject != null)
			{
				this.FParamObject.AddRef();
				base.Value = "Object";
			}
			return;
		}
		
		/// <summary>
		/// Inclusive range test, ftBlob through ftMemo; it decides when SetDataType frees and
		/// recreates FParamObject.
		/// </summary>
		protected internal virtual bool IsObjectDataType(TFieldType DataType)
		{
			bool result;
			if (DataType < TFieldType.ftBlob || DataType > TFieldType.ftMemo)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		protected internal bool IsObjectDataType()
		{
			bool result = this.IsObjectDataType(this.DataType);
			return result;
		}
		
		/// <summary>
		/// Same inclusive ftBlob to ftMemo test; every accessor uses it to choose between the blob
		/// and the base value.
		/// </summary>
		protected internal virtual bool IsBlobDataType(TFieldType DataType)
		{
			bool result;
			if (DataType < TFieldType.ftBlob || DataType > TFieldType.ftMemo)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		protected internal virtual bool IsBlobDataType()
		{
			bool result = this.IsBlobDataType(this.DataType);
			return result;
		}
		
		protected internal virtual TFieldType GetDataType()
		{
			TFieldType result = base.DataType;
			return result;
		}
		
		/// <summary>
		/// Order matters: IsObjectDataType reads the current type, so the old object is freed
		/// before the type changes and created after. Example: ftString to ftBlob frees nothing,
		/// then CreateObject makes an empty TBlob; ftBlob to ftMemo frees the blob and creates a
		/// fresh one, losing its contents. Assigning the same type does nothing and keeps the
		/// contents.
		/// </summary>
		protected internal virtual void SetDataType(TFieldType Value)
		{
			if (Value != base.DataType)
			{
				if (this.IsObjectDataType())
				{
					this.FreeObject();
				}
				base.DataType = Value;
				this.SubDataType = (ushort) 0;
				if (this.IsObjectDataType())
				{
					this.CreateObject();
				}
			}
			return;
		}
		
		protected internal virtual int GetSize()
		{
			int result = this.FSize;
			return result;
		}
		
		protected internal virtual void SetSize(int Value)
		{
			this.FSize = Value;
			return;
		}
		
		protected internal virtual string GetAsString()
		{
			string result = this.AsWideString;
			return result;
		}
		
		/// <summary>
		/// The global ParamStringAsAnsiString flag chooses the path; on the ANSI path the text is
		/// encoded with Encoding.Default before SetAsAnsiString routes it by type.
		/// </summary>
		protected internal virtual void SetAsString([In] string Value)
		{
			if (Devart.Dac.Units.DBAccess.ParamStringAsAnsiString)
			{
				AnsiString ValueAnsi = new AnsiString();
				ValueAnsi.Data = System.Text.Encoding.Default.GetBytes(Value);
				this.AsAnsiString = ValueAnsi;
			}
			else
			{
				this.AsWideString = Value;
			}
			return;
		}
		
		/// <summary>
		/// Null gives an AnsiString with null Data; blob types read from the blob after asserting
		/// it is a TBlob; other types encode base.AsString with Encoding.Default.
		/// </summary>
		protected internal virtual AnsiString GetAsAnsiString()
		{
			AnsiString result = new AnsiString();
			
			if (this.IsNull)
			{
				result.Data = null;
			}
			else if (this.IsBlobDataType())
			{
				if (!(this.FParamObject is TBlob))
				{
					AssertionFailure("Assertion failure", 4847);
				}
				TBlob Blob = (object) this.FParamObject as TBlob;
				result = Blob.AsAnsiString;
			}
			else
			{
				result.Data = System.Text.Encoding.Default.GetBytes(base.AsString);
			}
			return result;
		}
		
		/// <summary>
		/// The blob branch relies on FParamObject holding a TBlob. Wide string types decode the
		/// bytes and go through AsWideString; anything else is written to base.AsString.
		/// </summary>
		protected internal virtual void SetAsAnsiString([In] AnsiString Value)
		{
			if (this.IsBlobDataType())
			{
				TBlob Blob = (object) this.FParamObject as TBlob;
				Blob.AsAnsiString = Value;
			}
			else if (this.DataType == TFieldType.ftWideString || this.DataType == ftFixedWideChar)
			{
				string ValueWide = System.Text.Encoding.Default.GetString(Value.Data);
				this.AsWideString = ValueWide;
			}
			else
			{
				string ValueString = System.Text.Encoding.Default.GetString(Value.Data);
				base.AsString = ValueString;
			}
			return;
		}
		
		/// <summary>
		/// A null parameter yields an empty string, not null.
		/// </summary>
		protected internal virtual string GetAsWideString()
		{
			string result = "";
			
			if (this.IsNull)
			{
				result = "";
			}
			else if (this.IsBlobDataType())
			{
				if (!(this.FParamObject is TBlob))
				{
					AssertionFailure("Assertion failure", 4876);
				}
				TBlob Blob = (object) this.FParamObject as TBlob;
				result = Blob.AsWideString;
			}
			else
			{
				result = Variants.VarToWideStr(base.Value);
			}
			return result;
		}
		
		protected internal virtual void SetAsWideString([In] string Value)
		{
			if (this.IsBlobDataType())
			{
				TBlob Blob = (object) this.FParamObject as TBlob;
				Blob.AsWideString = Value;
			}
			else
			{
				base.Value = Value;
			}
			return;
		}
		
		protected internal virtual int GetAsInteger()
		{
			int result = base.AsInteger;
			return result;
		}
		
		protected internal virtual void SetAsInteger(int Value)
		{
			base.AsInteger = Value;
			return;
		}
		
		protected internal virtual void SetAsSmallInt(int Value)
		{
			base.AsSmallInt = Value;
			return;
		}
		
		protected internal virtual void SetAsWord(int Value)
		{
			base.AsWord = Value;
			return;
		}
		
		protected internal virtual double GetAsFloat()
		{
			double result = (double) base.AsFloat;
			return (double) result;
		}
		
		protected internal virtual void SetAsFloat(double Value)
		{
			base.AsFloat = (double) Value;
			return;
		}
		
		/// <summary>
		/// Null gives 0. Otherwise Convert.ToInt64 runs on Value, which for blob types is the blob
		/// text, so that text is parsed as a number.
		/// </summary>
		protected internal virtual long GetAsLargeInt()
		{
			long result = (long) 0L;
			
			if (this.IsNull)
			{
				result = (long) 0L;
			}
			else
			{
				result = Convert.ToInt64(this.Value);
			}
			return result;
		}
		
		/// <summary>
		/// The type is set first, so an existing blob is freed. Example: AsLargeInt = 5 on an
		/// ftBlob parameter frees the blob, then stores 5 in the base value.
		/// </summary>
		protected internal virtual void SetAsLargeInt([In] long Value)
		{
			this.DataType = TFieldType.ftLargeint;
			this.Value = Value;
			return;
		}
		
		/// <summary>
		/// Setting DataType first makes CreateObject provide a TBlob when the type changes; when
		/// the type was already ftBlob, the existing blob is reused and overwritten.
		/// </summary>
		protected internal virtual void SetAsBlob([In] string Value)
		{
			this.DataType = TFieldType.ftBlob;
			TBlob Blob = (object) this.FParamObject as TBlob;
			Blob.AsString = Value;
			return;
		}
		
		/// <summary>
		/// Same pattern as SetAsBlob, with an assertion that SetDataType left an object to write
		/// into.
		/// </summary>
		protected internal virtual void SetAsMemo([In] string Value)
		{
			this.DataType = TFieldType.ftMemo;
			if (this.FParamObject == null)
			{
				AssertionFailure("Assertion failure", 4994);
			}
			TBlob Blob = (object) this.FParamObject as TBlob;
			Blob.AsString = Value;
			return;
		}
		
		/// <summary>
		/// Reading the reference from an untyped parameter turns it into ftBlob, which creates the
		/// blob; any other non-blob type returns null.
		/// </summary>
		protected internal virtual TBlob GetAsBlobRef()
		{
			if (this.DataType == TFieldType.ftUnknown)
			{
				this.DataType = TFieldType.ftBlob;
			}
			TBlob result;
			if (this.IsBlobDataType())
			{
				result = (TBlob) (object) this.FParamObject;
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Writes base.DataType directly, skipping SetDataType, so CreateObject does not allocate a
		/// blob that would be replaced at once. The given blob is then shared through ParamObject,
		/// which AddRefs it.
		/// </summary>
		protected internal virtual void SetAsBlobRef([In] TBlob Value)
		{
			this.FreeObject();
			base.DataType = TFieldType.ftBlob;
			this.ParamObject = Value;
			return;
		}
		
		protected internal virtual TBlob GetAsMemoRef()
		{
			if (this.DataType == TFieldType.ftUnknown)
			{
				this.DataType = TFieldType.ftMemo;
			}
			TBlob result;
			if (this.IsBlobDataType())
			{
				result = (TBlob) (object) this.FParamObject;
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		protected internal virtual void SetAsMemoRef([In] TBlob Value)
		{
			this.FreeObject();
			base.DataType = TFieldType.ftMemo;
			this.ParamObject = Value;
			return;
		}
		
		/// <summary>
		/// Blob types return the blob's text, so Value on a blob parameter is a string.
		/// </summary>
		[return: Variant]
		protected internal virtual object GetAsVariant()
		{
			object result = null;
			
			if (this.IsBlobDataType())
			{
				TBlob Blob = (object) this.FParamObject as TBlob;
				result = Blob.AsString;
			}
			else
			{
				result = base.Value;
			}
			return result;
		}
		
		/// <summary>
		/// Bound becomes true on every assignment, whichever branch stores the value.
		/// </summary>
		protected internal virtual void SetAsVariant([In] [Variant] object Value)
		{
			if (this.IsBlobDataType())
			{
				if (Variants.VarType(Value) == VarByteArray)
				{
					TBlob Blob = (object) this.FParamObject as TBlob;
					Blob.AsBytes = (byte[]) Value;
				}
				else
				{
					TBlob Blob = (object) this.FParamObject as TBlob;
					Blob.AsString = Variants.VarToStr(Value);
				}
			}
			else
			{
				base.Value = Value;
			}
			this.Bound = true;
			return;
		}
		
		protected internal virtual TSQLTimeStamp GetAsSQLTimeStamp()
		{
			TSQLTimeStamp result = base.AsSQLTimeStamp;
			return result;
		}
		
		protected internal virtual void SetAsSQLTimeStamp([In] TSQLTimeStamp Value)
		{
			base.AsSQLTimeStamp = Value;
			return;
		}
		
		/// <summary>
		/// An untyped parameter becomes ftCursor on first read; the result is FParamObject cast to
		/// TCRCursor, null until a cursor is assigned.
		/// </summary>
		protected internal TCRCursor GetAsCursor()
		{
			if (this.DataType == TFieldType.ftUnknown)
			{
				this.DataType = TFieldType.ftCursor;
			}
			TCRCursor result;
			if (this.DataType == TFieldType.ftCursor)
			{
				result = (TCRCursor) (object) this.FParamObject;
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		protected internal void SetAsCursor(TCRCursor Value)
		{
			this.FreeObject();
			base.DataType = TFieldType.ftCursor;
			this.ParamObject = Value;
			return;
		}
		
		protected internal virtual void SetText([In] string Value)
		{
			if (this.IsBlobDataType())
			{
				TBlob Blob = (object) this.FParamObject as TBlob;
				Blob.AsString = Value;
			}
			else
			{
				base.SetText(Value);
			}
			return;
		}
		
		/// <summary>
		/// A blob counts as null when its size is 0, so an empty string stored in a blob reads back
		/// as null.
		/// </summary>
		protected internal virtual bool GetIsNull()
		{
			bool result = false;
			
			if (this.IsBlobDataType())
			{
				TBlob Blob = (object) this.FParamObject as TBlob;
				result = Blob.Size == 0u;
			}
			else
			{
				result = base.IsNull;
			}
			return result;
		}
		
		/// <summary>
		/// Only the base value changes: true stores a variant Null, false stores an empty string; a
		/// blob's contents are untouched.
		/// </summary>
		protected internal void SetIsNull(bool Value)
		{
			if (Value)
			{
				base.Value = Variants.@Null();
			}
			else
			{
				base.Value = "";
			}
			return;
		}
		
		protected internal bool GetNational()
		{
			bool result = this.FNational;
			return result;
		}
		
		protected internal virtual void SetNational(bool Value)
		{
			this.FNational = Value;
			return;
		}
		
		/// <summary>
		/// Registers ExtDataType with its reader and writer; IsExtDataTypeStored decides whether it
		/// is written.
		/// </summary>
		protected internal override void DefineProperties(TFiler Filer)
		{
			base.DefineProperties(Filer);
			Filer.DefineProperty("ExtDataType", new TReaderProc(this.ReadExtDataType), new TWriterProc(this.WriteExtDataType), IsExtDataTypeStored(this));
			return;
		}
		
		/// <summary>
		/// The stored integer is narrowed to a byte before the cast; the setter then creates or
		/// frees the shared object as usual.
		/// </summary>
		protected internal void ReadExtDataType(TReader Reader)
		{
			this.DataType = (TFieldType) (byte) Reader.ReadInteger();
			return;
		}
		
		protected internal void WriteExtDataType(TWriter Writer)
		{
			Writer.WriteInteger((byte) this.DataType);
			return;
		}
		
		/// <summary>
		/// Precondition: no object may be held yet. Only the ftBlob to ftMemo range gets an object
		/// here.
		/// </summary>
		protected internal virtual void CreateObject()
		{
			if (this.FParamObject != null)
			{
				AssertionFailure("Assertion failure", 4691);
			}
			TFieldType FieldType = this.DataType;
			if (FieldType >= TFieldType.ftBlob && FieldType <= TFieldType.ftMemo)
			{
				this.FParamObject = new TBlob(false);
			}
		}
		
		/// <summary>
		/// Nulling the field after Free makes repeated calls harmless; setters call this before
		/// taking a new object.
		/// </summary>
		protected internal virtual void FreeObject()
		{
			if (this.FParamObject != null)
			{
				this.FParamObject.Free();
				this.FParamObject = null;
			}
		}
		
		/// <summary>
		/// DataType is copied first so a blob exists before the value arrives. A null source
		/// clears; a blob type from a non-TDAParam source goes through this.Value so its value
		/// fills the blob; otherwise the base value is copied. ParamType is taken only when this
		/// parameter's is still ptUnknown.
		/// </summary>
		protected internal void AssignParam(TParam Param)
		{
			if (Param != null)
			{
				this.DataType = Param.DataType;
				if (Param.IsNull)
				{
					this.Clear();
				}
				else if (this.IsBlobDataType() && !(Param is TDAParam))
				{
					this.Value = Param.Value;
				}
				else
				{
					base.Value = Param.Value;
				}
				this.Name = Param.Name;
				if (this.ParamType == TParamType.ptUnknown)
				{
					this.ParamType = Param.ParamType;
				}
			}
		}
		
		/// <summary>
		/// A TField receives this.Value, which for blob types is the blob text.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			if (Dest is TField)
			{
				((TField) (object) Dest).Value = this.Value;
			}
			else
			{
				base.AssignTo(Dest);
			}
		}
		
		/// <summary>
		/// Bound starts from the global BoundParams setting.
		/// </summary>
		public TDAParam(TCollection Collection) : base(Collection)
		{
			this.Bound = Devart.Dac.Units.DBAccess.BoundParams;
		}
		
		/// <summary>
		/// The Disposed_ flag makes a second Destroy a no-op; the shared object is freed before the
		/// base is destroyed.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				this.FreeObject();
				base.Destroy();
				this.Disposed_ = true;
			}
			return;
		}
		
		/// <summary>
		/// For blob types the blob's contents are cleared but the object stays; other types use the
		/// base Clear.
		/// </summary>
		public virtual void Clear()
		{
			if (this.IsBlobDataType())
			{
				TBlob Blob = (object) this.FParamObject as TBlob;
				Blob.Clear();
			}
			else
			{
				base.Clear();
			}
			return;
		}
		
		/// <summary>
		/// For a TDAParam source, AssignParam may create a blob, then ParamObject frees it and
		/// AddRefs the source's object, so both parameters share one blob or cursor.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TDAParam)
			{
				this.AssignParam((TParam) (object) Source);
				base.Size = ((object) Source as TParam).Size;
				this.FSize = ((TDAParam) (object) Source).FSize;
				this.ParamObject = ((TDAParam) (object) Source).ParamObject;
				this.National = ((TDAParam) (object) Source).National;
			}
			else if (Source is TParam)
			{
				this.AssignParam((TParam) (object) Source);
			}
			else if (Source is TField)
			{
				this.AssignField((TField) (object) Source);
			}
			else if (Source is TStrings)
			{
				this.AsMemo = ((TStrings) (object) Source).Text;
			}
			else
			{
				MarshalByRefObject AInterfaced = Source;
				object Intf;
				// Asks whether the source implements IStreamPersist; if so its data is streamed
				// into this parameter's blob.
				bool Supported = SysUtils.Supports(AInterfaced, typeof(IStreamPersist).TypeHandle, out Intf);
				IStreamPersist StreamPersist = Intf as IStreamPersist;
				if (Supported)
				{
					LoadFromStreamPersist(this, StreamPersist);
				}
				else
				{
					base.Assign(Source);
				}
			}
			return;
		}
		
		public void AssignField(TField Field)
		{
			if (Field != null)
			{
				this.AssignFieldValue(Field, Field.Value);
				this.Name = Field.FieldName;
			}
			return;
		}
		
		/// <summary>
		/// Type mapping: fixed-length string fields become ftFixedChar, fixed-length wide ones
		/// ftFixedWideChar, and memo fields with Size over 255 become ftString; other fields keep
		/// their type. A null value, or a null TBytesField, clears the parameter instead of
		/// storing.
		/// </summary>
		public virtual void AssignFieldValue(TField Field, [In] [Variant] object Value)
		{
			if (Field != null)
			{
				if (Field.DataType == TFieldType.ftString && ((TStringField) Field).FixedChar)
				{
					this.DataType = TFieldType.ftFixedChar;
				}
				else if (Field.DataType == TFieldType.ftWideString && ((TStringField) Field).FixedChar)
				{
					this.DataType = ftFixedWideChar;
				}
				else if (Field.DataType == TFieldType.ftMemo && Field.Size > 255)
				{
					this.DataType = TFieldType.ftString;
				}
				else
				{
					this.DataType = Field.DataType;
				}
				if (Variants.VarIsNull(Value) || Field is TBytesField && Field.IsNull)
				{
					this.Clear();
				}
				else
				{
					this.Value = Value;
				}
			}
			return;
		}
		
		/// <summary>
		/// The stream is freed in finally even when loading throws.
		/// </summary>
		public void LoadFromFile([In] string FileName, TBlobType BlobType)
		{
			TStream Stream = new TFileStream(FileName, (ushort) 0);
			
			try
			{
				this.LoadFromStream(Stream, BlobType);
			}
			finally
			{
				Stream.Free();
			}
			return;
		}
		
		/// <summary>
		/// Accepts ftBlob to ftMemo or ftOraBlob to ftOraClob and throws otherwise. The position is
		/// reset to 0 so the whole stream loads. With CreateObject as defined here, only the first
		/// range gets a blob, so the Ora types reach the assertion unless an object is already
		/// held.
		/// </summary>
		public virtual void LoadFromStream(TStream Stream, TBlobType BlobType)
		{
			if ((TFieldType) BlobType < TFieldType.ftBlob || (TFieldType) BlobType > TFieldType.ftMemo && ((TFieldType) BlobType < TFieldType.ftOraBlob || (TFieldType) BlobType > TFieldType.ftOraClob))
			{
				throw new Exception(Devart.Dac.Units.DAConsts.SDataTypeNotSupported);
			}
			this.DataType = (TFieldType) BlobType;
			Stream.Position = (long) 0L;
			if (this.FParamObject == null)
			{
				AssertionFailure(Devart.Dac.Units.DAConsts.SDataTypeNotSupported, 4659);
			}
			TBlob Blob = (object) this.FParamObject as TBlob;
			Blob.LoadFromStream(Stream);
			return;
		}
		
		/// <summary>
		/// The first Size bytes of Buffer are decoded with Encoding.Default and stored through
		/// AsBlob.
		/// </summary>
		public void SetBlobData(byte[] Buffer, int Size)
		{
			this.AsBlob = System.Text.Encoding.Default.GetString(Buffer, 0, Size);
			return;
		}
		
		/// <summary>
		/// Reads the null-terminated ANSI string at Buffer; setting ftBlob first makes AsAnsiString
		/// write into the blob.
		/// </summary>
		public void SetBlobData(IntPtr Buffer)
		{
			this.DataType = TFieldType.ftBlob;
			AnsiString Result = new AnsiString();
			Result.Data = System.Text.Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(Buffer));
			this.AsAnsiString = Result;
			return;
		}
		
		[System.ComponentModel.Browsable(false)]
		public string AsString
		{
			get
			{
				string result = this.GetAsString();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsString(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public AnsiString AsAnsiString
		{
			get
			{
				AnsiString result = this.GetAsAnsiString();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsAnsiString(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public string AsWideString
		{
			get
			{
				string result = this.GetAsWideString();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsWideString(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public int AsInteger
		{
			get
			{
				int result = this.GetAsInteger();
				return result;
			}
			set
			{
				this.SetAsInteger(value);
				return;
			}
		}
		
		/// <summary>
		/// Reads through GetAsInteger, as AsWord does; only the setters differ.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int AsSmallInt
		{
			get
			{
				int result = this.GetAsInteger();
				return result;
			}
			set
			{
				this.SetAsSmallInt(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public int AsWord
		{
			get
			{
				int result = this.GetAsInteger();
				return result;
			}
			set
			{
				this.SetAsWord(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public double AsFloat
		{
			get
			{
				double result = (double) this.GetAsFloat();
				return (double) result;
			}
			set
			{
				this.SetAsFloat((double) value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public long AsLargeInt
		{
			get
			{
				long result = this.GetAsLargeInt();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsLargeInt(value);
				return;
			}
		}
		
		/// <summary>
		/// AsBlob, AsMemo and Text all read through GetAsString, and thus through AsWideString.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string AsBlob
		{
			get
			{
				string result = this.GetAsString();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsBlob(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public string AsMemo
		{
			get
			{
				string result = this.GetAsString();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsMemo(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TBlob AsBlobRef
		{
			get
			{
				TBlob result = this.GetAsBlobRef();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsBlobRef(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TBlob AsMemoRef
		{
			get
			{
				TBlob result = this.GetAsMemoRef();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsMemoRef(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TSQLTimeStamp AsSQLTimeStamp
		{
			get
			{
				TSQLTimeStamp result = this.GetAsSQLTimeStamp();
				return result;
			}
			[param: In]
			set
			{
				this.SetAsSQLTimeStamp(value);
				return;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool IsNull
		{
			get
			{
				bool result = this.GetIsNull();
				return result;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public string Text
		{
			get
			{
				string result = this.GetAsString();
				return result;
			}
			[param: In]
			set
			{
				this.SetText(value);
				return;
			}
		}
		
		/// <summary>
		/// Hides the base property so every type change goes through SetDataType and keeps
		/// FParamObject in step.
		/// </summary>
		public new TFieldType DataType
		{
			get
			{
				TFieldType result = this.GetDataType();
				return result;
			}
			set
			{
				this.SetDataType(value);
				return;
			}
		}
		
		public bool stored_DataType()
		{
			bool result = this.IsDataTypeStored();
			return result;
		}
		
		[System.ComponentModel.DefaultValue((object) (short) 0)]
		[System.ComponentModel.Browsable(true)]
		public TParamType ParamType
		{
			get
			{
				TParamType result = base.ParamType;
				return result;
			}
			set
			{
				base.ParamType = value;
				return;
			}
		}
		
		[System.ComponentModel.DefaultValue((object) 0)]
		[System.ComponentModel.Browsable(true)]
		public int Size
		{
			get
			{
				int result = this.GetSize();
				return result;
			}
			set
			{
				this.SetSize(value);
				return;
			}
		}
		
		/// <summary>
		/// Hides the base Value so reads and writes use the blob-aware GetAsVariant and
		/// SetAsVariant.
		/// </summary>
		public new object Value
		{
			[return: Variant]
			get
			{
				object result = this.GetAsVariant();
				return result;
			}
			[param: In]
			[param: Variant]
			set
			{
				this.SetAsVariant(value);
				return;
			}
		}
		
		public bool stored_Value()
		{
			bool result = this.IsValueStored();
			return result;
		}
		
		/// <summary>
		/// Runs the DBAccess class constructor first, so BoundParams and ParamStringAsAnsiString
		/// are initialized before any parameter reads them.
		/// </summary>
		static TDAParam()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
		/// <summary>
		/// Unlike the collection constructor, this one leaves Bound at the base class default.
		/// </summary>
		public TDAParam(TParams AParams, TParamType AParamType) : base(AParams, AParamType)
		{
		}
		
		/// <summary>
		/// Same type check as LoadFromStream; the source saves into a memory stream, which
		/// LoadFromStream then rewinds and loads into the blob.
		/// </summary>
		private static void LoadFromStreamPersist([In] TDAParam Self, [In] IStreamPersist StreamPersist)
		{
			TFieldType FieldType = Self.DataType;
			if (FieldType < TFieldType.ftBlob || FieldType > TFieldType.ftMemo && (FieldType < TFieldType.ftOraBlob || FieldType > TFieldType.ftOraClob))
			{
				throw new Exception(Devart.Dac.Units.DAConsts.SDataTypeNotSupported);
			}
			TMemoryStream Stream = new TMemoryStream();
			
			try
			{
				StreamPersist.SaveToStream(Stream);
				Self.LoadFromStream(Stream, (TBlobType) Self.DataType);
			}
			finally
			{
				Stream.Free();
			}
		}
		
		/// <summary>
		/// The inverse of IsDataTypeStored, so each data type is written by exactly one of DataType
		/// and ExtDataType.
		/// </summary>
		private static bool IsExtDataTypeStored([In] TDAParam Self)
		{
			bool result = !Self.IsDataTypeStored();
			return result;
		}
	}
}
