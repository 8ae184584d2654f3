/*
 * Answers metadata requests and builds every answer in one reused in-memory dataset, which is
 * returned to the caller. GetMetaData binds the connection and transaction to an internal record
 * set, trims and lowercases the requested kind, and dispatches it to a per-kind getter. Each
 * getter defines the result columns with AddField inside a Create...Fields method, opens the
 * dataset, allocates a record buffer, appends rows through a helper and rewinds to the first row.
 * Overridable methods list the kinds and their restriction names; seven getters are abstract and
 * six others reject the request by default. Other helpers parse comma-separated type filters,
 * build SQL WHERE fragments and copy values from the server record set into the result.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac {

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public abstract partial class TCRMetaData: IDisposable {

        #region Methods

        /// <summary>
        /// Appends one column description to FMemData's field list. The byte size depends only on
        /// the type code: listed codes get fixed sizes, code 1 reserves ALength + 1 and code 25
        /// reserves (ALength + 1) * 2, and any code not listed takes the size of a pointer. For
        /// example, ALength 50 gives Size 51 under code 1 and 102 under code 25.
        /// </summary>
        protected internal unsafe void AddField([System.Runtime.InteropServices.InAttribute()]
            string AName, int AType, [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)]
            int ALength) {
            TFieldDesc AFieldDescription = new TFieldDesc();
            AFieldDescription.Name = AName;
            AFieldDescription.ActualName = AFieldDescription.Name;
            AFieldDescription.DataType = ((ushort)(AType));
            switch (AType) {
                case 2:
                    AFieldDescription.Size = 1;
                    break;
                case 3:
                    AFieldDescription.Size = 2;
                    break;
                case 4:
                    AFieldDescription.Size = 4;
                    break;
                case 11:
                    AFieldDescription.Size = sizeof(long);
                    break;
                case 5:
                    AFieldDescription.Size = sizeof(long);
                    break;
                case 10:
                    AFieldDescription.Size = 1;
                    break;
                case 8:
                    // sizeof of a non-primitive struct such as TDateTime is only allowed in an
                    // unsafe context, which is why the method is declared unsafe.
                    AFieldDescription.Size = sizeof(Elrevia.Delphi.TDateTime);
                    break;
                case 1:
                    AFieldDescription.Size = (ALength + 1);
                    break;
                case 25:
                    AFieldDescription.Size = (((ALength + 1) 
                                    * 2));
                    break;
                default:
                    AFieldDescription.Size = System.IntPtr.Size;
                    break;
            }
            // Length keeps its default when ALength is not positive, so the -1 passed for numeric
            // and variant columns records no length.
            if ((ALength > 0)) {
                AFieldDescription.Length = ((ushort)(ALength));
            }
            // FieldNo is one more than the value Add returns, so after Fields.Clear the first
            // column gets 1. The helper writes in this class use 1 and 2 for the first two
            // columns, in AddField order.
            AFieldDescription.FieldNo = ((ushort)((FMemData.Fields.Add(AFieldDescription) + 1)));
        }

        /// <summary>
        /// Copies values from FRecordSet's current record into FMemData's current record buffer,
        /// pairing SourceIndices[I] with DestIndices[I]. With Source {1, 3} and Dest {2, 4}, source
        /// field 1 goes to destination field 2 and 3 goes to 4. A null SourceIndices copies
        /// nothing, and DestIndices needs at least as many entries. Only the buffer is written;
        /// appending the row is left to the caller.
        /// </summary>
        protected internal void CopyRecord([System.Runtime.InteropServices.InAttribute()]
            int[] SourceIndices, [System.Runtime.InteropServices.InAttribute()]
            int[] DestIndices) {
            for (int I = 0; (I 
                        < ((SourceIndices != null) 
                            ? SourceIndices.Length
                            : ((int)(0)))); I++) {
                FMemDataHelper[DestIndices[I]] = FRecordSetHelper[SourceIndices[I]];
            }
        }

        /// <summary>
        /// Turns a comma-separated filter into one flag per entry of AllTypes, matching each
        /// trimmed piece case-insensitively by uppercasing both sides. A null or empty filter marks
        /// every type, and names not in AllTypes are ignored. Example: "table, view" against
        /// {TABLE, VIEW, SYNONYM} yields {true, true, false}.
        /// </summary>
        protected internal bool[] ParseTypes([System.Runtime.InteropServices.InAttribute()]
            string ObjectTypes, params string[] AllTypes) {
            int C;
            string S;
            string T;
            int TypeCount = ((AllTypes != null) 
                        ? AllTypes.Length
                        : ((int)(0)));
            bool[] result = new bool[TypeCount];
            if (!System.String.IsNullOrEmpty(ObjectTypes)) {
                for (int I = 0; (I < TypeCount); I++) {
                    result[I] = false;
                }
                T = ObjectTypes;
                do {
                    // Pos is 1-based and returns 0 when no comma remains; that 0 makes this piece
                    // the last and ends the loop. For "table, view" the first pass finds the comma
                    // at 6, takes "table" and keeps the 5 characters after it (" view"); the
                    // second pass finds no comma and takes the rest.
                    C = Elrevia.Delphi.Units.System.Pos(",", T);
                    if ((C > 0)) {
                        S = Elrevia.Delphi.Units.System.Copy(T, 1, (C - 1));
                    } else  {
                        S = T;
                    }
                    S = Devart.Dac.Units.CRFunctions._UpperCase(Elrevia.Vcl.Units.SysUtils.Trim(S));
                    for (int I = 0; (I < TypeCount); I++) {
                        // The break stops at the first match, so if AllTypes holds a name twice
                        // only the first copy's flag is set.
                        if ((System.String.CompareOrdinal(S, Devart.Dac.Units.CRFunctions._UpperCase(AllTypes[I])) == 0)) {
                            result[I] = true;
                            break;
                        }
                    }
                    T = Elrevia.Delphi.Units.System.Copy(T, (C + 1), ((T != null) 
                                        ? (T.Length - C)
                                        : ((int)(0))));
                } while ((C != 0));
            } else  {
                for (int I = 0; (I < TypeCount); I++) {
                    result[I] = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills TypesList with the distinct, uppercased, trimmed pieces of the comma-separated
        /// filter. Sorted is set before any Add, so pieces land in alphabetical order, and
        /// dupIgnore drops repeats: "view, table, view" gives TABLE, VIEW. Empty pieces, such as
        /// those between ",," or after a trailing comma, are skipped.
        /// </summary>
        protected internal void ParseTypes([System.Runtime.InteropServices.InAttribute()]
            string ObjectTypes, TStringList TypesList) {
            TypesList.Clear();
            TypesList.Sorted = true;
            TypesList.Duplicates = TDuplicates.@dupIgnore;
            int I;
            string T;
            string S;
            T = ObjectTypes;
            do {
                I = Elrevia.Delphi.Units.System.Pos(",", T);
                if ((I > 0)) {
                    S = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(T, 1, (I - 1)));
                    // A count of Int32.MaxValue takes everything after the comma and leaves it for
                    // the following passes.
                    T = Elrevia.Delphi.Units.System.Copy(T, (I + 1), System.Int32.MaxValue);
                } else  {
                    S = Elrevia.Vcl.Units.SysUtils.Trim(T);
                }
                if (!System.String.IsNullOrEmpty(S)) {
                    TypesList.Add(Devart.Dac.Units.CRFunctions._UpperCase(S));
                }
            } while ((I != 0));
            // With no usable piece the list receives a single empty string, so callers always see
            // at least one entry.
            if ((TypesList.Count == 0)) {
                TypesList.Add("");
            }
        }

        /// <summary>
        /// Appends a condition on column Name to WhereClause, joining it to any existing text with
        /// AND. Value is normalized through the record set command's SQLInfo, then quoted with
        /// apostrophes, and FOperator sits between the name and the value. With an empty clause,
        /// Name TABLE_NAME and Value emp, the result is TABLE_NAME, then =, then the quoted
        /// normalized value; a second call prepends " AND ". An empty Value adds nothing unless
        /// AddEmpty is set.
        /// </summary>
        protected internal void AddWhere(ref string WhereClause, [System.Runtime.InteropServices.InAttribute()]
            string Name, [System.Runtime.InteropServices.InAttribute()]
            string Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)]
            bool AddEmpty) {
            if ((AddEmpty 
                        || !System.String.IsNullOrEmpty(Value))) {
                string qValue;
                qValue = FRecordSet.GetCommand().SQLInfo.NormalizeName(Value, false, true);
                // This check runs again after normalization: a non-empty Value whose normalized
                // form is empty adds no condition unless AddEmpty is set.
                if ((AddEmpty 
                            || !System.String.IsNullOrEmpty(qValue))) {
                    if (!System.String.IsNullOrEmpty(WhereClause)) {
                        WhereClause = (WhereClause + " AND ");
                    }
                    // Branches on the raw Value. With AddEmpty set, an empty Value produces Name
                    // IS NULL instead of a comparison against an empty quoted string.
                    if (!System.String.IsNullOrEmpty(Value)) {
                        WhereClause = (((((WhereClause + Name) 
                                        + " ") 
                                        + FOperator) 
                                        + " ") 
                                        + Devart.Dac.Units.CRFunctions._QuotedStr(qValue, '\x27'));
                    } else  {
                        WhereClause = (WhereClause + Name + " IS NULL");
                    }
                }
            }
        }

        /// <summary>
        /// Maps a kind name to its getter by exact ordinal comparison, so MetaDataKind must already
        /// be trimmed and lowercased, as GetMetaData does. An empty name or metadatakinds lists the
        /// kinds. Any name outside the fifteen handled here raises SUnsupportedMetaDataKind. Six of
        /// the handled kinds raise the same error unless a subclass overrides their getter.
        /// </summary>
        protected internal virtual TData InternalGetMetaData([System.Runtime.InteropServices.InAttribute()]
            string MetaDataKind, TStrings Restrictions) {
            TData result;
            if ((System.String.IsNullOrEmpty(MetaDataKind) 
                        || (System.String.CompareOrdinal(MetaDataKind, "metadatakinds") == 0))) {
                result = GetMetaDataKinds();
            } else  {
                if ((System.String.CompareOrdinal(MetaDataKind, "restrictions") == 0)) {
                    result = GetRestrictions(Restrictions);
                } else  {
                    if ((System.String.CompareOrdinal(MetaDataKind, "tables") == 0)) {
                        result = GetTables(Restrictions);
                    } else  {
                        if ((System.String.CompareOrdinal(MetaDataKind, "columns") == 0)) {
                            result = GetColumns(Restrictions);
                        } else  {
                            if ((System.String.CompareOrdinal(MetaDataKind, "procedures") == 0)) {
                                result = GetProcedures(Restrictions);
                            } else  {
                                if ((System.String.CompareOrdinal(MetaDataKind, "procedureparameters") == 0)) {
                                    result = GetProcedureParameters(Restrictions);
                                } else  {
                                    if ((System.String.CompareOrdinal(MetaDataKind, "indexes") == 0)) {
                                        result = GetIndexes(Restrictions);
                                    } else  {
                                        if ((System.String.CompareOrdinal(MetaDataKind, "indexcolumns") == 0)) {
                                            result = GetIndexColumns(Restrictions);
                                        } else  {
                                            if ((System.String.CompareOrdinal(MetaDataKind, "constraints") == 0)) {
                                                result = GetConstraints(Restrictions);
                                            } else  {
                                                if ((System.String.CompareOrdinal(MetaDataKind, "databases") == 0)) {
                                                    result = GetDatabases(Restrictions);
                                                } else  {
                                                    if ((System.String.CompareOrdinal(MetaDataKind, "datatypes") == 0)) {
                                                        result = GetDataTypes(Restrictions);
                                                    } else  {
                                                        if ((System.String.CompareOrdinal(MetaDataKind, "users") == 0)) {
                                                            result = GetUsers(Restrictions);
                                                        } else  {
                                                            if ((System.String.CompareOrdinal(MetaDataKind, "roles") == 0)) {
                                                                result = GetRoles(Restrictions);
                                                            } else  {
                                                                if ((System.String.CompareOrdinal(MetaDataKind, "userdefinedtypes") == 0)) {
                                                                    result = GetUDTs(Restrictions);
                                                                } else  {
                                                                    if ((System.String.CompareOrdinal(MetaDataKind, "packages") == 0)) {
                                                                        result = GetPackages(Restrictions);
                                                                    } else  {
                                                                        throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clears and redefines FMemData's columns. InitFields is called explicitly because the
        /// constructor turns AutoInitFields off. Every Create...Fields method follows the same
        /// clear, add, init order.
        /// </summary>
        protected internal virtual void CreateMetaDataKindsFields() {
            FMemData.Fields.Clear();
            AddField("METADATA_NAME", ((int)(TDBDataType.@dtString)), 50);
            FMemData.InitFields();
        }

        /// <summary>
        /// The names are mixed case; GetRestrictions lowercases them before looking up
        /// restrictions. Sort runs after every Add, so the list comes back alphabetical. The six
        /// kinds whose getters only raise an error by default are not listed.
        /// </summary>
        protected internal virtual void InternalGetMetaDataKindsList(TStringList List) {
            List.Clear();
            List.Add("MetaDataKinds");
            List.Add("Restrictions");
            List.Add("Tables");
            List.Add("Columns");
            List.Add("Procedures");
            List.Add("ProcedureParameters");
            List.Add("Indexes");
            List.Add("IndexColumns");
            List.Add("Constraints");
            List.Sort();
        }

        /// <summary>
        /// Builds a one-column result with one row per listed kind. Columns are defined before
        /// Open, the buffer is allocated after Open, and each row follows InitRecord, set,
        /// AppendRecord. The returned object is FMemData itself, so the next request on this
        /// instance redefines and refills the same dataset.
        /// </summary>
        protected internal virtual TData GetMetaDataKinds() {
            int I;
            TData result;
            TStringList MetaDataKindsList = new TStringList();
            try {
                GetMetaDataKindsList(MetaDataKindsList);
                CreateMetaDataKindsFields();
                FMemData.Open();
                result = FMemData;
                FMemDataHelper.AllocBuffer();
                for (I = 0; (I 
                            <= (MetaDataKindsList.Count - 1)); I++) {
                    FMemDataHelper.InitRecord();
                    FMemDataHelper[1] = MetaDataKindsList.get_Strings(I);
                    FMemDataHelper.AppendRecord();
                }
                // Rewinds so that the caller reads from the first row.
                FMemData.SetToBegin();
            } finally {
                // Only the temporary list is freed; FMemData stays owned by this instance.
                MetaDataKindsList.Free();
            }
            return result;
        }

        /// <summary>
        /// Two string columns: the kind, and one restriction name per row. GetRestrictions writes
        /// them as fields 1 and 2.
        /// </summary>
        protected internal virtual void CreateRestrictionsFields() {
            FMemData.Fields.Clear();
            AddField("METADATA_NAME", ((int)(TDBDataType.@dtString)), 50);
            AddField("RESTRICTION_NAME", ((int)(TDBDataType.@dtString)), 50);
            FMemData.InitFields();
        }

        /// <summary>
        /// Lists the restriction names each kind accepts; MetaDataKind must be lowercase. Any kind
        /// not matched here, including metadatakinds and the six kinds unsupported by default,
        /// leaves the list empty after Clear and so produces no restriction rows.
        /// </summary>
        protected internal virtual void InternalGetRestrictionsList(TStringList List, [System.Runtime.InteropServices.InAttribute()]
            string MetaDataKind) {
            List.Clear();
            if ((System.String.CompareOrdinal(MetaDataKind, "restrictions") == 0)) {
                List.Add("METADATA_NAME");
            } else  {
                if ((System.String.CompareOrdinal(MetaDataKind, "tables") == 0)) {
                    List.Add("TABLE_CATALOG");
                    List.Add("TABLE_SCHEMA");
                    List.Add("TABLE_NAME");
                    List.Add("TABLE_TYPE");
                } else  {
                    if ((System.String.CompareOrdinal(MetaDataKind, "columns") == 0)) {
                        List.Add("TABLE_CATALOG");
                        List.Add("TABLE_SCHEMA");
                        List.Add("TABLE_NAME");
                        List.Add("COLUMN_NAME");
                    } else  {
                        if ((System.String.CompareOrdinal(MetaDataKind, "procedures") == 0)) {
                            List.Add("PROCEDURE_CATALOG");
                            List.Add("PROCEDURE_SCHEMA");
                            List.Add("PROCEDURE_NAME");
                            List.Add("PROCEDURE_TYPE");
                        } else  {
                            if ((System.String.CompareOrdinal(MetaDataKind, "procedureparameters") == 0)) {
                                List.Add("PROCEDURE_CATALOG");
                                List.Add("PROCEDURE_SCHEMA");
                                List.Add("PROCEDURE_NAME");
                                List.Add("PARAMETER_NAME");
                            } else  {
                                if ((System.String.CompareOrdinal(MetaDataKind, "indexes") == 0)) {
                                    List.Add("TABLE_CATALOG");
                                    List.Add("TABLE_SCHEMA");
                                    List.Add("TABLE_NAME");
                                    List.Add("INDEX_NAME");
                                } else  {
                                    if ((System.String.CompareOrdinal(MetaDataKind, "indexcolumns") == 0)) {
                                        List.Add("TABLE_CATALOG");
                                        List.Add("TABLE_SCHEMA");
                                        List.Add("TABLE_NAME");
                                        List.Add("INDEX_NAME");
                                    } else  {
                                        if ((System.String.CompareOrdinal(MetaDataKind, "constraints") == 0)) {
                                            List.Add("TABLE_CATALOG");
                                            List.Add("TABLE_SCHEMA");
                                            List.Add("TABLE_NAME");
                                            List.Add("CONSTRAINT_NAME");
                                            List.Add("CONSTRAINT_TYPE");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With a METADATA_NAME restriction, lists only that kind's restrictions; without one,
        /// walks every listed kind. In the first case column 1 holds the lowercased kind, and in
        /// the second it holds the kind exactly as listed, for example tables versus Tables.
        /// </summary>
        protected internal virtual TData GetRestrictions(TStrings Restrictions) {
            int I;
            int J;
            TStringList MetaDataKindsList;
            TStringList RestrictionsList;
            TData result;
            // The kind is read from the METADATA_NAME entry of Restrictions, which must not be
            // null. It is trimmed and lowercased to match the names InternalGetRestrictionsList
            // compares against.
            string MetaDataKind = Devart.Dac.Units.CRFunctions._LowerCase(Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("METADATA_NAME")));
            CreateRestrictionsFields();
            FMemData.Open();
            FMemDataHelper.AllocBuffer();
            RestrictionsList = new TStringList();
            try {
                if (!System.String.IsNullOrEmpty(MetaDataKind)) {
                    // GetRestrictionsList replaces the list's contents through Assign, so reusing
                    // RestrictionsList for each kind does not accumulate names.
                    GetRestrictionsList(RestrictionsList, MetaDataKind);
                    for (I = 0; (I 
                                <= (RestrictionsList.Count - 1)); I++) {
                        FMemDataHelper.InitRecord();
                        FMemDataHelper[1] = MetaDataKind;
                        FMemDataHelper[2] = RestrictionsList.get_Strings(I);
                        FMemDataHelper.AppendRecord();
                    }
                } else  {
                    MetaDataKindsList = new TStringList();
                    try {
                        GetMetaDataKindsList(MetaDataKindsList);
                        for (I = 0; (I 
                                    <= (MetaDataKindsList.Count - 1)); I++) {
                            GetRestrictionsList(RestrictionsList, Devart.Dac.Units.CRFunctions._LowerCase(MetaDataKindsList.get_Strings(I)));
                            for (J = 0; (J 
                                        <= (RestrictionsList.Count - 1)); J++) {
                                FMemDataHelper.InitRecord();
                                FMemDataHelper[1] = MetaDataKindsList.get_Strings(I);
                                FMemDataHelper[2] = RestrictionsList.get_Strings(J);
                                FMemDataHelper.AppendRecord();
                            }
                        }
                    } finally {
                        MetaDataKindsList.Free();
                    }
                }
            } finally {
                RestrictionsList.Free();
            }
            // Rewinding and returning come after the finally blocks, so an exception raised while
            // building rows skips them and propagates.
            FMemData.SetToBegin();
            result = FMemData;
            return result;
        }

        /// <summary>
        /// Column order fixes the field numbers: TABLE_CATALOG is 1, TABLE_SCHEMA 2, TABLE_NAME 3
        /// and TABLE_TYPE 4.
        /// </summary>
        protected internal virtual void CreateTablesFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_TYPE", ((int)(TDBDataType.@dtString)), 50);
            FMemData.InitFields();
        }

        /// <summary>
        /// Eleven columns. POSITION is field 5, and DEFAULT_VALUE is field 11 and the only variant
        /// column. The -1 lengths leave Length unset on the numeric and variant columns.
        /// </summary>
        protected internal virtual void CreateColumnsFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("COLUMN_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("POSITION", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DATA_TYPE", ((int)(TDBDataType.@dtString)), 50);
            AddField("DATA_LENGTH", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DATA_PRECISION", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DATA_SCALE", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("NULLABLE", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DEFAULT_VALUE", ((int)(TDBDataType.@dtVariant)), -1);
            FMemData.InitFields();
        }

        protected internal virtual void CreateProceduresFields() {
            FMemData.Fields.Clear();
            AddField("PROCEDURE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("PROCEDURE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("PROCEDURE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("PROCEDURE_TYPE", ((int)(TDBDataType.@dtString)), 50);
            FMemData.InitFields();
        }

        /// <summary>
        /// DIRECTION holds at most 10 characters; the numeric columns again pass -1.
        /// </summary>
        protected internal virtual void CreateProcedureParametersFields() {
            FMemData.Fields.Clear();
            AddField("PROCEDURE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("PROCEDURE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("PROCEDURE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("PARAMETER_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("POSITION", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DIRECTION", ((int)(TDBDataType.@dtString)), 10);
            AddField("DATA_TYPE", ((int)(TDBDataType.@dtString)), 50);
            AddField("DATA_LENGTH", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DATA_PRECISION", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("DATA_SCALE", ((int)(TDBDataType.@dtInt32)), -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// The index catalog and schema are separate from the table's, as fields 4 and 5.
        /// INDEX_NAME is field 6, and UNIQUE is an integer at field 7.
        /// </summary>
        protected internal virtual void CreateIndexesFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("UNIQUE", ((int)(TDBDataType.@dtInt32)), -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// COLUMN_NAME and COLUMN_POSITION follow the index columns as fields 7 and 8; SORT_ORDER
        /// holds at most 4 characters.
        /// </summary>
        protected internal virtual void CreateIndexColumnsFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("COLUMN_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("COLUMN_POSITION", ((int)(TDBDataType.@dtInt32)), -1);
            AddField("SORT_ORDER", ((int)(TDBDataType.@dtString)), 4);
            FMemData.InitFields();
        }

        /// <summary>
        /// Eight string columns, with the index columns after the constraint ones as fields 6 to 8.
        /// </summary>
        protected internal virtual void CreateConstraintsFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("TABLE_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("CONSTRAINT_NAME", ((int)(TDBDataType.@dtString)), 100);
            AddField("CONSTRAINT_TYPE", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_CATALOG", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_SCHEMA", ((int)(TDBDataType.@dtString)), 100);
            AddField("INDEX_NAME", ((int)(TDBDataType.@dtString)), 100);
            FMemData.InitFields();
        }

        /// <summary>
        /// Raises SUnsupportedMetaDataKind, as the other optional getters below do. A subclass
        /// supports the kind by overriding the getter, and CreateDatabasesFields provides a
        /// one-column layout it can fill.
        /// </summary>
        protected internal virtual TData GetDatabases(TStrings Restrictions) {
            throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
        }

        protected internal virtual void CreateDatabasesFields() {
            FMemData.Fields.Clear();
            AddField("DATABASE_NAME", ((int)(TDBDataType.@dtString)), 100);
            FMemData.InitFields();
        }

        protected internal virtual TData GetDataTypes(TStrings Restrictions) {
            throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
        }

        protected internal virtual TData GetUsers(TStrings Restrictions) {
            throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
        }

        protected internal virtual TData GetRoles(TStrings Restrictions) {
            throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
        }

        protected internal virtual TData GetUDTs(TStrings Restrictions) {
            throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
        }

        protected internal virtual TData GetPackages(TStrings Restrictions) {
            throw new System.Exception(DAConsts.SUnsupportedMetaDataKind);
        }

        /// <summary>
        /// Called once from the constructor to create the record set that runs server queries.
        /// </summary>
        protected internal abstract TCRRecordSet CreateRecordSet();

        /// <summary>
        /// Each abstract getter receives Restrictions exactly as passed to GetMetaData and returns
        /// the filled result set.
        /// </summary>
        protected internal abstract TData GetTables(TStrings Restrictions);

        protected internal abstract TData GetColumns(TStrings Restrictions);

        protected internal abstract TData GetProcedures(TStrings Restrictions);

        protected internal abstract TData GetProcedureParameters(TStrings Restrictions);

        protected internal abstract TData GetIndexes(TStrings Restrictions);

        protected internal abstract TData GetIndexColumns(TStrings Restrictions);

        protected internal abstract TData GetConstraints(TStrings Restrictions);
        /// <summary>
        /// CreateRecordSet is virtual and is called here, so the subclass override runs before the
        /// subclass constructor body and cannot rely on fields that body sets. Both helpers wrap a
        /// dataset, so each dataset has to exist before its helper is created.
        /// </summary>
        public TCRMetaData() {
            this.FMemData = new TMemData();
            // Kept off so that fields are initialized only when a Create...Fields method calls
            // InitFields after adding its columns.
            this.FMemData.AutoInitFields = false;
            this.FRecordSet = CreateRecordSet();
            this.FRecordSet.SetProp(22, true);
            this.FRecordSet.SetProp(27, false);
            this.FMemDataHelper = new TDataHelper(FMemData);
            this.FRecordSetHelper = new TDataHelper(FRecordSet);
            // The default comparison operator, which AddWhere places between column name and
            // value.
            this.FOperator = "=";
        }

        /// <summary>
        /// Frees the helpers before the datasets they wrap. Disposed_ makes a second call do
        /// nothing.
        /// </summary>
        public virtual void Dispose() {
            if (!Disposed_) {
                FMemDataHelper.Free();
                FRecordSetHelper.Free();
                FRecordSet.Free();
                FMemData.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Binds the connection and transaction to the shared record set before dispatch, so the
        /// getters and AddWhere work against them. The kind is trimmed and lowercased, so " Tables
        /// " resolves to tables; Restrictions is passed through unchanged.
        /// </summary>
        public virtual TData GetMetaData(TCRConnection Connection, TCRTransaction Transaction, [System.Runtime.InteropServices.InAttribute()]
            string MetaDataKind, TStrings Restrictions) {
            FRecordSet.SetConnection(Connection);
            FRecordSet.SetTransaction(Transaction);
            TData result;
            result = InternalGetMetaData(Devart.Dac.Units.CRFunctions._LowerCase(Elrevia.Vcl.Units.SysUtils.Trim(MetaDataKind)), Restrictions);
            return result;
        }

        /// <summary>
        /// Fills a temporary TStringList through the overridable method, then copies it into the
        /// caller's list with Assign, so any TStrings descendant can receive the names.
        /// </summary>
        public void GetMetaDataKindsList(TStrings List) {
            TStringList AList = new TStringList();
            try {
                InternalGetMetaDataKindsList(AList);
                List.Assign(AList);
            } finally {
                AList.Free();
            }
        }

        /// <summary>
        /// Uses the same copy pattern, trimming and lowercasing the kind so that mixed-case names
        /// from the kinds list match the comparisons.
        /// </summary>
        public void GetRestrictionsList(TStrings List, [System.Runtime.InteropServices.InAttribute()]
            string MetaDataKind) {
            TStringList AList = new TStringList();
            try {
                InternalGetRestrictionsList(AList, Devart.Dac.Units.CRFunctions._LowerCase(Elrevia.Vcl.Units.SysUtils.Trim(MetaDataKind)));
                List.Assign(AList);
            } finally {
                AList.Free();
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// The single in-memory dataset that the getters in this class fill and return; its columns
        /// are redefined on every request.
        /// </summary>
        protected internal TMemData FMemData;

        /// <summary>
        /// Writes values into FMemData's current record by field number, counting from 1 in
        /// AddField order.
        /// </summary>
        protected internal TDataHelper FMemDataHelper;

        /// <summary>
        /// Created by CreateRecordSet; it holds the connection and transaction set by GetMetaData
        /// and supplies the command AddWhere normalizes names with.
        /// </summary>
        protected internal TCRRecordSet FRecordSet;

        /// <summary>
        /// Reads values from FRecordSet's current record for CopyRecord.
        /// </summary>
        protected internal TDataHelper FRecordSetHelper;

        protected internal string FOperator;

        /// <summary>
        /// Set by Dispose so that the owned objects are not freed twice.
        /// </summary>
        protected internal bool Disposed_;
        #endregion
        #region Core System Methods

        /*
        * Free
        */
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        /*
        * ClassType
        */
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /*
        * ClassName
        */
        public static string ClassName(TCRMetaData.CRMetaDataFactory Self) {
            // Class-level queries take the factory, which serves as the class reference for this
            // type, and delegate to TObjectHelper.
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        /*
        * ClassNameIs
        */
        public static bool ClassNameIs(TCRMetaData.CRMetaDataFactory Self, [System.Runtime.InteropServices.InAttribute()]
            string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        /*
        * ClassParent
        */
        public static Elrevia.Delphi.ClassReference ClassParent(TCRMetaData.CRMetaDataFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        /*
        * ClassInfo
        */
        public static System.Type ClassInfo(TCRMetaData.CRMetaDataFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        /*
        * InheritsFrom
        */
        public static bool InheritsFrom(TCRMetaData.CRMetaDataFactory Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        /*
        * MethodAddress
        */
        public static System.Reflection.MemberInfo MethodAddress(TCRMetaData.CRMetaDataFactory Self, [System.Runtime.InteropServices.InAttribute()]
            string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        /*
        * MethodName
        */
        public static string MethodName(TCRMetaData.CRMetaDataFactory Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        /*
        * FieldAddress
        */
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()]
            string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /*
        * Dispatch
        */
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /*
        * System initialization
        */
        static TCRMetaData() {
            // Forces the CRAccess unit's static initialization to run before this type is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
        }

        #endregion
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class CRMetaDataFactory : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// The single shared factory, created in the static constructor.
            /// </summary>
            public static CRMetaDataFactory Instance;
            public static CRMetaDataFactory CRMetaDataTypeInfo => Instance;
            public CRMetaDataFactory()
            {
                // Records the type handle this factory stands for.
                FInstanceTypeHandle = typeof(TCRMetaData).TypeHandle;
            }
            static CRMetaDataFactory()
            {
                Instance = new CRMetaDataFactory();
                // Also runs TCRMetaData's static constructor, which in turn initializes the
                // CRAccess unit.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRMetaData).TypeHandle);
            }
            public virtual object CreateInstance() { return global::System.Activator.CreateInstance(typeof(TCRMetaData)); }
        }
    }
}
