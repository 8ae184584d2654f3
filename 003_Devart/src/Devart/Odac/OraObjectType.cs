/*
 * Describes a named Oracle object or collection type through OCI and lays out how its instances
 * are stored in memory. The constructor puts the type into the shared OraObjects.ObjectTypes list
 * and calls Describe when a service context is given; Describe runs OCIDescribeAny and passes the
 * parameter handle to DescribeParam, which pins the type descriptor and calls AddAttribute for
 * each attribute, or for a collection's single element. AddAttribute maps each OCI type code to a
 * data type and a size and alignment, and fetches and describes nested types through
 * OraObjects.GetOraType. Running offsets give each attribute its place in the value struct and in
 * the 2-byte-per-entry indicator struct.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	/// <summary>
	/// An Oracle object or collection type (standalone components; as the UniDac provider's TOraType): Describe reads it from the server
	/// (OCIDescribeAny) and builds its attribute list, with each attribute's place in the
	/// indicator struct, and pins its type descriptor (TDO). The described types of a service
	/// context are kept in OraObjects.ObjectTypes (a type adds itself when created and leaves
	/// when freed).
	/// </summary>
	public partial class OraObjectType
	{
		private const uint OCI_HTYPE_DESCRIBE = 7;
		private const uint OCI_DTYPE_PARAM = 53;
		private const byte OCI_OTYPE_NAME = 1;
		private const byte OCI_PTYPE_TYPE = 6;
		private const uint OCI_ATTR_DATA_SIZE = 1;
		private const uint OCI_ATTR_NAME = 4;
		private const uint OCI_ATTR_PRECISION = 5;
		private const uint OCI_ATTR_SCALE = 6;
		private const uint OCI_ATTR_TYPE_NAME = 8;
		private const uint OCI_ATTR_SCHEMA_NAME = 9;
		private const uint OCI_ATTR_CHARSET_FORM = 32;
		private const uint OCI_ATTR_REF_TDO = 110;
		private const uint OCI_ATTR_PARAM = 124;
		private const uint OCI_ATTR_TYPECODE = 216;
		private const uint OCI_ATTR_COLLECTION_TYPECODE = 217;
		private const uint OCI_ATTR_COLLECTION_ELEMENT = 227;
		private const uint OCI_ATTR_NUM_TYPE_ATTRS = 228;
		private const uint OCI_ATTR_LIST_TYPE_ATTRS = 229;
		private const uint OCI_ATTR_NUM_ELEMS = 234;
		private const uint OCI_ATTR_IS_FINAL_TYPE = 279;
		private const int OCI_PIN_ANY = 3;
		private const ushort OCI_DURATION_SESSION = 10;
		private const int OCI_LOCK_NONE = 1;

		private const int OCI_TYPECODE_REF = 110;
		private const int OCI_TYPECODE_OBJECT = 108;
		private const int OCI_TYPECODE_NAMEDCOLLECTION = 122;
		private const int OCI_TYPECODE_VARRAY = 247;

		/// <summary>
		/// The service context Describe last used; AddAttribute fetches nested types through it.
		/// </summary>
		protected internal IntPtr FSvcCtx;
		protected internal bool FValid;
		protected internal bool FFinal;
		protected internal int FTypeCode;
		/// <summary>The pinned type descriptor object.</summary>
		protected internal IntPtr hType;
		protected internal int FDataSize;
		protected internal int FIndicatorSize;
		/// <summary>
		/// Largest alignment of any attribute so far; it rounds DataSize up and is the alignment an
		/// enclosing type uses when it embeds this one.
		/// </summary>
		private int FAlignment = 1;

		/// <summary>
		/// With a zero SvcCtx the type joins the list but stays not Valid until Describe is called.
		/// </summary>
		public OraObjectType(IntPtr SvcCtx, string Name) : base()
		{
			FSvcCtx = SvcCtx;
			FName = Name;
			if (OraObjects.ObjectTypes == null)
				OraObjects.ObjectTypes = new OraThreadList();
			OraObjects.ObjectTypes.Add(this);
			if (SvcCtx != IntPtr.Zero)
				Describe(SvcCtx);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				if (OraObjects.ObjectTypes != null)
					OraObjects.ObjectTypes.Remove(this);
				base.Dispose();
			}
		}

		[Browsable(false)]
		public bool Valid
		{
			get { return FValid; }
		}

		/// <summary>The type descriptor object (TDO) the object calls take.</summary>
		[Browsable(false)]
		public IntPtr TDO
		{
			get { return hType; }
		}

		/// <summary>Size of an instance's value struct (the object image).</summary>
		[Browsable(false)]
		public int DataSize
		{
			get { return FDataSize; }
		}

		/// <summary>Size of an instance's indicator struct (2 bytes per entry).</summary>
		[Browsable(false)]
		public int IndicatorSize
		{
			get { return FIndicatorSize; }
		}

		private static void Check(int Status)
		{
			OraCall.Check(Status, OraCall.hOCIError);
		}

		/// <summary>
		/// Reads a pointer-valued attribute into a zeroed pointer-sized buffer; no size buffer is
		/// passed.
		/// </summary>
		private static IntPtr GetPtrAttr(IntPtr Handle, uint HandleType, uint Attr)
		{
			IntPtr Buf = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.WriteIntPtr(Buf, IntPtr.Zero);
				Check(OraCall.OCIAttrGet1(Handle, HandleType, Buf, IntPtr.Zero, Attr, OraCall.hOCIError));
				return Marshal.ReadIntPtr(Buf);
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
			}
		}

		/// <summary>
		/// The handle type is always OCI_DTYPE_PARAM. Size 1 is sign-extended through sbyte, size 2
		/// reads a short, any other size 4 bytes, from a zeroed 8-byte buffer.
		/// </summary>
		private static int GetIntAttr(IntPtr Handle, uint Attr, int Size)
		{
			IntPtr Buf = Marshal.AllocHGlobal(8);
			try
			{
				Marshal.WriteInt64(Buf, 0);
				Check(OraCall.OCIAttrGet1(Handle, OCI_DTYPE_PARAM, Buf, IntPtr.Zero, Attr, OraCall.hOCIError));
				switch (Size)
				{
					case 1: return (sbyte)Marshal.ReadByte(Buf);
					case 2: return Marshal.ReadInt16(Buf);
					default: return Marshal.ReadInt32(Buf);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
			}
		}

		/// <summary>
		/// OCI returns a pointer and a byte length, which PtrToStringOCI turns into a string using
		/// the client's Unicode mode.
		/// </summary>
		private static string GetTextAttr(IntPtr Handle, uint Attr)
		{
			IntPtr Buf = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr Len = Marshal.AllocHGlobal(4);
			try
			{
				Marshal.WriteIntPtr(Buf, IntPtr.Zero);
				Marshal.WriteInt32(Len, 0);
				Check(OraCall.OCIAttrGet1(Handle, OCI_DTYPE_PARAM, Buf, Len, Attr, OraCall.hOCIError));
				return OraCall.PtrToStringOCI(Marshal.ReadIntPtr(Buf), Marshal.ReadInt32(Len), OraCall.OCIUnicode);
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
				Marshal.FreeHGlobal(Len);
			}
		}

		/// <summary>
		/// Rounds Offset up to a multiple of Alignment, which must be positive: Align(5, 4) = 8 / 4
		/// * 4 = 8, Align(8, 4) stays 8, and an alignment of 1 leaves the offset unchanged.
		/// </summary>
		private static int Align(int Offset, int Alignment)
		{
			return (Offset + Alignment - 1) / Alignment * Alignment;
		}

		/// <summary>
		/// Reads the type from the server: its type code, whether it is final, its TDO and its
		/// attributes (for a collection, the one element attribute).
		/// </summary>
		public void Describe(IntPtr SvcCtx)
		{
			FSvcCtx = SvcCtx;
			// Clearing first keeps a second Describe from adding the attributes twice.
			ClearAttributes();
			IntPtr hDescribe = IntPtr.Zero;
			Check(OraCall.OCIHandleAlloc(OraCall.hOCIEnv, ref hDescribe, OCI_HTYPE_DESCRIBE, 0, IntPtr.Zero));
			int NameLen = 0;
			IntPtr NamePtr = OraCall.StringToHGlobalOCI(FName, ref NameLen, OraCall.OCIUnicode);
			try
			{
				// The name is looked up as a type; the describe handle and the converted name are
				// released in the finally whether or not the lookup fails.
				Check(OraCall.OCIDescribeAny(SvcCtx, OraCall.hOCIError, NamePtr, (uint)NameLen, OCI_OTYPE_NAME, 0, OCI_PTYPE_TYPE, hDescribe));
				IntPtr hParam = GetPtrAttr(hDescribe, OCI_HTYPE_DESCRIBE, OCI_ATTR_PARAM);
				DescribeParam(hParam);
			}
			finally
			{
				OraCall.FreeStringOCI(NamePtr, OraCall.OCIUnicode);
				OraCall.OCIHandleFree(hDescribe, OCI_HTYPE_DESCRIBE);
			}
			// Set only after the whole describe succeeded; a failure throws and leaves the type
			// not Valid.
			FValid = true;
		}

		private void DescribeParam(IntPtr hParam)
		{
			IntPtr RefTDO = GetPtrAttr(hParam, OCI_DTYPE_PARAM, OCI_ATTR_REF_TDO);
			IntPtr TDOPtr = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.WriteIntPtr(TDOPtr, IntPtr.Zero);
				// The descriptor is pinned for the session and its address kept in hType.
				Check(OraCall.OCIObjectPin(OraCall.hOCIEnv, OraCall.hOCIError, RefTDO, IntPtr.Zero, OCI_PIN_ANY, OCI_DURATION_SESSION, OCI_LOCK_NONE, TDOPtr));
				hType = Marshal.ReadIntPtr(TDOPtr);
			}
			finally
			{
				Marshal.FreeHGlobal(TDOPtr);
			}
			FTypeCode = GetIntAttr(hParam, OCI_ATTR_TYPECODE, 2);
			if (FTypeCode == OCI_TYPECODE_NAMEDCOLLECTION)
			{
				// A collection is always final; a VARRAY becomes dtArray and a nested table
				// dtTable.
				FFinal = true;
				FDataType = GetIntAttr(hParam, OCI_ATTR_COLLECTION_TYPECODE, 2) == OCI_TYPECODE_VARRAY ? Devart.Dac.Units.MemData.dtArray : Devart.Dac.Units.MemData.dtTable;
				IntPtr hElement = GetPtrAttr(hParam, OCI_DTYPE_PARAM, OCI_ATTR_COLLECTION_ELEMENT);
				if (FDataType == Devart.Dac.Units.MemData.dtArray)
					FSize = GetIntAttr(hElement, OCI_ATTR_NUM_ELEMS, 4);
				int Offset = 0, IndOffset = 0;
				// The element is one attribute, number 1, at offset 0; the instance itself is held
				// as a pointer with one 2-byte indicator.
				AddAttribute(hElement, "ELEMENT", 1, ref Offset, ref IndOffset);
				FDataSize = IntPtr.Size;
				FIndicatorSize = 2;
			}
			else
			{
				FDataType = Devart.Dac.Units.MemData.dtObject;
				FFinal = GetIntAttr(hParam, OCI_ATTR_IS_FINAL_TYPE, 1) != 0;
				int Count = GetIntAttr(hParam, OCI_ATTR_NUM_TYPE_ATTRS, 2);
				IntPtr hList = GetPtrAttr(hParam, OCI_DTYPE_PARAM, OCI_ATTR_LIST_TYPE_ATTRS);
				int Offset = 0;
				// The first entry of the indicator struct is the object's own null flag.
				int IndOffset = 2;
				// Attribute positions are 1-based and become AttributeNo.
				for (int I = 1; I <= Count; I++)
				{
					IntPtr hAttr = IntPtr.Zero;
					Check(OraCall.OCIParamGet(hList, OCI_DTYPE_PARAM, OraCall.hOCIError, ref hAttr, (uint)I));
					AddAttribute(hAttr, GetTextAttr(hAttr, OCI_ATTR_NAME), I, ref Offset, ref IndOffset);
				}
				// For a NUMBER then a BINARY_DOUBLE: offsets 0 and Align(22, 8) = 24, Offset ends
				// at 32, FAlignment is 8, DataSize 32, IndicatorSize 2 + 2 + 2 = 6.
				FDataSize = Align(Offset, FAlignment);
				FIndicatorSize = IndOffset;
			}
		}

		/// <summary>
		/// Adds the attribute that hAttr describes, placed at Offset in the value struct and at
		/// IndOffset in the indicator struct (both move past it).
		/// </summary>
		private void AddAttribute(IntPtr hAttr, string Name, int No, ref int Offset, ref int IndOffset)
		{
			TAttribute Attr = new TAttribute();
			Attr.Name = Name;
			Attr.AttributeNo = (ushort)No;
			Attr.Owner = this;
			int TypeCode = GetIntAttr(hAttr, OCI_ATTR_TYPECODE, 2);
			// Defaults used by every case that does not set them: one pointer-sized slot aligned
			// to pointer size and a 2-byte indicator, as for strings, RAW, LOBs, timestamps,
			// intervals, REFs and collections.
			int Size = IntPtr.Size, Alignment = IntPtr.Size, IndSize = 2;
			OraObjectType Nested = null;
			switch (TypeCode)
			{
				case 2: // NUMBER
				case 3: // INTEGER
				case 4: // FLOAT
				case 7: // DECIMAL
				case 21: // REAL
				case 22: // DOUBLE
				case 246: // SMALLINT
					{
						// The mask undoes the sign extension of the one-byte read; a negative
						// scale is stored as 0.
						int Precision = GetIntAttr(hAttr, OCI_ATTR_PRECISION, 1) & 0xFF;
						int Scale = GetIntAttr(hAttr, OCI_ATTR_SCALE, 1);
						Attr.Length = (ushort)Precision;
						Attr.Scale = (ushort)(Scale < 0 ? 0 : Scale);
						// Scale 0 with precision 1 to 9 maps to dtInteger and 10 to 18 to
						// dtLargeint; NUMBER(12,0) gives dtLargeint, while precision 0 or any
						// nonzero scale gives dtFloat.
						if (Scale == 0 && Precision > 0 && Precision <= 9)
							Attr.DataType = Devart.Dac.Units.MemData.dtInteger;
						else if (Scale == 0 && Precision > 9 && Precision <= 18)
							Attr.DataType = Devart.Dac.Units.MemData.dtLargeint;
						else
							Attr.DataType = Devart.Dac.Units.MemData.dtFloat;
						// Numbers keep their 22-byte OCI form, byte aligned.
						Size = 22;
						Alignment = 1;
						break;
					}
				case 1: // VARCHAR
				case 9: // VARCHAR2
				case 96: // CHAR
					{
						Attr.Length = (ushort)GetIntAttr(hAttr, OCI_ATTR_DATA_SIZE, 2);
						// Charset form 2 marks a national string, stored as dtWideString.
						bool National = GetIntAttr(hAttr, OCI_ATTR_CHARSET_FORM, 1) == 2;
						Attr.DataType = National ? Devart.Dac.Units.MemData.dtWideString : Devart.Dac.Units.MemData.dtString;
						break;
					}
				case 12: // DATE
					Attr.DataType = Devart.Dac.Units.MemData.dtDateTime;
					Size = 8;
					Alignment = 2;
					break;
				case 95: // RAW
					Attr.Length = (ushort)GetIntAttr(hAttr, OCI_ATTR_DATA_SIZE, 2);
					Attr.DataType = Devart.Dac.Units.MemData.dtVarBytes;
					break;
				case 100: // BINARY_FLOAT
					Attr.DataType = OraClasses.dtBFloat;
					Size = 4;
					Alignment = 4;
					break;
				case 101: // BINARY_DOUBLE
					Attr.DataType = OraClasses.dtBDouble;
					Size = 8;
					Alignment = 8;
					break;
				case 112: // CLOB
					Attr.DataType = GetIntAttr(hAttr, OCI_ATTR_CHARSET_FORM, 1) == 2 ? OraClasses.dtNClob : OraClasses.dtOraClob;
					break;
				case 113: // BLOB
					Attr.DataType = OraClasses.dtOraBlob;
					break;
				case 114: // BFILE
					Attr.DataType = OraClasses.dtBFILE;
					break;
				case 187: // TIMESTAMP
					Attr.DataType = OraClasses.dtTimeStamp;
					break;
				case 188: // TIMESTAMP WITH TIME ZONE
					Attr.DataType = OraClasses.dtTimeStampTZ;
					break;
				case 232: // TIMESTAMP WITH LOCAL TIME ZONE
					Attr.DataType = OraClasses.dtTimeStampLTZ;
					break;
				case 189: // INTERVAL YEAR TO MONTH
					Attr.DataType = OraClasses.dtIntervalYM;
					break;
				case 190: // INTERVAL DAY TO SECOND
					Attr.DataType = OraClasses.dtIntervalDS;
					break;
				case OCI_TYPECODE_OBJECT:
				case OCI_TYPECODE_REF:
				case OCI_TYPECODE_NAMEDCOLLECTION:
					{
						// The nested type name is built as "schema"."name", each part in double
						// quotes.
						string TypeName = "\"" + GetTextAttr(hAttr, OCI_ATTR_SCHEMA_NAME) + "\".\"" + GetTextAttr(hAttr, OCI_ATTR_TYPE_NAME) + "\"";
						Nested = OraObjects.GetOraType(FSvcCtx, TypeName) as OraObjectType;
						// A nested type not yet described is described on the same service
						// context, so its DataType, size and alignment are known below.
						if (!Nested.Valid)
							Nested.Describe(FSvcCtx);
						// A REF stays a pointer of dtReference; other nested types take the nested
						// type's data type.
						if (TypeCode == OCI_TYPECODE_REF)
							Attr.DataType = Devart.Dac.Units.MemData.dtReference;
						else
							Attr.DataType = Nested.DataType;
						// An embedded object is stored inline, with its indicator struct inline too.
						if (TypeCode == OCI_TYPECODE_OBJECT)
						{
							Size = Nested.DataSize;
							Alignment = Nested.FAlignment;
							IndSize = Nested.IndicatorSize;
						}
						Attr.ObjectType = Nested;
						break;
					}
				default:
					Attr.DataType = Devart.Dac.Units.MemData.dtUnknown;
					break;
			}
			// The attribute goes at the next offset aligned for it; both running offsets then move
			// past it.
			Offset = Align(Offset, Alignment);
			Attr.Offset = Offset;
			Attr.Size = Size;
			Attr.IndicatorOffset = IndOffset;
			Offset += Size;
			IndOffset += IndSize;
			if (Alignment > FAlignment)
				FAlignment = Alignment;
			FAttributes.Add(Attr);
		}
	}
}

