/*
 * Keeps the Delphi-side parameter items of an ADO command in step with the command object's native
 * parameter collection. Items come from three sources: parsing SQL, where ParseSQL rewrites :name
 * markers to ? placeholders and can create one item per marker; rebuilding from the provider
 * through Refresh; or explicit creation. Values are read and written by name, and a
 * semicolon-separated list of names moves several values at once as a variant array. Any item
 * change sets FModified through Update, and AppendParameters pushes the items into the native
 * collection only while that flag is set. Command is obtained by casting the owner on each access,
 * so the owner must be a TADOCommand.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using UnitSystem = Elrevia.Delphi.Units.System;
	using UnitVariants = Elrevia.Vcl.Units.Variants;
	using UnitSysUtils = Elrevia.Vcl.Units.SysUtils;

	[TUnitName("Elrevia.Vcl.ADODB")]
	public partial class TParameters : TOwnedCollection
	{
		/// <summary>
		/// Copies only the parameters whose names, compared without case through FindParam, appear
		/// in both collections. Names missing here are skipped and no items are added.
		/// </summary>
		public void AssignValues(TParameters Value)
		{
			int i = default;
			TParameter TempParameter = default;
			for (i = 0; i <= Value.Count - 1; i++)
			{
				TempParameter = FindParam(Value.get_Items(i).Name);
				if (TempParameter != null)
				{
					TempParameter.Assign(Value.get_Items(i));
				}
			}
		}
		public TParameter AddParameter()
		{
			TParameter AddParameterRet = default;
			// The cast assumes the collection was built with TParameter as its item class.
			AddParameterRet = (TParameter)base.Add();
			return AddParameterRet;
		}
		/// <summary>
		/// Builds a native parameter with a Null value without adding it to any collection. The
		/// field type and direction are mapped through lookup tables indexed by their enum
		/// ordinals.
		/// </summary>
		protected internal _Parameter Create_Parameter(
			[In] string Name,
			TFieldType DataType,
			[DefaultParameterValue(TParameterDirection.pdInput)] TParameterDirection Direction,
			[DefaultParameterValue(0)] int Size
		)
		{
			_Parameter Create_ParameterRet = default;
			object NullParam = UnitVariants.Null();
			Create_ParameterRet = Command.CommandObject.CreateParameter(Name, ADODB.DataTypeValues[(byte) DataType], ParameterDirections.ValidDirectionValues[(byte) Direction], Size, NullParam);
			return Create_ParameterRet;
		}
		protected internal override int GetAttrCount()
		{
			int GetAttrCountRet = default;
			// Two attributes are reported, name and value, matching indexes 0 and 1 in GetAttr and
			// GetItemAttr.
			GetAttrCountRet = 2;
			return GetAttrCountRet;
		}
		protected internal override string GetAttr(int Index)
		{
			string GetAttrRet = default;
			switch (Index)
			{
				case 0:
					GetAttrRet = UnitSystem.LoadResString(typeof(ADOConst), "Elrevia.Vcl.ADOConst:sNameAttr");
					break;
				case 1:
					GetAttrRet = UnitSystem.LoadResString(typeof(ADOConst), "Elrevia.Vcl.ADOConst:sValueAttr");
					break;
				default:
					GetAttrRet = "";
					break;
			}
			return GetAttrRet;
		}
		protected internal override string GetItemAttr(int Index, int ItemIndex)
		{
			int ItemNumber = default;
			string GetItemAttrRet = default;
			switch (Index)
			{
				case 0:
					GetItemAttrRet = get_Items(ItemIndex).Name;
					// An unnamed parameter is shown by its position, so an unnamed third item
					// displays "2".
					if (UnitSystem.CompareStr(GetItemAttrRet, "") == 0)
					{
						ItemNumber = ItemIndex;
						GetItemAttrRet = Convert.ToString(ItemNumber);
					}
					break;
				case 1:
					GetItemAttrRet = UnitVariants.VarToStr(get_Items(ItemIndex).Value);
					break;
				default:
					GetItemAttrRet = "";
					break;
			}
			return GetItemAttrRet;
		}
		[return: Variant]
		internal object GetParamValue([In] string ParamName)
		{
			int i = default;
			TList ParamList = default;
			object GetParamValueRet = default;
			// A semicolon means a list of names. For example, "A;B" yields a two-element variant
			// array with bounds 0..1 holding A's value, then B's.
			if (UnitSystem.Pos(";", ParamName) != 0)
			{
				ParamList = new TList();
				try
				{
					GetParamList(ParamList, ParamName);
					GetParamValueRet = UnitVariants.VarArrayCreate(new System.Int32[] {0, ParamList.Count - 1}, 12);
					for (i = 0; i <= ParamList.Count - 1; i++)
					{
						VariantHelper.set_Items(GetParamValueRet, new System.Int32[] {i}, (ParamList.get_Items(i) as TParameter).Value);
					}
				}
				finally
				{
					// The list is freed in the finally block, so it is released even when
					// ParamByName raises for an unknown name.
					ParamList.Free();
				}
			}
			else
			{
				// Unlike FindParam, ParamByName raises a database error for an unknown name
				// instead of returning null.
				GetParamValueRet = ParamByName(ParamName).Value;
			}
			return GetParamValueRet;
		}
		internal void SetParamValue(
			[In] string ParamName,
			[In] [Variant] object Value
		)
		{
			int i = default;
			TList ParamList = default;
			// For a name list, Value must be an array indexable from 0 with at least as many
			// elements as there are names. Element i goes to the i-th named parameter.
			if (UnitSystem.Pos(";", ParamName) != 0)
			{
				ParamList = new TList();
				try
				{
					GetParamList(ParamList, ParamName);
					for (i = 0; i <= ParamList.Count - 1; i++)
					{
						(ParamList.get_Items(i) as TParameter).Value = VariantHelper.get_Items((Value), new System.Int32[] {i});
					}
				}
				finally
				{
					ParamList.Free();
				}
			}
			else
			{
				ParamByName(ParamName).Value = Value;
			}
		}
		public TParameter CreateParameter([In] string Name, TFieldType DataType, TParameterDirection Direction, int Size, [OleVariant] object Value)
		{
			TParameter CreateParameterRet = default;
			// The item is added to the collection before its native parameter is attached.
			CreateParameterRet = AddParameter();
			CreateParameterRet.FParameter = Create_Parameter(Name, DataType, Direction, Size);
			int ErrorCode;
			// When Value is an error variant carrying this specific code, no assignment happens
			// and the native parameter keeps the Null set by Create_Parameter.
			if (!(VariantHelper.IsError((Value), out ErrorCode) && ErrorCode == -2147352572))
			{
				CreateParameterRet.FParameter.Value = ADODB.VariantToOleVarData(Value);
			}
			return CreateParameterRet;
		}
		/// <summary>
		/// Asks the provider to refresh the command's native parameters, then clones each one into
		/// a fresh native parameter with the same name, type, direction, size, precision, scale and
		/// attributes, wrapping each clone in a new item. Any exception is swallowed, so items
		/// added before a failure remain.
		/// </summary>
		private static void RefreshFromCommand([In] TParameters Self)
		{
			int i = default;
			_Parameter P = default;
			_Parameter Param = default;
			_Command ACommand = Self.Command.CommandObject;
			try
			{
				ACommand.Parameters.Refresh();
				for (i = 0; i <= ACommand.Parameters.Count - 1; i++)
				{
					P = ACommand.Parameters[i];
					Param = ACommand.CreateParameter(P.Name, P.Type_, P.Direction, P.Size, ADODB.EmptyParam);
					Param.Precision = P.Precision;
					Param.NumericScale = P.NumericScale;
					Param.Attributes = P.Attributes;
					Self.AddParameter().FParameter = Param;
				}
			}
			catch (System.Exception)
			{
			}
		}
		protected internal override void Update(TCollectionItem Item)
		{
			// Any item change marks the collection dirty, and AppendParameters acts only on that
			// mark.
			FModified = true;
		}
		protected internal bool Modified
		{
			get
			{
				return FModified;
			}
		}
		/// <summary>
		/// Clears the collection and rebuilds it from the command text or from the provider, inside
		/// BeginUpdate/EndUpdate. It returns true when at least one parameter results.
		/// </summary>
		protected internal bool InternalRefresh()
		{
			bool InternalRefreshRet = default;
			BeginUpdate();
			try
			{
				Clear();
				if (Command.CommandType == TCommandType.cmdText)
				{
					RefreshFromCommandText(this);
				}
				else
				{
					RefreshFromCommand(this);
				}
				InternalRefreshRet = Count > 0;
			}
			finally
			{
				EndUpdate();
			}
			return InternalRefreshRet;
		}
		internal TADOCommand GetCommand()
		{
			TADOCommand GetCommandRet = default;
			GetCommandRet = (TADOCommand)(GetOwner());
			return GetCommandRet;
		}
		internal TParameter GetItem(int Index)
		{
			TParameter GetItemRet = default;
			GetItemRet = base.get_Items(Index) as TParameter;
			return GetItemRet;
		}
		internal void SetItem(int Index, [In] TParameter Value)
		{
			base.SetItem(Index, Value);
		}
		internal Parameters GetParamCollection()
		{
			Parameters GetParamCollectionRet = default;
			GetParamCollectionRet = Command.CommandObject.Parameters;
			return GetParamCollectionRet;
		}
		/// <summary>
		/// Does a case-insensitive linear scan. With duplicate names the first match wins, and null
		/// is returned when nothing matches.
		/// </summary>
		public TParameter FindParam([In] string Value)
		{
			TParameter FindParamRet = default;
			int i = default;
			for (i = 0; i <= Count - 1; i++)
			{
				FindParamRet = get_Items(i);
				if (UnitSysUtils.CompareText(FindParamRet.Name, Value) == 0)
				{
					return FindParamRet;
				}
			}
			FindParamRet = null;
			return FindParamRet;
		}
		public void GetParamList(TList List, [In] string ParamNames)
		{
			// The position is 1-based. ExtractFieldName advances p past each name, and the loop
			// ends once p passes the string length, so a null or empty string adds nothing.
			int p = 0;
			p = 1;
			while (p <= (ParamNames != null ? ParamNames.Length : 0))
			{
				// Each name goes through ParamByName, so an unknown name raises and leaves earlier
				// entries already in List.
				List.Add(ParamByName(ADODB.ExtractFieldName(ParamNames, ref p)));
			}
		}
		/// <summary>
		/// Compares item by item in order, so the same parameters in a different order are not
		/// equal.
		/// </summary>
		public bool IsEqual(TParameters Value)
		{
			bool IsEqualRet = default;
			int i = default;
			IsEqualRet = Count == Value.Count;
			if (IsEqualRet)
			{
				for (i = 0; i <= Count - 1; i++)
				{
					IsEqualRet = get_Items(i).IsEqual(Value.get_Items(i));
					if (!IsEqualRet)
					{
						break;
					}
				}
			}
			return IsEqualRet;
		}
		public TParameter ParamByName([In] string Value)
		{
			TParameter ParamByNameRet = default;
			ParamByNameRet = FindParam(Value);
			if (ParamByNameRet == null)
			{
				Db.DatabaseErrorFmt(UnitSystem.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SParameterNotFound"), new System.Object[] {Value}, GetErrorComponent(this));
			}
			return ParamByNameRet;
		}
		/// <summary>
		/// When the command is owned by a TCustomADODataSet, that owner is reported as the error
		/// component instead of the command.
		/// </summary>
		private static System.ComponentModel.Component GetErrorComponent([In] TParameters Self)
		{
			System.ComponentModel.Component GetErrorComponentRet = default;
			GetErrorComponentRet = Self.GetCommand();
			if (GetErrorComponentRet != null && TComponentHelper.get_Owner(GetErrorComponentRet) is TCustomADODataSet)
			{
				GetErrorComponentRet = TComponentHelper.get_Owner(Self.Command);
			}
			return GetErrorComponentRet;
		}
		/// <summary>
		/// Tab is not among these, so a tab after a marker does not end the name.
		/// </summary>
		private static bool IsNameDelimiter([In] ref CharBuilder Data)
		{
			switch (Data.CurChar)
			{
				case '\n':
				case '\r':
				case ' ':
				case ')':
				case ',':
				case ';':
					return true;
				default:
					return false;
			}
		}
		private static bool IsLiteralQuote([In] ref CharBuilder Data)
		{
			switch (Data.CurChar)
			{
				case '"':
				case '\'':
				case '`':
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// Reads from StartIndex up to the '\0' that ParseSQL wrote, dropping one leading and one
		/// trailing quote. For example, buffer ":'my p'\0" with StartIndex 1 gives EndIdx 7, and
		/// ToString(2, 4) returns "my p".
		/// </summary>
		private static string StripLiteral([In] ref CharBuilder Data, int StartIndex)
		{
			char First = Data.Buffer[StartIndex];
			if (First == '"' || First == '\'' || First == '`')
			{
				StartIndex++;
			}
			int EndIdx = StartIndex;
			while (Data.Buffer[EndIdx] != '\0')
			{
				EndIdx++;
			}
			char Last = Data.Buffer[EndIdx - 1];
			if (Last == '"' || Last == '\'' || Last == '`')
			{
				return Data.Buffer.ToString(StartIndex, EndIdx - StartIndex - 1);
			}
			return Data.Buffer.ToString(StartIndex, EndIdx - StartIndex);
		}
		public string ParseSQL(string SQL, bool DoCreate)
		{
			string ParseSQLRet = default;
			bool Literal = default;
			const bool Lit = true;
			CharBuilder _d = default;
			string EmbeddedLiteral = default;
			bool Modify = default;
			// The appended '\0' is a sentinel that ends every scan below without bounds checks. It
			// is trimmed again after the loop.
			_d.Buffer = new System.Text.StringBuilder(SQL + "\0");
			if (DoCreate)
			{
				Clear();
			}
			int Idx = 0;
			int I = default;
			Literal = false;
			Modify = false;
			while (true)
			{
				_d.CurChar = _d.Buffer[Idx];
				if (_d.CurChar == ':' && !Literal)
				{
					// A doubled colon is not a marker. One colon is removed and the increment
					// skips the other, so "a::int" becomes "a:int" with no parameter.
					if (_d.Buffer[Idx + 1] != ':')
					{
						I = Idx;
						// Scanning stops at a delimiter only outside quotes, so a quoted name such
						// as :"my p" keeps its space.
						while ((_d.CurChar != '\0') && !(!Literal && IsNameDelimiter(ref _d)))
						{
							Idx++;
							_d.CurChar = _d.Buffer[Idx];
							if (IsLiteralQuote(ref _d))
							{
								Literal ^= Lit;
								// Modify is set only when a quote directly follows the colon,
								// marking the name as quoted so that StripLiteral removes the
								// quotes.
								if (Idx == I + 1)
								{
									Modify = true;
								}
							}
						}
						// The delimiter is temporarily overwritten with '\0' so the name
						// extraction stops there. It is restored after the item is created.
						_d.Buffer[Idx] = '\0';
						if (Modify)
						{
							EmbeddedLiteral = StripLiteral(ref _d, I + 1);
							Modify = false;
						}
						else
						{
							int EndIdx = 0;
							EndIdx = I + 1; 
							while (_d.Buffer[EndIdx] != '\0')
							{
								EndIdx++;
							}
							EmbeddedLiteral = _d.Buffer.ToString(I + 1, EndIdx - (I + 1));
						}
						if (DoCreate)
						{
							AddParameter().Name = EmbeddedLiteral;
						}
						_d.Buffer[Idx] = _d.CurChar;
						// Replaces the colon with '?' and removes the name. For example, "a=:id;"
						// becomes "a=?;", and Idx lands on ';', which the increment then skips.
						_d.Buffer[I] = '?';
						I = I + 1;
						_d.Buffer.Remove(I, Idx - I);
						Idx = I;
					}
					else
					{
						_d.Buffer.Remove(Idx, 1);
					}
				}
				else if (IsLiteralQuote(ref _d))
				{
					Literal ^= Lit;
				}
				Idx = Idx + 1;
				// The loop stops on the sentinel or when the index reaches the end of the buffer.
				if (!((_d.CurChar != '\0') && (Idx != _d.Buffer.Length)))
				{
					break;
				}
			}
			if (_d.CurChar == 0)
			{
				// The trailing sentinel is removed only when the scan actually stopped on it.
				_d.Buffer.Length = _d.Buffer.Length - 1;
			}
			ParseSQLRet = _d.Buffer.ToString();
			return ParseSQLRet;
		}
		public bool Refresh()
		{
			bool RefreshRet = default;
			// The fetching flag is held during initialization and rebuilding, and is cleared in
			// finally even if either throws.
			Command.SetConnectionFlag(TADOCommandConnectionState.adopcFetching, true);
			try
			{
				Command.Initialize(false);
				RefreshRet = InternalRefresh();
			}
			finally
			{
				Command.SetConnectionFlag(TADOCommandConnectionState.adopcFetching, false);
			}
			return RefreshRet;
		}
		protected internal void AppendParameters()
		{
			int i = default;
			if (Modified)
			{
				try
				{
					// Appends a throwaway parameter and then deletes every entry from the end
					// down, emptying the native collection. Any exception here is swallowed, and
					// the items are still appended below.
					ParameterCollection.Append(Create_Parameter("_", TFieldType.ftInteger, TParameterDirection.pdInput, 0));
					for (i = ParameterCollection.Count - 1; i >= 0; i--)
					{
						ParameterCollection.Delete(i);
					}
				}
				catch (System.Exception)
				{
				}
				int LastIndex = default;
				LastIndex = Count - 1;
				for (i = 0; i <= LastIndex; i++)
				{
					// Items are appended in collection order, so native positions match item
					// indexes.
					ParameterCollection.Append(get_Items(i).ParameterObject);
				}
				FModified = false;
			}
		}
		[System.ComponentModel.Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("ParamValues")]
		public object this[
			[In] string ParamName]
		{
			[return: Variant]
			get
			{
				return GetParamValue(ParamName);
			}
			[param: In]
			[param: Variant]
			set
			{
				SetParamValue(ParamName, value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TADOCommand Command
		{
			get
			{
				return GetCommand();
			}
		}
		/// <summary>
		/// Hides the base accessor and returns items typed as TParameter.
		/// </summary>
		public new TParameter get_Items(int Index)
		{
			return GetItem(Index);
		}
		public void set_Items(int Index, [In] TParameter Value)
		{
			SetItem(Index, Value);
		}
		[System.ComponentModel.Browsable(false)]
		public Parameters ParameterCollection
		{
			get
			{
				return GetParamCollection();
			}
		}
		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class ParametersFactory : TOwnedCollection.OwnedCollectionBase
		{
			public static ParametersFactory Instance;
			static ParametersFactory()
			{
				Instance = new TParameters.ParametersFactory();
				// Ensures the TParameters static constructor has run before the factory is used.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParameters).TypeHandle);
			}
			public ParametersFactory()
			{
				FInstanceTypeHandle = typeof(TParameters).TypeHandle;
				FClassParent = TOwnedCollection.OwnedCollectionBase.Instance;
			}
			public override object CreateInstance(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass)
			{
				object CreateInstanceRet = null;
				CreateInstanceRet = new TParameters(AOwner, ItemClass);
				return CreateInstanceRet;
			}
		}
		static TParameters()
		{
			// Runs the ADODB unit's static initialization before any instance is used, since
			// Create_Parameter reads ADODB tables.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
		}
		public TParameters(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass) : base(AOwner, ItemClass)
		{
		}
	}
}
