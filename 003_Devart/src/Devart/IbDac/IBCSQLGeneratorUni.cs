/*
 * Builds the SQL text that the IB data-set service runs to lock rows, insert records, browse a
 * table and select loose values, spreading each statement over the header, field, field-parameter,
 * middle, condition and footer builders inherited from the base generator. Lock and insert read
 * the live connection through the data-set service and take a special path when IsFBServer reports
 * a new enough server version. Otherwise lock falls back to an UPDATE statement, and insert falls
 * back to the base generator. Two static helpers take small state structs by reference: one turns
 * key fields into WHERE conditions, and the other collects RETURNING columns and registers
 * matching output parameters. The IBC$ prefix that GenerateIndexName adds is the one
 * DecodeFieldIndex strips off.
 */
namespace Devart.IbDac
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.IbDac.IBCServicesUni")]
	public partial class TCustomIBCSQLGenerator : Devart.Dac.TDASQLGenerator
	{
		/// <summary>
		/// Typed view of the owner, set in the constructor and used by every server check and
		/// generator lookup below.
		/// </summary>
		protected internal TCustomIBCDataSetService FDataSetService;
		/// <summary>
		/// Either emits SELECT NULL ... WHERE keys ... FOR UPDATE WITH LOCK, or an UPDATE that
		/// writes the first data field through a parameter under the same key WHERE, so the server
		/// locks the row.
		/// </summary>
		protected internal override void GenerateLockSQL(Devart.Dac.TKeyAndDataFields KeyAndDataFields, int Index /* = -1 */)
		{
			KeyFieldsState keyState = new KeyFieldsState(KeyAndDataFields);
			Devart.Dac.TCustomDAConnection LUsedConnection = FDataSetService.UsedConnection();
			// A connection that is missing or of another type leaves this null, which routes the
			// call to the UPDATE form.
			TGDSConnection LConnection = 
				LUsedConnection != null ? Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, LUsedConnection) as TGDSConnection : null;
			// Versions 1.5 and later qualify: 1.5 passes through the minor check and 2.0 through
			// the major check, while 1.0 takes the else branch.
			if (LConnection != null && LConnection.IsFBServer() && 
				(LConnection.GetMajorServerVersion() > 1 || 
				LConnection.GetMajorServerVersion() == 1 && LConnection.GetMinorServerVersion() >= 5))
			{
				// if Direct Execute behaviour were acceptable we could build normal "SELECT ... FOR UPDATE WITH LOCK"
				FHeaderSB.Append("SELECT NULL FROM ");
				FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, 
					FDataSet.Options.QuoteNames, false));
				FHeaderSB.Append("\r\nWHERE\r\n");
				AddKeyConditions(ref keyState, this);
				// The lock clause goes in the footer so it follows the key conditions that
				// AddKeyConditions writes to the condition builder.
				FFooterSB.Append("\r\nFOR UPDATE WITH LOCK");
			}
			else
			{
				Devart.Dac.TCRFieldDesc[] LDataFieldDescs = keyState.KeyAndDataFields.DataFieldDescs;
				// The first data field is emitted when there is at least one data field. With
				// zero, no lock statement is built.
				if ((LDataFieldDescs != null ? LDataFieldDescs.Length : 0) > 0)
				{
					FHeaderSB.Append("UPDATE ");
					FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, 
						FDataSet.Options.QuoteNames, false));
					FHeaderSB.Append("\r\nSET\r\n  ");
					Devart.Dac.TCRFieldDesc LFieldDesc = keyState.KeyAndDataFields.DataFieldDescs[0];
					FFldSB.Append(LFieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
					FFldSB.Append(" = ");
					// The stLock statement type and the Index argument are passed on, so the
					// parameter is named for a lock statement.
					AddParam(FFldSB, LFieldDesc, Devart.Dac.TStatementType.stLock, Elrevia.Vcl.TParamType.ptUnknown, Index, false);
					FMiddleSB.Append("\r\nWHERE\r\n  ");
					AddKeyConditions(ref keyState, this);
				}
			}
		}

		/// <summary>
		/// On IsFBServer version 2 or later, when an identity field, DML refresh or post-time key
		/// generator is in play, builds INSERT ... RETURNING itself. Otherwise it defers to the
		/// base generator.
		/// </summary>
		protected internal override void GenerateInsertSQL(Devart.Dac.TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly, int Index /* = -1 */)
		{
			ParamReturnState returnState = default(ParamReturnState);
			{
				// Set before any branch, so every outcome starts as a plain insert. Only an added
				// RETURNING clause raises it to psInsertReturning.
				FDataSetService.FUpdater.SetUpdateParsedSQLType((int)Devart.Dac.TParsedSQLType.psInsert);
				Devart.Dac.TCustomDAConnection LUsedConnection = FDataSetService.UsedConnection();
				TGDSConnection LConnection = 
					LUsedConnection != null ? Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, LUsedConnection) as TGDSConnection : null;
				if (LConnection != null && LConnection.IsFBServer() && LConnection.GetMajorServerVersion() >= 2)
				{
					if (FDataSetService.IdentityField != null || FDataSetService.IsDMLRefresh() || 
						FDataSetService.KeyGeneratorField != null && FDataSetService.FGeneratorMode == _TGeneratorMode._gmPost)
					{
						// The KeyFieldDescs[0] lookups below are reached only when this is true,
						// thanks to short-circuit evaluation.
						bool LKeyGen = FDataSetService.KeyGeneratorField != null && 
							FDataSetService.FGeneratorMode == _TGeneratorMode._gmPost;
						foreach (Devart.Dac.TCRFieldDesc LFieldDesc in KeyAndDataFields.DataFieldDescs ?? new Devart.Dac.TCRFieldDesc[0])
							if (LKeyGen && object.Equals(LFieldDesc, KeyAndDataFields.KeyFieldDescs[0]) && FieldIsNull(LFieldDesc, false))
							{
								// A null first key field is filled by the generator on the server
								// instead of a parameter, and the same column is then read back
								// through RETURNING.
								FFldParamSB.Append("NEXT VALUE FOR " + FDataSetService.NormalizeStrValue(FDataSetService.FKeyGenerator));
								returnState.FieldName = LFieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames);
								FFldSB.Append(returnState.FieldName);
							}
							else if (!ModifiedFieldsOnly || !FieldIsNull(LFieldDesc, false))
							{
								// call common method for adding fields to Insert statement
								AddFieldToInsertSQL(LFieldDesc, Index);
							}
						// When no column was added, the empty-column form below is used instead of
						// a column list.
						if (FFldSB.Length > 0)
						{
							FHeaderSB.Append("INSERT INTO ");
							FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, 
								FDataSet.Options.QuoteNames, false));
							FHeaderSB.Append("\r\n  (");
							FMiddleSB.Append(")\r\nVALUES\r\n  (");
							FFooterSB.Append(')');
						}
						else
							// dummy insert
							FHeaderSB.Append(Devart.Dac.Units.CRFunctions._Format("INSERT INTO %s () VALUES ()", 
								SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false)));
						returnState.ReturnSB = new System.Text.StringBuilder(100);
						try
						{
							// Columns are returned for DML refresh when their DataType passes the
							// numeric filter, and the generated key column is always returned when
							// LKeyGen holds.
							foreach (Devart.Dac.TCRFieldDesc LFieldDesc in KeyAndDataFields.DataFieldDescs ?? new Devart.Dac.TCRFieldDesc[0])
								if (FDataSetService.IsDMLRefresh() && (LFieldDesc.DataType < 13 || 
									LFieldDesc.DataType >= 15 && LFieldDesc.DataType != 30) ||
									LKeyGen && object.Equals(LFieldDesc, KeyAndDataFields.KeyFieldDescs[0]))
								{
									AddReturningField(this, ref returnState, LFieldDesc);
								}
							// The identity field is returned whether or not it appears among the
							// data fields.
							if (FDataSetService.IdentityField != null)
								AddReturningField(this, ref returnState, FDataSetService.IdentityField);
							// if assigned anything, add RETURNING [( ]ReturnSB[ )] clause
							if (returnState.ReturnSB.Length > 0)
							{
								FFooterSB.Append("\r\nRETURNING \r\n  ");
								FFooterSB.Append(returnState.ReturnSB);
								// The changed parse type tells the updater that the insert now
								// yields output values.
								FDataSetService.FUpdater.SetUpdateParsedSQLType((int)Devart.Dac.TParsedSQLType.psInsertReturning);
							}
						}
						finally
						{
							// The builder lives only for this call. Its text has already been
							// copied into the footer.
							Elrevia.Delphi.TObjectHelper.Free(returnState.ReturnSB);
						}
					}
					else
						// general case
						base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
				}
				else
					// general case
					base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
			}
			// Covers both the empty-column insert above and a base result with no columns. The
			// builders are cleared and rebuilt with ModifiedFieldsOnly false, so every field is
			// listed.
			if (FFldSB.Length == 0)
			{
				// nothing assigned to insert - dummy insert - try NULL for all fields
				Clear();
				base.GenerateInsertSQL(KeyAndDataFields, false, Index);
			}
		}

		protected internal override string GenerateIndexName(string Name)
		{
			// For example, Name "5" gives "IBC$5", which DecodeFieldIndex turns back into 5.
			string Result = "IBC$" + Name;
			return Result;
		}

		protected internal override int DecodeFieldIndex(string FieldName)
		{
			int Result = -1;
			int E = 0;
			// Length 5 or more ensures at least one character follows the four-character prefix.
			if (FieldName != null && FieldName.Length >= 5 && FieldName[0] == 'I' && FieldName[1] == 'B' && 
				FieldName[2] == 'C' && FieldName[3] == '$')
			{
				// Copy is 1-based, so position 5 is the first character after "IBC$", and the
				// maximum count takes the rest of the string. For example, "IBC$12" gives 12.
				Result = Elrevia.Delphi.Units.System.Val(Elrevia.Delphi.Units.System.Copy(FieldName, 5, 2147483647), ref E);
				// A nonzero error position from Val, as with "IBC$x", turns the result into -1.
				if (E != 0)
					Result = -1;
			}
			return Result;
		}

		public TCustomIBCSQLGenerator(Devart.Dac.TDADataSetService AOwner) : 
			base(AOwner)
		{
			// An owner of another type leaves this null, and the methods here dereference it
			// without a check.
			FDataSetService = AOwner as TCustomIBCDataSetService;
		}

		public override string GenerateTableSQL(string TableName, string OrderFields)
		{
			int I, K;
			// The table name goes through NormalizeStrValue, whereas the generators above use
			// SQLInfo().NormalizeName.
			string Result = "SELECT * FROM " + FDataSetService.NormalizeStrValue(TableName) + "\r\n";
			string OrdF = Elrevia.Vcl.Units.SysUtils.Trim(OrderFields);
			if (!string.IsNullOrEmpty(OrdF))
			{
				K = 1;
				Result += "ORDER BY ";
				int _stop = OrdF !=null ? OrdF.Length : 0;
				// Walks 1-based positions and cuts a piece at each ';' or ','. For "A; B" it
				// appends "A" and "," at I=2, and at the last position I=4 it appends
				// Copy(OrdF,3,2)=" B", giving "ORDER BY A, B".
				for (I = 1; I <= _stop; ++I)
				{
					if (OrdF[I - 1] == ';' || OrdF[I - 1] == ',')
					{
						Result += Elrevia.Delphi.Units.System.Copy(OrdF, K, I - K);
						Result += ",";
						K = I + 1;
					}
					else
					{
						if (I == (OrdF != null ? OrdF.Length : 0))
						{
							Result += Elrevia.Delphi.Units.System.Copy(OrdF, K, I - K + 1);
						}
					}
				}
			}
			Result += "\r\n";
			return Result;
		}

		public override string GenerateSelectValues(string ValuesList)
		{
			// For example, ValuesList "1, 2" yields "SELECT 1, 2 FROM RDB$DATABASE".
			string Result = "SELECT " + ValuesList + " FROM RDB$DATABASE";
			return Result;
		}

		/// <summary>
		/// Builds the WHERE conditions from the key fields, adding read-only key fields to the condition fields.
		/// </summary>
		private static void AddKeyConditions([System.Runtime.InteropServices.In] ref KeyFieldsState a, [System.Runtime.InteropServices.In] TCustomIBCSQLGenerator Self)
		{
			int I;
			Devart.Dac.TKeyAndDataFields LKAndDFs = new Devart.Dac.TKeyAndDataFields();
			// At design time the key fields stand in for the data fields when the conditions are
			// built.
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(Self.FDataSet) & Elrevia.Vcl.TComponentState.csDesigning) != 0)
				LKAndDFs.DataFieldDescs = a.KeyAndDataFields.KeyFieldDescs;
			else
				LKAndDFs.DataFieldDescs = a.KeyAndDataFields.DataFieldDescs;
			int _stop = (a.KeyAndDataFields.KeyFieldDescs !=null ? a.KeyAndDataFields.KeyFieldDescs.Length : 0) - 1;
			for (I = 0; I <= _stop; ++I)
				if (a.KeyAndDataFields.KeyFieldDescs[I].ReadOnly)
				{
					Devart.Dac.TCRFieldDesc[] LDescs = LKAndDFs.DataFieldDescs;
					int LCount = LDescs != null ? LDescs.Length : 0;
					// Array.Resize allocates a new array, so the caller's key array stays
					// unchanged even when it was used as the data list at design time.
					System.Array.Resize(ref LDescs, LCount + 1);
					LDescs[LCount] = a.KeyAndDataFields.KeyFieldDescs[I];
					LKAndDFs.DataFieldDescs = LDescs;
				}
			// With no key fields left, GenerateConditions builds the WHERE text only from the
			// assembled data list, for example data [A, B] plus read-only key ID gives [A, B, ID].
			LKAndDFs.KeyFieldDescs = new Devart.Dac.TCRFieldDesc[0];
			Self.GenerateConditions(Self.FCondSB, Devart.Dac.TStatementType.stUpdate, false, LKAndDFs, -1);
		}

		/// <summary>
		/// Assigns fields to the RETURNING clause of the Insert statement, adding the appropriate ParamInfo item with required field reference and modified flag.
		/// </summary>
		private static void AddReturningField([System.Runtime.InteropServices.In] TCustomIBCSQLGenerator Self, [System.Runtime.InteropServices.In] ref ParamReturnState a, Devart.Dac.TCRFieldDesc FieldDesc)
		{
			// The separator goes before every entry except the first, so ID then NAME produce "ID,
			// NAME".
			if (a.ReturnSB.Length > 0)
				a.ReturnSB.Append(", ");
			a.FieldName = FieldDesc.ActualNameQuoted(Self.SQLInfo(), Self.FDataSet.Options.QuoteNames);
			a.ReturnSB.Append(a.FieldName);
			// Output parameters are registered only when a parameter collection exists. Otherwise
			// only the column text is built.
			if (Self.FParams != null)
			{
				a.Param = Self.FParams.Add() as Devart.Dac.TDAParam;
				// Prefixing RET_ names each returned column after its field.
				a.Param.Name = Self.FDataSetService.QuoteName("RET_" + FieldDesc.Name);
				a.Param.ParamType = Elrevia.Vcl.TParamType.ptOutput;
				a.ParamInfo = Self.FParamsInfo.Add() as Devart.Dac.TDAParamInfo;
				a.ParamInfo.Field = Self.FDataSet.GetField(FieldDesc);
				a.ParamInfo.Old = false;
				// Old false and index -1 link the output value to the current field value instead
				// of a numbered input parameter.
				a.ParamInfo.ParamIndex = -1;
			}
		}

		static TCustomIBCSQLGenerator()
		{
			// Forces the class constructor of the IBCServicesUni unit to run before this class is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCServicesUni).TypeHandle);
		}
	}

	/// <summary>
	/// Local state used as a parameter for nested Conditions filling routine.
	/// </summary>
	internal struct KeyFieldsState
	{
		internal Devart.Dac.TKeyAndDataFields KeyAndDataFields;
		public KeyFieldsState(Devart.Dac.TKeyAndDataFields KeyAndDataFields)
		{
			this.KeyAndDataFields = KeyAndDataFields;
		}
	}

	/// <summary>
	/// Local state used as a parameter for nested routine, assigning Returning fields.
	/// </summary>
	internal struct ParamReturnState
	{
		internal Devart.Dac.TDAParam Param;
		internal Devart.Dac.TDAParamInfo ParamInfo;
		/// <summary>
		/// Also written by the key-generator branch of GenerateInsertSQL, so it holds the most
		/// recently quoted column name.
		/// </summary>
		internal string FieldName;
		/// <summary>
		/// Created and freed by GenerateInsertSQL around its RETURNING loop.
		/// </summary>
		internal System.Text.StringBuilder ReturnSB;
	}
}
