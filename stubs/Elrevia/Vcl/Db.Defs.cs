// Stand-in for the runtime library's Db unit (field, index and parameter collections), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// The fields of a dataset (or the child fields of an object field), in column order.
	/// </summary>
	public partial class TFields : IDisposable
	{
		internal TDataSet FDataSet;
		internal readonly List<TField> FList = new List<TField>();

		public TFields(TDataSet ADataSet)
		{
			FDataSet = ADataSet;
		}

		public TDataSet DataSet { get { return FDataSet; } }
		public int Count { get { return FList.Count; } }

		public TField this[int Index]
		{
			get
			{
				if (Index < 0 || Index >= FList.Count)
					Db.DatabaseErrorFmt(DBConsts.SFieldIndexError, new object[] { Index }, FDataSet);
				return FList[Index];
			}
			set { FList[Index] = value; Changed(); }
		}

		public TField get_Fields(int Index) { return this[Index]; }
		public void set_Fields(int Index, TField Value) { this[Index] = Value; }

		public void Add(TField Field)
		{
			FList.Add(Field);
			Changed();
		}

		public void Remove(TField Field)
		{
			if (FList.Remove(Field))
				Changed();
		}

		public int IndexOf(TField Field)
		{
			return FList.IndexOf(Field);
		}

		/// <summary>
		/// Frees every field; each field removes itself from this list as it goes.
		/// </summary>
		public void Clear()
		{
			while (FList.Count > 0)
			{
				TField field = FList[FList.Count - 1];
				FList.RemoveAt(FList.Count - 1);
				field.FDataSet = null;
				field.Free();
			}
			Changed();
		}

		public TField FindField([In] string FieldName)
		{
			foreach (TField field in FList)
				if (string.Equals(field.FieldName, FieldName, StringComparison.OrdinalIgnoreCase))
					return field;
			foreach (TField field in FList)
				if (string.Equals(field.FullName, FieldName, StringComparison.OrdinalIgnoreCase))
					return field;
			return null;
		}

		public TField FieldByName([In] string FieldName)
		{
			TField field = FindField(FieldName);
			if (field == null)
				Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { FieldName }, FDataSet);
			return field;
		}

		public TField FieldByNumber(int FieldNo)
		{
			foreach (TField field in FList)
				if (field.FieldNo == FieldNo)
					return field;
			return null;
		}

		public void CheckFieldName([In] string FieldName)
		{
			if (FindField(FieldName) != null)
				Db.DatabaseErrorFmt(DBConsts.SDuplicateFieldName, new object[] { FieldName }, FDataSet);
		}

		internal void SetFieldIndex(TField Field, int Value)
		{
			int current = FList.IndexOf(Field);
			if (current < 0)
				return;
			if (Value < 0)
				Value = 0;
			if (Value >= FList.Count)
				Value = FList.Count - 1;
			if (Value != current)
			{
				FList.RemoveAt(current);
				FList.Insert(Value, Field);
				Changed();
			}
		}

		protected internal void Changed()
		{
			if (FDataSet != null && (TComponentHelper.get_ComponentState(FDataSet) & TComponentState.csDestroying) == 0)
				FDataSet.DataEvent(TDataEvent.deFieldListChange, null);
		}

		public TFieldsEnumerator GetEnumerator()
		{
			return new TFieldsEnumerator(this);
		}

		public void Dispose()
		{
			FList.Clear();
		}

		public void Free()
		{
			Dispose();
		}
	}

	public partial class TFieldsEnumerator
	{
		internal TFields FFields;
		internal int FIndex = -1;

		public TFieldsEnumerator(TFields AFields)
		{
			FFields = AFields;
		}

		public TField Current { get { return FFields[FIndex]; } }

		public bool MoveNext()
		{
			if (FIndex < FFields.Count - 1)
			{
				FIndex++;
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Collection item with a name.
	/// </summary>
	public partial class TNamedItem
	{
		internal string FName = "";

		public TNamedItem(TCollection Collection) : base(Collection)
		{
		}

		public string Name
		{
			get { return FName; }
			set { SetName(value); }
		}

		protected internal virtual void SetName([In] string Value)
		{
			FName = Value ?? "";
		}

		protected internal override string GetDisplayName()
		{
			return FName;
		}

		public partial class NamedItemFactory
		{
			public virtual object CreateInstance(TFieldDefs Owner, [In] string Name, TFieldType DataType, int Size, bool Required, int FieldNo)
			{
				return new TFieldDef(Owner, Name, DataType, Size, Required, FieldNo);
			}
		}
	}

	/// <summary>
	/// Description of one column the cursor provides. FieldNo is the 1-based column number the
	/// dataset uses to bind its fields.
	/// </summary>
	public partial class TFieldDef
	{
		internal TFieldType FDataType;
		internal int FSize;
		internal int FPrecision;
		internal int FFieldNo;
		internal TFieldAttributes FAttributes;
		internal TFieldDefs FChildDefs;
		internal bool FInternalCalcField;

		public TFieldDef(TCollection Collection) : base(Collection)
		{
			TFieldDefs owner = Collection as TFieldDefs;
			if (owner != null)
				FFieldNo = owner.Count;
		}

		public TFieldDef(TFieldDefs Owner, [In] string Name, TFieldType DataType, int Size, bool Required, int FieldNo) : base(Owner)
		{
			FName = Name ?? "";
			FDataType = DataType;
			FSize = Size;
			if (Required)
				FAttributes |= TFieldAttributes.faRequired;
			FFieldNo = FieldNo;
		}

		public TFieldType DataType
		{
			get { return FDataType; }
			set { FDataType = value; }
		}

		public int Size { get { return FSize; } set { FSize = value; } }
		public int Precision { get { return FPrecision; } set { FPrecision = value; } }
		public int FieldNo { get { return FFieldNo; } set { FFieldNo = value; } }
		public TFieldAttributes Attributes { get { return FAttributes; } set { FAttributes = value; } }
		public bool InternalCalcField { get { return FInternalCalcField; } set { FInternalCalcField = value; } }

		public bool Required
		{
			get { return (FAttributes & TFieldAttributes.faRequired) != 0; }
			set
			{
				if (value)
					FAttributes |= TFieldAttributes.faRequired;
				else
					FAttributes &= ~TFieldAttributes.faRequired;
			}
		}

		public TFieldDefs ChildDefs
		{
			get
			{
				if (FChildDefs == null)
					FChildDefs = new TFieldDefs(this);
				return FChildDefs;
			}
			set { ChildDefs.Assign(value); }
		}

		public bool HasChildDefs()
		{
			return FChildDefs != null && FChildDefs.Count > 0;
		}

		public TFieldDef ParentDef
		{
			get
			{
				TFieldDefs defs = Collection as TFieldDefs;
				return defs != null ? defs.ParentDef : null;
			}
		}

		public TFieldDefs FieldDefs { get { return Collection as TFieldDefs; } }

		public TField.FieldClass FieldClass
		{
			get
			{
				TDataSet ds = FieldDefs != null ? FieldDefs.DataSet : null;
				return ds != null ? ds.GetFieldClass(FDataType) : Db.DefaultFieldClasses[(int)FDataType];
			}
		}

		/// <summary>
		/// Creates the field this definition describes, with its child fields, in Owner.
		/// </summary>
		public TField CreateField(Component Owner, TObjectField ParentField = null, [In] string FieldName = "", bool CreateChildren = true)
		{
			TField.FieldClass fieldClass = FieldClass;
			if (fieldClass == null)
				Db.DatabaseErrorFmt(DBConsts.SUnknownFieldType, new object[] { FName }, null);
			TField result = fieldClass.NewInstance(Owner) as TField;
			try
			{
				result.Size = FSize;
				result.FFieldName = string.IsNullOrEmpty(FieldName) ? FName : FieldName;
				result.FRequired = Required;
				result.SetFieldType(FDataType);
				if ((FAttributes & TFieldAttributes.faReadonly) != 0)
					result.FReadOnly = true;
				if ((FAttributes & TFieldAttributes.faHiddenCol) != 0)
					result.FVisible = false;
				if (FInternalCalcField)
					result.FFieldKind = TFieldKind.fkInternalCalc;
				if (result is TBCDField)
					((TBCDField)result).FPrecision = FPrecision;
				else if (result is TFMTBCDField)
					((TFMTBCDField)result).FPrecision = FPrecision;
				else if (result is TFloatField && FPrecision > 0)
					((TFloatField)result).Precision = FPrecision;
				if (ParentField != null)
				{
					result.FParentField = ParentField;
					ParentField.Fields.Add(result);
					result.FDataSet = ParentField.DataSet;
				}
				else
				{
					TDataSet ds = Owner as TDataSet ?? (FieldDefs != null ? FieldDefs.DataSet : null);
					result.DataSet = ds;
				}
				if (CreateChildren && result is TObjectField && HasChildDefs())
					for (int i = 0; i < FChildDefs.Count; i++)
						FChildDefs[i].CreateField(Owner, (TObjectField)result, "", true);
			}
			catch (Exception)
			{
				result.Free();
				throw;
			}
			return result;
		}

		public override void Assign(MarshalByRefObject Source)
		{
			TFieldDef source = Source as TFieldDef;
			if (source != null)
			{
				FName = source.FName;
				FDataType = source.FDataType;
				FSize = source.FSize;
				FPrecision = source.FPrecision;
				FAttributes = source.FAttributes;
				FInternalCalcField = source.FInternalCalcField;
				if (source.HasChildDefs())
					ChildDefs.Assign(source.FChildDefs);
				return;
			}
			base.Assign(Source);
		}
	}

	/// <summary>
	/// Column definitions of a dataset; Updated tells whether they are current.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFieldDefs : TOwnedCollection
	{
		internal bool FUpdated;
		internal bool FHiddenFields;
		internal TFieldDef FParentDef;

		public TFieldDefs(MarshalByRefObject AOwner) : base(AOwner, TFieldDef.FieldDefFactory.sharedInstance)
		{
			FParentDef = AOwner as TFieldDef;
		}

		public TDataSet DataSet
		{
			get
			{
				MarshalByRefObject owner = GetOwner();
				while (owner is TFieldDef)
				{
					TFieldDefs defs = ((TFieldDef)owner).Collection as TFieldDefs;
					owner = defs != null ? defs.GetOwner() : null;
				}
				return owner as TDataSet;
			}
		}

		public TFieldDef ParentDef { get { return FParentDef; } }
		public bool Updated { get { return FUpdated; } set { FUpdated = value; } }
		public bool HiddenFields { get { return FHiddenFields; } set { FHiddenFields = value; FUpdated = false; } }

		public new TFieldDef this[int Index]
		{
			get { return (TFieldDef)get_Items(Index); }
			set { set_Items(Index, value); }
		}

		public TFieldDef AddFieldDef()
		{
			return (TFieldDef)base.Add();
		}

		public void Add([In] string Name, TFieldType DataType, int Size = 0, bool Required = false)
		{
			if (string.IsNullOrEmpty(Name))
				Db.DatabaseError(DBConsts.SFieldNotFound, DataSet);
			TFieldDef def = AddFieldDef();
			def.FName = Name;
			def.FDataType = DataType;
			def.FSize = Size;
			def.Required = Required;
			def.FFieldNo = Count;
		}

		public int IndexOf([In] string Name)
		{
			for (int i = 0; i < Count; i++)
				if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		public TFieldDef Find([In] string Name)
		{
			int i = IndexOf(Name);
			if (i < 0)
				Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { Name }, DataSet);
			return this[i];
		}

		/// <summary>
		/// Brings the definitions up to date from the dataset.
		/// </summary>
		public void Update()
		{
			TDataSet ds = DataSet;
			if (ds != null)
				ds.InitFieldDefs();
		}
	}

	/// <summary>
	/// Flat list of all field definitions (children included) by full name.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public class TFieldDefList
	{
		internal TDataSet FDataSet;
		internal readonly List<KeyValuePair<string, TFieldDef>> FList = new List<KeyValuePair<string, TFieldDef>>();

		public TFieldDefList(TDataSet ADataSet)
		{
			FDataSet = ADataSet;
		}

		public int Count { get { return FList.Count; } }
		public TFieldDef this[int Index] { get { return FList[Index].Value; } }
		public string get_Strings(int Index) { return FList[Index].Key; }

		public void Update()
		{
			FList.Clear();
			AddDefs(FDataSet.FieldDefs, "");
		}

		private void AddDefs(TFieldDefs Defs, string Prefix)
		{
			for (int i = 0; i < Defs.Count; i++)
			{
				TFieldDef def = Defs[i];
				string name = Prefix + def.Name;
				FList.Add(new KeyValuePair<string, TFieldDef>(name, def));
				if (def.HasChildDefs())
					AddDefs(def.ChildDefs, name + ".");
			}
		}

		public TFieldDef Find([In] string Name)
		{
			foreach (KeyValuePair<string, TFieldDef> entry in FList)
				if (string.Equals(entry.Key, Name, StringComparison.OrdinalIgnoreCase))
					return entry.Value;
			return null;
		}

		public TFieldDef FieldByName([In] string Name)
		{
			TFieldDef def = Find(Name);
			if (def == null)
				Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { Name }, FDataSet);
			return def;
		}
	}

	// ======================================================================
	// Indexes

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TIndexDef : TNamedItem
	{
		internal string FFields = "";
		internal string FDescFields = "";
		internal string FCaseInsFields = "";
		internal string FExpression = "";
		internal string FSource = "";
		internal TIndexOptions FOptions;
		internal int FGroupingLevel;

		public TIndexDef(TCollection Collection) : base(Collection)
		{
		}

		public TIndexDef(TIndexDefs Owner, [In] string Name, [In] string Fields, TIndexOptions Options) : base(Owner)
		{
			FName = Name ?? "";
			FFields = Fields ?? "";
			FOptions = Options;
		}

		public string Fields { get { return FFields; } set { FFields = value ?? ""; } }
		public string DescFields { get { return FDescFields; } set { FDescFields = value ?? ""; } }
		public string CaseInsFields { get { return FCaseInsFields; } set { FCaseInsFields = value ?? ""; } }
		public string Expression { get { return FExpression; } set { FExpression = value ?? ""; } }
		public string Source { get { return FSource; } set { FSource = value ?? ""; } }
		public TIndexOptions Options { get { return FOptions; } set { FOptions = value; } }
		public int GroupingLevel { get { return FGroupingLevel; } set { FGroupingLevel = value; } }
		public string FieldExpression { get { return FExpression != "" ? FExpression : FFields; } }

		public override void Assign(MarshalByRefObject Source)
		{
			TIndexDef source = Source as TIndexDef;
			if (source != null)
			{
				FName = source.FName;
				FFields = source.FFields;
				FDescFields = source.FDescFields;
				FCaseInsFields = source.FCaseInsFields;
				FExpression = source.FExpression;
				FSource = source.FSource;
				FOptions = source.FOptions;
				FGroupingLevel = source.FGroupingLevel;
				return;
			}
			base.Assign(Source);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class IndexDefFactory : TNamedItem.NamedItemFactory
		{
			public static new IndexDefFactory sharedInstance;
			public IndexDefFactory() { FInstanceTypeHandle = typeof(TIndexDef).TypeHandle; FClassParent = TNamedItem.NamedItemFactory.sharedInstance; }
			static IndexDefFactory() { sharedInstance = new TIndexDef.IndexDefFactory(); RuntimeHelpers.RunClassConstructor(typeof(TIndexDef).TypeHandle); }
			public override object CreateInstance(TCollection Collection) { return new TIndexDef(Collection); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TIndexDefs : TOwnedCollection
	{
		internal bool FUpdated;

		public TIndexDefs(TDataSet ADataSet) : base(ADataSet, TIndexDef.IndexDefFactory.sharedInstance)
		{
		}

		public TDataSet DataSet { get { return GetOwner() as TDataSet; } }
		public bool Updated { get { return FUpdated; } set { FUpdated = value; } }

		public new TIndexDef this[int Index]
		{
			get { return (TIndexDef)get_Items(Index); }
			set { set_Items(Index, value); }
		}

		public TIndexDef AddIndexDef()
		{
			return (TIndexDef)base.Add();
		}

		public void Add([In] string Name, [In] string Fields, TIndexOptions Options)
		{
			TIndexDef def = AddIndexDef();
			def.FName = Name ?? "";
			def.FFields = Fields ?? "";
			def.FOptions = Options;
		}

		public int IndexOf([In] string Name)
		{
			for (int i = 0; i < Count; i++)
				if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		public TIndexDef Find([In] string Name)
		{
			int i = IndexOf(Name);
			if (i < 0)
				Db.DatabaseErrorFmt(DBConsts.SIndexNotFound, new object[] { Name }, DataSet);
			return this[i];
		}

		/// <summary>
		/// First index whose fields start with Fields; with CaseInsensitive only indexes marked
		/// ixCaseInsensitive qualify. Null when none fits.
		/// </summary>
		public TIndexDef GetIndexForFields([In] string Fields, bool CaseInsensitive)
		{
			int length = (Fields ?? "").Length;
			for (int i = 0; i < Count; i++)
			{
				TIndexDef def = this[i];
				if ((def.Options & (TIndexOptions.ixDescending | TIndexOptions.ixExpression)) != 0)
					continue;
				if (CaseInsensitive != ((def.Options & TIndexOptions.ixCaseInsensitive) != 0))
					continue;
				string indexFields = def.Fields;
				if (indexFields.Length >= length && string.Compare(indexFields, 0, Fields, 0, length, StringComparison.OrdinalIgnoreCase) == 0 &&
					(indexFields.Length == length || indexFields[length] == ';'))
					return def;
			}
			return null;
		}

		public TIndexDef FindIndexForFields([In] string Fields)
		{
			TIndexDef result = GetIndexForFields(Fields, false);
			if (result == null)
				result = GetIndexForFields(Fields, true);
			if (result == null)
				Db.DatabaseErrorFmt(DBConsts.SNoFieldIndexes, new object[] { Fields }, DataSet);
			return result;
		}

		public void GetItemNames(TStrings List)
		{
			List.BeginUpdate();
			try
			{
				List.Clear();
				for (int i = 0; i < Count; i++)
					if (this[i].Name != "")
						List.Add(this[i].Name);
			}
			finally
			{
				List.EndUpdate();
			}
		}

		/// <summary>
		/// Brings the definitions up to date from the dataset.
		/// </summary>
		public void Update()
		{
			TDataSet ds = DataSet;
			if (ds != null)
				ds.UpdateIndexDefs();
		}
	}

	// ======================================================================
	// Parameters

	/// <summary>
	/// Parameters of a query or procedure.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TParams : TCollection
	{
		internal MarshalByRefObject FOwner;

		public TParams() : base(TParam.TParamFactory.Instance)
		{
		}

		public TParams(MarshalByRefObject Owner) : base(TParam.TParamFactory.Instance)
		{
			FOwner = Owner;
		}

		public TParams(TCollectionItem.CollectionItemClass ItemClass) : base(ItemClass)
		{
		}

		public new TParam this[int Index]
		{
			get { return (TParam)get_Items(Index); }
			set { set_Items(Index, value); }
		}

		protected internal override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}

		internal TDataSet GetDataSet()
		{
			return GetOwner() as TDataSet;
		}

		protected internal override void Update(TCollectionItem Item)
		{
			for (int i = 0; i < Count; i++)
				this[i].FParamRef = null;
			base.Update(Item);
		}

		protected internal override void DefineProperties(TFiler Filer)
		{
			base.DefineProperties(Filer);
		}

		public new TParam Add()
		{
			return (TParam)base.Add();
		}

		public void AddParam(TParam Value)
		{
			Value.Collection = this;
		}

		public void RemoveParam(TParam Value)
		{
			Value.Collection = null;
		}

		public TParam CreateParam(TFieldType FldType, [In] string ParamName, TParamType ParamType)
		{
			TParam result = Add();
			result.Name = ParamName;
			result.DataType = FldType;
			result.ParamType = ParamType;
			return result;
		}

		public TParam FindParam([In] string Value)
		{
			for (int i = 0; i < Count; i++)
				if (string.Equals(this[i].Name, Value, StringComparison.OrdinalIgnoreCase))
					return this[i];
			return null;
		}

		public TParam ParamByName([In] string Value)
		{
			TParam result = FindParam(Value);
			if (result == null)
				Db.DatabaseErrorFmt(DBConsts.SParameterNotFound, new object[] { Value }, GetDataSet());
			return result;
		}

		/// <summary>
		/// Copies the values of same-named parameters from Value.
		/// </summary>
		public void AssignValues(TParams Value)
		{
			for (int i = 0; i < Value.Count; i++)
			{
				TParam param = FindParam(Value[i].Name);
				if (param != null)
					param.Assign(Value[i]);
			}
		}

		public bool IsEqual(TParams Value)
		{
			if (Value == null || Value.Count != Count)
				return false;
			for (int i = 0; i < Count; i++)
				if (!string.Equals(this[i].Name, Value[i].Name, StringComparison.Ordinal) || this[i].DataType != Value[i].DataType ||
					this[i].ParamType != Value[i].ParamType || this[i].Bound != Value[i].Bound || !object.Equals(this[i].Value, Value[i].Value))
					return false;
			return true;
		}

		/// <summary>
		/// Turns each :name outside quotes into ? and, with DoCreate, makes one parameter per
		/// placeholder. "::" stands for a literal colon; a name may be quoted (:"a b").
		/// Example: "where a = :id and b = '1:2'" gives "where a = ? and b = '1:2'".
		/// </summary>
		public string ParseSQL(string SQL, bool DoCreate)
		{
			if (DoCreate)
				Clear();
			string s = SQL ?? "";
			StringBuilder result = new StringBuilder(s.Length);
			char quote = '\0';
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
					result.Append(c);
					i++;
				}
				else if (c == '\'' || c == '"' || c == '`')
				{
					quote = c;
					result.Append(c);
					i++;
				}
				else if (c == ':' && i + 1 < s.Length && s[i + 1] == ':')
				{
					result.Append(':');
					i += 2;
				}
				else if (c == ':' && i + 1 < s.Length && (s[i + 1] == '"' || char.IsLetterOrDigit(s[i + 1]) || s[i + 1] == '_'))
				{
					int start = i + 1;
					string name;
					if (s[start] == '"')
					{
						int end = s.IndexOf('"', start + 1);
						if (end < 0)
							end = s.Length;
						name = s.Substring(start + 1, end - start - 1);
						i = System.Math.Min(end + 1, s.Length);
					}
					else
					{
						int end = start;
						while (end < s.Length && (char.IsLetterOrDigit(s[end]) || s[end] == '_' || s[end] == '$' || s[end] == '#' || s[end] == '.'))
							end++;
						name = s.Substring(start, end - start);
						i = end;
					}
					if (DoCreate)
						CreateParam(TFieldType.ftUnknown, name, TParamType.ptUnknown);
					result.Append('?');
				}
				else
				{
					result.Append(c);
					i++;
				}
			}
			return result.ToString();
		}

		public void GetParamList(TList List, [In] string ParamNames)
		{
			int pos = 1;
			while (pos <= (ParamNames ?? "").Length)
				List.Add(ParamByName(Db.ExtractFieldName(ParamNames, ref pos)));
		}

		[Variant]
		public object get_ParamValues([In] string ParamName)
		{
			if (ParamName.IndexOf(';') < 0)
				return ParamByName(ParamName).Value;
			List<object> values = new List<object>();
			int pos = 1;
			while (pos <= ParamName.Length)
				values.Add(ParamByName(Db.ExtractFieldName(ParamName, ref pos)).Value);
			return values.ToArray();
		}

		public void set_ParamValues([In] string ParamName, [Variant] object Value)
		{
			if (ParamName.IndexOf(';') < 0)
			{
				ParamByName(ParamName).Value = Value;
				return;
			}
			object[] values = Value as object[];
			int pos = 1;
			int i = 0;
			while (pos <= ParamName.Length)
			{
				TParam param = ParamByName(Db.ExtractFieldName(ParamName, ref pos));
				param.Value = values != null && i < values.Length ? values[i] : Value;
				i++;
			}
		}

		public override void Assign(MarshalByRefObject Source)
		{
			TParams source = Source as TParams;
			if (source != null)
			{
				BeginUpdate();
				try
				{
					Clear();
					for (int i = 0; i < source.Count; i++)
						Add().Assign(source[i]);
				}
				finally
				{
					EndUpdate();
				}
				return;
			}
			base.Assign(Source);
		}
	}

	public partial class TParam
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TParamFactory : TCollectionItem.CollectionItemClass
		{
			public static TParamFactory Instance;

			public TParamFactory()
			{
				FInstanceTypeHandle = typeof(TParam).TypeHandle;
				FClassParent = TCollectionItem.CollectionItemClass.Instance;
			}

			static TParamFactory()
			{
				Instance = new TParam.TParamFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TParam).TypeHandle);
			}

			public override object CreateInstance(TCollection Collection)
			{
				return new TParam(Collection);
			}

			public virtual object CreateInstance(TParams AParams, TParamType AParamType)
			{
				return new TParam(AParams, AParamType);
			}
		}
	}

	// ======================================================================
	// Lookup list, designer

	public partial class TLookupListEntry
	{
		internal object FKey;
		internal object FValue;

		public TLookupListEntry([In] [Variant] object AKey, [In] [Variant] object AValue)
		{
			FKey = AKey;
			FValue = AValue;
		}

		[Variant] public object Key { get { return FKey; } }
		[Variant] public object Value { get { return FValue; } }
	}

	/// <summary>
	/// Key/value pairs cached for lookup fields.
	/// </summary>
	public partial class TLookupList
	{
		public TLookupList() : base(true)
		{
		}

		public TLookupList(bool AOwnsObjects) : base(AOwnsObjects)
		{
		}

		public void Add([In] [Variant] object AKey, [In] [Variant] object AValue)
		{
			base.Add(new TLookupListEntry(AKey, AValue));
		}

		[return: Variant]
		public object ValueOfKey([In] [Variant] object AKey)
		{
			if (AKey == null || Variants.VarIsNull(AKey))
				return Variants.Null();
			for (int i = 0; i < Count; i++)
			{
				TLookupListEntry entry = get_Items(i) as TLookupListEntry;
				if (entry != null && object.Equals(entry.Key, AKey))
					return entry.Value;
			}
			return Variants.Null();
		}
	}

	/// <summary>
	/// Design-time companion of a dataset; keeps the link and nothing else here.
	/// </summary>
	public partial class TDataSetDesigner
	{
		internal TDataSet FDataSet;

		public TDataSetDesigner(TDataSet DataSet)
		{
			FDataSet = DataSet;
			DataSet.FDesigner = this;
		}

		public TDataSet DataSet { get { return FDataSet; } }

		public virtual void DataEvent(TDataEvent Event, object Info)
		{
		}

		public void Dispose()
		{
			if (FDataSet != null && FDataSet.FDesigner == this)
				FDataSet.FDesigner = null;
			FDataSet = null;
		}
	}

	/// <summary>
	/// Check constraints of a dataset (a plain collection here).
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public class TCheckConstraints : TCollection
	{
		internal MarshalByRefObject FOwner;

		public TCheckConstraints(MarshalByRefObject Owner) : base(TCollectionItem.CollectionItemClass.Instance)
		{
			FOwner = Owner;
		}

		protected internal override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}
	}

	/// <summary>
	/// Aggregate over a client dataset's records.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public class TAggregate : TCollectionItem
	{
		internal TFieldType FDataType;
		internal string FExpression = "";
		internal string FAggregateName = "";
		internal bool FActive;

		public TAggregate(TCollection Collection) : base(Collection)
		{
		}

		public TFieldType DataType { get { return FDataType; } }
		public string Expression { get { return FExpression; } set { FExpression = value ?? ""; } }
		public string AggregateName { get { return FAggregateName; } set { FAggregateName = value ?? ""; } }
		public bool Active { get { return FActive; } set { FActive = value; } }
	}
}
