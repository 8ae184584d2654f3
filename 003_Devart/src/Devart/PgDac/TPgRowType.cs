/*
 * Describes a PostgreSQL composite type from catalog metadata. The two Describe overloads build
 * newline-separated restrictions, either by schema and name or by OID, always limited to type kind
 * c. InternalDescribe reads the first matching DataTypes row to set the type OID, the table OID
 * and a normalized "schema.name". DescribeAttributes then reads that table's Columns and turns
 * each column into an attribute through AddAttribute. AddAttribute places the attributes end to
 * end, using FSize as the running offset.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;


namespace Devart.PgDac {

[TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
public partial class TPgRowType : TObjectType {
	
	internal int FTypeOID;
	/// <summary>
	/// Table whose columns DescribeAttributes reads as this type's attributes, so it must be set
	/// before that call.
	/// </summary>
	internal int FTableOID;
	/// <summary>
	/// Summed attribute sizes plus the attribute count, set at the end of DescribeAttributes.
	/// </summary>
	internal int FBufferSize;
	
	/// <summary>
	/// Returns false when nothing matches and then leaves every field and attribute as it was; on a
	/// match it uses only the first row.
	/// </summary>
	internal bool InternalDescribe(TPgSQLConnection Connection, [In] string/*String*/ Restrictions) {
		bool InternalDescribe = false;
		IntPtr Buffer = default(IntPtr);
		TData MetaData = null;
		int No = 0;
		object V = null;
		TStringList Strings = null;
		TPgSQLMetaData MetaDataObject = null;
		InternalDescribe = true;
		MetaDataObject = new TPgSQLMetaData();
		try {
			Strings = new TStringList();
			try {
				// Each line of the restriction text becomes one name=value entry in the list.
				Strings.Text = Restrictions;
				MetaData = MetaDataObject.GetMetaData(Connection, Connection.GetInternalTransaction(), "DataTypes", Strings);
			} finally {
				Strings.Free();
			}
			// Returns before any record buffer is allocated, so the finally block below is not
			// needed on this path.
			if (MetaData.RecordCount == 0) {
				InternalDescribe = false;
				return InternalDescribe;
			}
			MetaData.AllocRecBuf(ref Buffer);
			try {
				// If several rows match, only this first one is used.
				MetaData.GetNextRecord(Buffer);
				No = MetaData.FieldByName("DATATYPE_OID").FieldNo;
				MetaData.GetFieldAsVariant((ushort)No, Buffer, ref V);
				FTypeOID = Convert.ToInt32(V);
				No = MetaData.FieldByName("TABLE_OID").FieldNo;
				MetaData.GetFieldAsVariant((ushort)No, Buffer, ref V);
				FTableOID = Convert.ToInt32(V);
				No = MetaData.FieldByName("DATATYPE_SCHEMA").FieldNo;
				MetaData.GetFieldAsVariant((ushort)No, Buffer, ref V);
				string TypeSchema = CRFunctions._VarToStr(V);
				No = MetaData.FieldByName("DATATYPE_NAME").FieldNo;
				MetaData.GetFieldAsVariant((ushort)No, Buffer, ref V);
				string TypeName = CRFunctions._VarToStr(V);
				// For example, schema public and name point3d give "public.point3d", with each
				// part normalized separately.
				FName = PgClassesUni.PgSQLInfo.NormalizeName(TypeSchema, false, false) + "."
					+ PgClassesUni.PgSQLInfo.NormalizeName(TypeName, false, false);
			} finally {
				MetaData.FreeRecBuf(Buffer);
			}
		} finally {
			MetaDataObject.Free();
		}
		// Runs after the metadata object is freed and relies on FTableOID read above.
		DescribeAttributes(Connection);
		return InternalDescribe;
	}
	
	/// <summary>
	/// Clears existing attributes and resets FSize first. If the table has no columns it returns
	/// early, leaving FDataType and FBufferSize unchanged.
	/// </summary>
	internal void DescribeAttributes(TPgSQLConnection Connection) {
		IntPtr Buffer = default(IntPtr);
		TData MetaData = null;
		object V = null;
		TPgSQLMetaData MetaDataObject = null;
		PgConnectionHolder holder;
		holder.Connection = Connection;
		ClearAttributes();
		FSize = 0;
		MetaDataObject = new TPgSQLMetaData();
		TStringList Restrictions = null;
		try {
			Restrictions = new TStringList();
			try {
				Restrictions.Text = "TABLE_OID=" + SysUtils.IntToStr(FTableOID);
				MetaData = MetaDataObject.GetMetaData(holder.Connection, holder.Connection.GetInternalTransaction(), "Columns", Restrictions);
			} finally {
				Restrictions.Free();
			}
			if (MetaData.RecordCount == 0) {
				return;
			}
			// Field numbers are looked up once, outside the loop.
			int ColumnNameNo = MetaData.FieldByName("COLUMN_NAME").FieldNo;
			int DataTypeNo = MetaData.FieldByName("DATA_TYPE").FieldNo;
			int TypeModifierNo = MetaData.FieldByName("TYPE_MODIFIER").FieldNo;
			MetaData.AllocRecBuf(ref Buffer);
			try {
				// This first fetch primes the loop, and Eof is checked after each fetch, so the
				// last row is processed before the loop ends.
				MetaData.GetNextRecord(Buffer);
				while (!MetaData.Eof) {
					MetaData.GetFieldAsVariant((ushort)ColumnNameNo, Buffer, ref V);
					string ColumnName = CRFunctions._VarToStr(V);
					MetaData.GetFieldAsVariant((ushort)DataTypeNo, Buffer, ref V);
					int DataType = Convert.ToInt32(V);
					MetaData.GetFieldAsVariant((ushort)TypeModifierNo, Buffer, ref V);
					int TypeModifier = Convert.ToInt32(V);
					AddAttribute(ref holder, this, ColumnName, DataType, TypeModifier);
					MetaData.GetNextRecord(Buffer);
				}
			} finally {
				MetaData.FreeRecBuf(Buffer);
			}
		} finally {
			MetaDataObject.Free();
		}
		FDataType = 15;
		// For example, attributes of sizes 4 and 8 give FSize 12 and FBufferSize 14.
		FBufferSize = FSize + AttributeCount;
	}
	
	/// <summary>
	/// Describes the named type.
	/// </summary>
	/// <param name="Connection">The connection used to describe the type.</param>
	/// <param name="TypeName">The name of the type to describe.</param>
	public bool Describe(TPgSQLConnection Connection, [In] string/*String*/ TypeName) {
		bool Describe = false;
		// Pos is 1-based. For "public.pt" it returns 7, so Substring(0, 6) gives "public" and
		// Substring(7) gives "pt". Only the first dot splits the name.
		int DotPos = Elrevia.Delphi.Units.System.Pos(".", TypeName);
		string Restrictions = null;
		string SchemaName = null;
		string ObjectName = null;
		if (DotPos > 0) {
			SchemaName = PgClassesUni.PgSQLInfo.NormalizeName(TypeName.Substring(0, DotPos - 1), false, true);
			ObjectName = PgClassesUni.PgSQLInfo.NormalizeName(TypeName.Substring(DotPos), false, true);
		}
		else {
			// Without a dot the connection's current schema is used as it is, without
			// normalization.
			SchemaName = Connection.GetCurrentSchema();
			ObjectName = PgClassesUni.PgSQLInfo.NormalizeName(TypeName, false, true);
		}
		Restrictions =
			 "DATATYPE_SCHEMA=" + SchemaName + "\r\n" + 
			 "DATATYPE_NAME=" + ObjectName + "\r\n" +
			 "DATATYPE_TYPE=c";
		Describe = InternalDescribe(Connection, Restrictions);
		return Describe;
	}
	
	/// <summary>
	/// Describes the type with the given type OID.
	/// </summary>
	/// <param name="Connection">The connection used to describe the type.</param>
	/// <param name="TypeOID">Type OID.</param>
	public bool Describe(TPgSQLConnection Connection, int TypeOID) {
		bool Describe = false;
		string Restrictions =
			 "DATATYPE_OID=" + SysUtils.IntToStr(TypeOID) + "\r\n" +
			 "DATATYPE_TYPE=c";
		Describe = InternalDescribe(Connection, Restrictions);
		return Describe;
	}
	
	/// <summary>
	/// Contains the type object OID.
	/// </summary>
	[Browsable(false)]
	public int TypeOID {
		get {
			return FTypeOID;
		}
	}
	
	/// <summary>
	/// Contains the OID of a table that the type is created on.
	/// </summary>
	[Browsable(false)]
	public int TableOID {
		get {
			return FTableOID;
		}
	}
	
	/// <summary>
	/// Contains the internal buffer size for the values of this type.
	/// </summary>
	[Browsable(false)]
	public int BufferSize {
		get {
			return FBufferSize;
		}
	}
	
	/// <summary>
	/// Makes sure PgObjectsUni's static constructor has run before this class is used.
	/// </summary>
	static TPgRowType() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
	}
	
	/// <summary>
	/// Appends one attribute and fills its type details from the connection's type detection for
	/// the column's OID and modifier.
	/// </summary>
	private static void AddAttribute([In] ref PgConnectionHolder holder, [In] TPgRowType Self, [In] string/*String*/ Name, int TypeOID, int TypeModifier) {
		TPgAttribute Attr = new TPgAttribute();
		Self.FAttributes.Add(Attr);
		Attr.Owner = Self;
		// The attribute is added before it is numbered, so numbering starts at 1.
		Attr.AttributeNo = (ushort)Self.FAttributes.Count;
		Attr.Name = Name;
		Attr.TypeOID = TypeOID;
		ushort DataType = default(ushort);
		ushort SubDataType = default(ushort);
		int Length = 0;
		int Scale = 0;
		int Size = 0;
		bool Fixed = false;
		TObjectType ObjectType = null;
		holder.Connection.GetTypes().DetectDataType(TypeOID, TypeModifier, ref DataType, ref SubDataType, ref Length, ref Scale, ref Size, ref Fixed, ref ObjectType, true, false, true, false, false, false, false, false);
		Attr.DataType = DataType;
		Attr.SubDataType = SubDataType;
		Attr.Size = Size;
		// Length and scale are narrowed to ushort.
		Attr.Length = (ushort)Length;
		Attr.Scale = (ushort)Scale;
		Attr.Fixed = Fixed;
		Attr.ObjectType = ObjectType;
		// The offset is the size total before this attribute is added, so sizes 4 and 8 give
		// offsets 0 and 4.
		Attr.Offset = Self.FSize;
		Self.FSize = Self.FSize + Size;
	}
}


}
