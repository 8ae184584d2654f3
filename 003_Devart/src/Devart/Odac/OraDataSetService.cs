/*
 * Connects an Oracle dataset to its update machinery: it creates the Oracle updater and SQL
 * generator, picks the identity, key-generator and hidden fields from ROWID columns and key
 * settings, and writes Oracle-specific field types and values into XML. SetProp stores the key
 * sequence, sequence mode and scrollable-cursor settings, which later drive
 * DetectKeyGeneratorField and DetectCanModify. The private static helpers describe the columns of
 * the tables a query uses through dictionary views: DescribeTableColumns runs first, and when some
 * tables yield no rows DescribeSynonyms swaps them for their synonym targets, then
 * ResolveDBLinkSchemas fills in schemas for tables reached over DB links. All three share one
 * UserTableInfo record, using bits in each table's Flag to track which tables are still pending
 * and which are already in the current batch.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;

using Elrevia.Vcl;
using Devart.Dac;
using static Devart.Odac.Units.OraClasses;

namespace Devart.Odac
{
  [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraServices")]
  public partial class OraDataSetService : TDADataSetService
  {
    /// <summary>
    /// Typed copy of the current updater, kept in step by SetDataSetUpdater; it is null when the
    /// updater is not an OraDataSetUpdaterBase.
    /// </summary>
    protected internal OraDataSetUpdaterBase FUpdater;
    /// <summary>
    /// Key sequence name, already normalized by SetProp; a blank value turns off
    /// DetectKeyGeneratorField.
    /// </summary>
    protected internal string FKeySequence;
    protected internal SequenceModeValue FSequenceMode;
    /// <summary>
    /// Set through SetProp; when true, DetectCanModify always returns false.
    /// </summary>
    protected internal bool FScrollableCursor;
    /// <summary>
    /// Reads property 1026 from the record set's command and converts the returned variant to bool.
    /// </summary>
    protected internal bool GetTemporaryLobUpdate()
    {
      bool Result;
      object V = null;
      GetIRecordSet().GetCommand().GetProp(1026, ref V);
      Result = VariantHelper.op_Implicit(V);
      return Result;
    }
    protected internal override void CreateDataSetUpdater()
    {
      // Goes through SetDataSetUpdater rather than the base field, so FUpdater is filled as well.
      SetDataSetUpdater(new OraDataSetUpdaterBase(this));
    }
    protected internal override void SetDataSetUpdater(TDataSetUpdater Value)
    {
      base.SetDataSetUpdater(Value);
      // A type test and cast instead of a direct cast, so an updater of another class leaves
      // FUpdater null and does not throw.
      FUpdater = (Value is OraDataSetUpdaterBase ? ((OraDataSetUpdaterBase)Value) : null);
    }
    protected internal override void CreateSQLGenerator()
    {
      SetSQLGenerator(new BaseSqlGenerator(this));
    }
    /// <summary>
    /// Returns the first field whose actual name equals ROWID, ignoring case, that belongs to the
    /// updating table. Returns null when there is no such field.
    /// </summary>
    protected internal override TCRFieldDesc DetectIdentityField()
    {
      TCRFieldDesc Result;
      int i = 0;
      OraRecordSet Desc = null;
      TCRFieldDesc Field = null;
      Desc = GetIRecordSet() as OraRecordSet;
      for (i = 0; i <= Desc.FieldCount - 1; i++)
      {
        Field = Desc.Fields[i] as TCRFieldDesc;
        if ((Elrevia.Vcl.Units.SysUtils.CompareText(Field.ActualName, "ROWID") == 0) && object.Equals(Field.TableInfo, UpdatingTableInfo))
        {
          Result = Field;
          return Result;
        }
      }
      Result = null;
      return Result;
    }
    protected internal override TField DetectKeyGeneratorField()
    {
      TField Result;
      // A key field is chosen only when a non-blank sequence is set and the dataset has key
      // fields.
      if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(FKeySequence)) && !string.IsNullOrEmpty(GetKeyFields()))
      {
        string FieldName;
        int Pos = 1;
        // Pos starts at 1, so only the first name in the list is read; for key fields "ID;CODE"
        // this gives "ID".
        FieldName = Elrevia.Vcl.Units.Db.ExtractFieldName(GetKeyFields(), ref Pos);
        Result = FDataSet.FindField(FieldName);
      }
      else
        Result = null;
      return Result;
    }
    /// <summary>
    /// Gathers every ROWID column that has a TField, from any table, into a growing array. The
    /// result stays null, not empty, when there are none.
    /// </summary>
    protected internal override TField[] DetectHiddenFields()
    {
      TField[] Result;
      int i = 0;
      OraRecordSet Desc = null;
      TCRFieldDesc Field = null;
      TField F = null;
      Result = null;
      Desc = GetIRecordSet() as OraRecordSet;
      for (i = 0; i <= Desc.FieldCount - 1; i++)
      {
        Field = Desc.Fields[i] as TCRFieldDesc;
        if (Elrevia.Vcl.Units.SysUtils.CompareText(Field.ActualName, "ROWID") == 0)
        {
          F = FDataSet.GetField(Field);
          if (F != null)
          {
            // Grows the array by one slot, starting from zero when it is still null, so the next
            // line writes into the new last slot.
            Array.Resize(ref Result, (Result != null ? Result.Length : 0) + 1);
            Result[(Result != null ? Result.Length : 0) - 1] = F;
          }
        }
      }
      return Result;
    }
    protected internal override bool DetectCanModify()
    {
      bool Result;
      // A scrollable cursor always makes the result false. Otherwise the result is false only when
      // the base check fails and the dataset is read-only, or in compatibility mode with no
      // insert, update or delete SQL, or when no field can be modified. If the base check passes,
      // the result is true.
      if (((!base.DetectCanModify() && (
         FDataSet.ReadOnly || ((CompatibilityMode()) && ((FDataSet.SQLInsert.Count <= 0) && (FDataSet.SQLUpdate.Count <= 0) && (FDataSet.SQLDelete.Count <= 0)))
         || (!FIsAnyFieldCanBeModified)
       ))) || (FScrollableCursor))
      {
        Result = false;
      }
      else
      {
        Result = true;
      }
      return Result;
    }
    /// <summary>
    /// Always false for this service.
    /// </summary>
    protected internal override bool ExtFieldsInfoIsInternal()
    {
      bool Result;
      Result = false;
      return Result;
    }
    /// <summary>
    /// This and the wrappers that follow return the base result unchanged, exposing those members
    /// as protected internal.
    /// </summary>
    protected internal TCRCommand GetICommand()
    {
      TCRCommand Result;
      Result = base.GetICommand();
      return Result;
    }
    protected internal void CheckIRecordSet()
    {
      base.CheckIRecordSet();
    }
    protected internal TCustomDAConnection UsedConnection()
    {
      TCustomDAConnection Result;
      Result = base.UsedConnection();
      return Result;
    }
    protected internal bool IsFullRefresh()
    {
      bool Result;
      Result = base.IsFullRefresh();
      return Result;
    }
    protected internal bool IsDMLRefresh()
    {
      bool Result;
      Result = base.IsDMLRefresh();
      return Result;
    }
    protected internal bool IsInCacheProcessing()
    {
      bool Result;
      Result = base.IsInCacheProcessing();
      return Result;
    }
    protected internal string GetKeyFields()
    {
      string Result;
      Result = base.GetKeyFields();
      return Result;
    }
    protected internal bool IsAutoCommit()
    {
      bool Result;
      Result = base.IsAutoCommit();
      return Result;
    }
    /// <summary>
    /// Returns false here; DetectCanModify reads it to decide whether empty insert, update and
    /// delete SQL make the dataset read-only.
    /// </summary>
    protected internal virtual bool CompatibilityMode()
    {
      bool Result;
      Result = false;
      return Result;
    }
    protected internal override TField.FieldClass GetFieldClass(TFieldType FieldType)
    {
      TField.FieldClass Result;
      Result = base.GetFieldClass(FieldType);
      return Result;
    }
    /// <summary>
    /// Always reports true and leaves PSKeyFields unchanged.
    /// </summary>
    protected internal override bool PreventPSKeyFields(ref string PSKeyFields)
    {
      bool Result;
      Result = true;
      return Result;
    }
    protected internal override void WriteFieldXMLDataType(TField Field, TFieldDesc FieldDesc, [In] string FieldAlias, XmlTextWriter XMLWriter)
    {
      // First works out the maxLength used for the first group of types, then writes the
      // attributes for each type group.
      int Length = 0;
      switch (FieldDesc.DataType)
      {
        case 109:
        case 110:
        case 111:
        case 115:
        case 112:
        case 113:
          // A nonzero scale adds one character to the length: a field of length 10 with scale 2
          // gets maxLength 11.
          Length = FieldDesc.Length;
          if (FieldDesc.Scale != 0)
          {
            Length = Length + 1;
          }
          break;
        case 103:
        case 104:
        case 105:
        case 116:
        case 123:
        case 102:
          Length = 50;
          break;
      }
      // Types matched here get fixed attributes. The long groups report the maximum 32-bit length
      // whatever Length holds.
      switch (FieldDesc.DataType)
      {
        case 109:
        case 110:
        case 111:
        case 112:
        case 113:
        case 115:
          XMLWriter.WriteAttributeString("dt:type", "string");
          XMLWriter.WriteAttributeString("dt:maxLength", Elrevia.Vcl.Units.SysUtils.IntToStr(Length));
          XMLWriter.WriteAttributeString("rs:dbtype", "str");
          break;
        case 102:
        case 104:
          XMLWriter.WriteAttributeString("dt:type", "bin.hex");
          XMLWriter.WriteAttributeString("dt:maxLength", "2147483647");
          XMLWriter.WriteAttributeString("rs:long", "true");
          break;
        case 103:
        case 105:
        case 116:
        case 123:
          XMLWriter.WriteAttributeString("dt:type", "string");
          XMLWriter.WriteAttributeString("dt:maxLength", "2147483647");
          // Type 123 is written without the rs:dbtype attribute; the other three types in this
          // group get it.
          if (FieldDesc.DataType != 123)
          {
            XMLWriter.WriteAttributeString("rs:dbtype", "str");
          }
          XMLWriter.WriteAttributeString("rs:long", "true");
          break;
        // Other types are handled by the base writer and return at once, so the maybenull
        // attribute below is written only for the types handled above.
        default:
          base.WriteFieldXMLDataType(Field, FieldDesc, FieldAlias, XMLWriter);
          return;
      }
      // The field is marked non-nullable only when it is required and also writable.
      if ((Field.Required) && (!Field.ReadOnly))
      {
        XMLWriter.WriteAttributeString("rs:maybenull", "false");
      }
    }

    protected internal override string GetFieldXMLValue(TField Field, TFieldDesc FieldDesc)
    {
      unsafe {
      string Result;
      TBlob Blob = null;
      PPieceHeader P = IntPtr.Zero;
      System.Text.StringBuilder StringValue = null;
      byte[] aBuf = null;
      byte[] aHex = null;
      // Types 102 and 104 are written as hex text built from every piece of the blob. Types 103,
      // 105 and 123 use the blob's wide-string value, and the rest go to the base class.
      switch (FieldDesc.DataType)
      {
        case 102:
        case 104:
            Blob = FDataSet.GetBlob(Field);
          P = Blob.FirstPiece();
          StringValue = new System.Text.StringBuilder();
          try
          {
            // Walks the blob's linked list of pieces until the next pointer is null. Each piece's
            // data starts right after its header and holds Used bytes.
            while ((nint)P != System.IntPtr.Zero)
            {
              // Both buffers are resized to the size of each piece, so the encoding below covers
              // only the current piece's bytes.
              if (aBuf != null)
                Array.Resize<byte>(ref aBuf, P.Used);
              else
                aBuf = new byte[P.Used];
              System.Runtime.InteropServices.Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)P, sizeof(TPieceHeader)), aBuf, 0, P.Used);
              if (aHex != null)
                Array.Resize<byte>(ref aHex, aBuf.Length << 1);
              else
                aHex = new byte[aBuf.Length << 1];
              // Each byte becomes two hex characters, so a 3-byte piece adds 6 characters to the
              // result.
              Elrevia.Vcl.Units.Classes.BinToHex(aBuf, 0, ref aHex, 0, aBuf.Length);
              StringValue.Append(System.Text.Encoding.Default.GetString(aHex));

              P = P.Next;
            }
            Result = StringValue.ToString();
          }
          finally
          {
            // Frees the builder even if reading a piece throws, after the result string has been
            // taken.
            Elrevia.Delphi.TObjectHelper.Free(StringValue);
          }
          break;
        case 103:
        case 105:
        case 123:
            Blob = FDataSet.GetBlob(Field);
            Result = Blob.AsWideString;
          break;
        default:
          Result = base.GetFieldXMLValue(Field, FieldDesc);
          break;
      }
      return Result;
    }
    }
    protected internal TField KeyGeneratorField
    {
      get
      {
        TField Result;
        Result = FKeyGeneratorField;
        return Result;
      }
    }
    /// <summary>
    /// Returns true for the three properties handled here and stores each one in its field. Any
    /// other property goes to the base, whose result is returned.
    /// </summary>
    public override bool SetProp(int Prop, [In] [Variant] object Value)
    {
      bool Result;
      Result = true;
      switch (Prop)
      {
        case 101:
          // The sequence name is normalized when it is stored, so later uses see the same form.
          FKeySequence = OCISQLInfo.NormalizeName(VariantHelper.op_Implicit(Value), false, false);
          break;
        case 102:
          FSequenceMode = (SequenceModeValue)Value;
          break;
        case 1013:
          FScrollableCursor = VariantHelper.op_Implicit(Value);
          break;
        default:
          Result = base.SetProp(Prop, Value);
          break;
      }
      return Result;
    }
    /// <summary>
    /// Always true for this service.
    /// </summary>
    public override bool NeedParamValuesOnPrepare()
    {
      bool Result = false;
      Result = true;
      return Result;
    }
    public OraDataSetService(TMemDataSet AOwner) : base(AOwner) {}
    /// <summary>
    /// Forces the class constructor of the OraServices unit type to run before this class is used.
    /// </summary>
    static OraDataSetService()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServices).TypeHandle);
    }
    /// <summary>
    /// Returns "@" plus the link name, or null for an empty link, which joins as an empty string.
    /// </summary>
    private static string GetDBLinkSuffix(string DBLink)
      {
      string result = default;
        if (!string.IsNullOrEmpty(DBLink))
          result = "@" + DBLink;
      return result;
      }
    /// <summary>
    /// With the old behavior on, trailing blanks are trimmed, a value wrapped in single quotes is
    /// unquoted, and in NUMBER defaults the first '.' is changed to the local decimal separator.
    /// Otherwise the value comes back unchanged.
    /// </summary>
    private static string GetDefaultExpression(string Value, string DataType)
      {
      string result = default;
      if (Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior)
      {
        int Pos;
        string s;
        result = Elrevia.Vcl.Units.SysUtils.TrimRight(Value);
        s = Devart.Dac.Units.CRFunctions._DequotedStr(result, '\'');
        // Unquotes only when re-quoting the dequoted text gives back the exact original, so
        // "'abc'" becomes "abc" while text with extra characters outside the quotes stays as it
        // is.
        if (!string.Equals(result ?? "", s ?? "") && string.Equals(Devart.Dac.Units.CRFunctions._QuotedStr(s, '\'') ?? "", result ?? ""))
          result = s;
        if (string.Equals(DataType ?? "", "NUMBER") && (Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0] != '.'))
        {
          // Pos is one-based and 0 when there is no dot. For "1.5" with separator ',' Pos is 2 and
          // the result is "1,5".
          Pos = (result != null ? result.IndexOf('.') : -1) + 1;
          if (Pos > 0)
            result = result.Substring(0, Pos - 1) + Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0] + result.Substring(Pos);
        }
      }
      else
        result = Value;
      return result;
      }
    /// <summary>
    /// Describes columns from all_tab_columns, one DB link per query. Flag bit 1 marks a table
    /// still to be described, and bit 2 marks a table already put into a query during this call. A
    /// table that matches at least one row has its Flag set to 0. NeedDescribeSynonyms reports
    /// whether some tables found no rows while some columns are still undescribed.
    /// </summary>
    private static void DescribeTableColumns([In] OraDataSetService Self, [In] ref UserTableInfo @params, ref bool NeedDescribeSynonyms)
      {
      int i;
      string SQLText = default, WhereText = default, FirstDBLink = default, TableName = default, SchemaName = default, Owner = default, OwnerTable = default;
      TColumnInfo AColumn = null, ANewColumn = null;
      bool Found = false, Located = false;
      NeedDescribeSynonyms = false;
      for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
        @params.Tables[i].Flag &= 0xFD;
      do
        {
          WhereText = "";
          Found = false;
          // The first pending table fixes FirstDBLink for this pass. Tables on another link are
          // skipped and set Found, which forces another pass of the do loop.
          for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
            if ((@params.Tables[i].Flag & 1) != 0 && (@params.Tables[i].Flag & 2) == 0)
            {
              if (string.IsNullOrEmpty(WhereText))
              {
                FirstDBLink = @params.Tables[i].DBLink;
                @params.Tables[i].Flag |= 0x02;
              }
              else
              {
                if (!string.Equals(@params.Tables[i].DBLink ?? "", FirstDBLink ?? ""))
                {
                  Found = true;
                  continue;
                }
                @params.Tables[i].Flag |= 0x02;
                WhereText = WhereText + " OR";
              }
              WhereText = WhereText + " (table_name = " + Devart.Dac.Units.CRFunctions._QuotedStr(@params.Tables[i].Table, '\'') + " and owner = " + Devart.Dac.Units.CRFunctions._QuotedStr(@params.Tables[i].Schema, '\'') + ")";
            }
          if (string.IsNullOrEmpty(WhereText))
            return;
          SQLText = "SELECT owner, table_name, column_name";
          // The default and type columns are fetched only when default values are wanted; indexes
          // 3 and 4 are read below only under that same option.
          if (Self.FDataSet.Options.DefaultValues)
            SQLText = SQLText + ", data_default, data_type";
          // Sorting by owner, table and column_id keeps each table's rows together and in column
          // order, which the star expansion below relies on.
          SQLText = SQLText + " FROM all_tab_columns" + GetDBLinkSuffix(FirstDBLink) + " WHERE " + WhereText + " ORDER BY owner, table_name, column_id";
          @params.Query.SQL.Text = SQLText;
          try
          {
            @params.Query.Open();
          }
          catch (System.Exception)
          {
          }
          for (int ii = 0; ii < @params.Columns.Count; ii++)
            {
            AColumn = @params.Columns[ii];
            // These columns need no lookup: a column naming an unknown table while the updating
            // table is real, or, with FieldsOrigin off, a column of a table other than the
            // updating one.
            if (((AColumn.TableIndex == -1 && !string.IsNullOrEmpty(AColumn.Table) && !Self.FUpdTableIsArtificial) ||
               (!Self.FDataSet.Options.FieldsOrigin && AColumn.TableIndex != -1 && AColumn.TableIndex != Self.FUpdatingTableInfoIdx)))
              AColumn.Described = true;
            if (!AColumn.Described)
            {
              // A "*" column is expanded in place. Each matching row inserts a new column right
              // after the current one, and ii moves past it, so the outer loop does not visit the
              // new entries.
              if (string.Equals(AColumn.Name ?? "", "*"))
              {
                if (AColumn.TableIndex != -1)
                {
                  TableName = @params.Tables[AColumn.TableIndex].Table;
                  SchemaName = @params.Tables[AColumn.TableIndex].Schema;
                }
                ANewColumn = null;
                @params.Query.First();
                while (!@params.Query.Eof)
                {
                  Owner = @params.Query.Fields[0].AsString;
                  OwnerTable = @params.Query.Fields[1].AsString;
                  // A star with no table accepts every row; a star tied to a table accepts only
                  // that table's rows.
                  if ((AColumn.TableIndex == -1) || (
                     string.Equals(Owner ?? "", SchemaName ?? "") &&
                     string.Equals(OwnerTable ?? "", TableName ?? "")
                   ))
                  {
                    ii = ii + 1;
                    ANewColumn = new TColumnInfo();
                    @params.Columns.Insert(ii, ANewColumn);
                    ANewColumn.Used = false;
                    ANewColumn.Described = true;
                    ANewColumn.Table = AColumn.Table;
                    ANewColumn.TableIndex = AColumn.TableIndex;
                    ANewColumn.Name = @params.Query.Fields[2].AsString;
                    ANewColumn.Alias = ANewColumn.Name;
                    // A column from an unqualified star takes the index of the table whose schema
                    // and name match the row's owner and table.
                    if (ANewColumn.TableIndex == -1)
                      for (int tableIdx = 0; tableIdx <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; tableIdx++)
                        if (string.Equals(@params.Tables[tableIdx].Schema ?? "", Owner ?? "") &&
                           string.Equals(@params.Tables[tableIdx].Table ?? "", OwnerTable ?? ""))
                        {
                          ANewColumn.TableIndex = tableIdx;
                          break;
                        }
                    if (ANewColumn.TableIndex != -1)
                      @params.Tables[ANewColumn.TableIndex].Flag = 0;
                    if (Self.FDataSet.Options.DefaultValues && (ANewColumn.TableIndex == Self.FUpdatingTableInfoIdx))
                      ANewColumn.Expr = GetDefaultExpression(@params.Query.Fields[3].AsString, @params.Query.Fields[4].AsString);
                  }
                  else
                    if (ANewColumn != null && AColumn.TableIndex != -1) break;
                  @params.Query.Next();
                }
                // A star tied to a table counts as described only if it produced at least one
                // column; an unqualified star stays undescribed.
                if (ANewColumn != null && AColumn.TableIndex != -1)
                  AColumn.Described = true;
              }
              else if (!string.IsNullOrEmpty(AColumn.Name) && !string.Equals(AColumn.Name, "ROWID"))
              {
                // With a known table, the lookup is done only to fetch a default value for the
                // updating table. Any other known-table column is marked described without a
                // lookup.
                if (AColumn.TableIndex != -1)
                {
                  if (Self.FDataSet.Options.DefaultValues && (AColumn.TableIndex == Self.FUpdatingTableInfoIdx))
                    Located = @params.Query.Locate("owner;table_name;column_name", Elrevia.Vcl.Units.Variants.VarArrayOf(new object[] { @params.Tables[AColumn.TableIndex].Schema, @params.Tables[AColumn.TableIndex].Table, AColumn.Name }), default(TLocateOptions));
                  else
                  {
                    AColumn.Described = true;
                    Located = false;
                  }
                }
                else
                  Located = @params.Query.Locate("column_name", VariantHelper.op_Implicit(AColumn.Name), default(TLocateOptions));
                if (Located)
                {
                  AColumn.Described = true;
                  if (Self.FDataSet.Options.DefaultValues)
                    AColumn.Expr = GetDefaultExpression(@params.Query.Fields[3].AsString, @params.Query.Fields[4].AsString);
                  if (AColumn.TableIndex == -1)
                  {
                    Owner = @params.Query.Fields[0].AsString;
                    OwnerTable = @params.Query.Fields[1].AsString;
                    for (int tableIdx = 0; tableIdx <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; tableIdx++)
                      if (string.Equals(@params.Tables[tableIdx].Schema ?? "", Owner ?? "") &&
                         string.Equals(@params.Tables[tableIdx].Table ?? "", OwnerTable ?? ""))
                      {
                        AColumn.TableIndex = tableIdx;
                        break;
                      }
                  }
                  if (AColumn.TableIndex != -1)
                    @params.Tables[AColumn.TableIndex].Flag = 0;
                }
              }
              else
                AColumn.Described = true;
            }
          }
          // Pending tables on this link that appear anywhere in the result are done. Any that do
          // not appear may be synonyms, so the caller is asked to describe synonyms.
          for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
            if ((@params.Tables[i].Flag & 1) != 0 && string.Equals(@params.Tables[i].DBLink ?? "", FirstDBLink ?? ""))
              {
              if (@params.Query.Locate("owner;table_name", Elrevia.Vcl.Units.Variants.VarArrayOf(new object[] { @params.Tables[i].Schema, @params.Tables[i].Table }), default(TLocateOptions)))
                @params.Tables[i].Flag = 0;
              else
                NeedDescribeSynonyms = true;
            }
        }
      while (Found);
      // The synonym request is kept only while some column is still undescribed.
      if (NeedDescribeSynonyms)
      {
        NeedDescribeSynonyms = false;
        for (i = 0; i <= @params.Columns.Count - 1; i++)
          if (!@params.Columns[i].Described)
          {
            NeedDescribeSynonyms = true;
            break;
          }
      }
      }
    /// <summary>
    /// For pending DB-link tables with no schema, looks up the link's username in all_db_links,
    /// taking links owned by the current schema before PUBLIC ones. Those still without a schema,
    /// or set to CURRENT_USER, get the session user.
    /// </summary>
    private static void ResolveDBLinkSchemas([In] OraDataSetService Self, [In] ref UserTableInfo @params)
      {
      int i;
      string SQLText = default;
      for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
        if ((@params.Tables[i].Flag & 1) != 0 && !string.IsNullOrEmpty(@params.Tables[i].DBLink) && string.IsNullOrEmpty(@params.Tables[i].Schema))
            SQLText = SQLText + (string.IsNullOrEmpty(SQLText) ? " AND (" : " OR ") + "db_link = " + Devart.Dac.Units.CRFunctions._QuotedStr(@params.Tables[i].DBLink, '\'');
      if (!string.IsNullOrEmpty(SQLText))
      {
        // Sorting PUBLIC owners last makes Locate take a link owned by the current schema before a
        // public one of the same name.
        SQLText = "SELECT username, db_link FROM all_db_links WHERE owner IN (" + Devart.Dac.Units.CRFunctions._QuotedStr(GetCachedSchemaName(Self), '\'') + ", 'PUBLIC') " + SQLText + ") ORDER BY decode(owner, 'PUBLIC', 1, 0) ";
        @params.Query.SQL.Text = SQLText;
        @params.Query.Open();
        for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
          if ((@params.Tables[i].Flag & 1) != 0 && !string.IsNullOrEmpty(@params.Tables[i].DBLink) && string.IsNullOrEmpty(@params.Tables[i].Schema) &&
            (@params.Query).Locate("db_link", VariantHelper.op_Implicit(@params.Tables[i].DBLink), default(TLocateOptions)))
            @params.Tables[i].Schema = Devart.Dac.Units.CRFunctions._VarToStr(@params.Query.Fields[0].Value);
        @params.Query.Close();
        // Reached only when at least one pending DB-link table had an empty schema.
        for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
          if ((@params.Tables[i].Flag & 1) != 0 && !string.IsNullOrEmpty(@params.Tables[i].DBLink))
            if (string.IsNullOrEmpty(@params.Tables[i].Schema) || string.Equals(@params.Tables[i].Schema, "CURRENT_USER"))
            {
              // The user name is worked out once and stored in params, so later tables reuse it.
              if (string.IsNullOrEmpty(@params.UserName))
              {
                @params.UserName = Self.UsedConnection().Username;
                @params.UserName = OCISQLInfo.NormalizeName(@params.UserName, false, true);
                // When the connection gives no user name, the session user is read from the
                // server.
                if (string.IsNullOrEmpty(@params.UserName))
                {
                  @params.Query.SQL.Text = "SELECT sys_context('USERENV', 'SESSION_USER') FROM dual";
                  @params.Query.Open();
                  @params.UserName = Devart.Dac.Units.CRFunctions._VarToStr(@params.Query.Fields[0].Value);
                  @params.Query.Close();
                }
              }
              @params.Tables[i].Schema = @params.UserName;
            }
      }
      }
    /// <summary>
    /// Replaces pending tables that are synonyms with their target table, schema and DB link,
    /// batching one DB link per query as DescribeTableColumns does. Resolved tables keep bit 1,
    /// gain bit 8 and then go through ResolveDBLinkSchemas.
    /// </summary>
    private static void DescribeSynonyms([In] OraDataSetService Self, [In] ref UserTableInfo @params)
      {
      int i;
      string SQLText = default, FirstDBLink = default;
      bool Found;
      for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
        @params.Tables[i].Flag &= 0xFD;
      do
      {
        SQLText = "";
        Found = false;
        for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
         if (((@params.Tables[i].Flag & 1) != 0) && ((@params.Tables[i].Flag & 2) == 0))
         {
           if (string.IsNullOrEmpty(SQLText))
           {
             FirstDBLink = @params.Tables[i].DBLink;
             @params.Tables[i].Flag |= 0x02;
           }
           else
           {
             if (!string.Equals(@params.Tables[i].DBLink ?? "", FirstDBLink ?? ""))
             {
               Found = true;
               continue;
             }
             @params.Tables[i].Flag |= 0x02;
             SQLText += " OR";
           }
           SQLText = SQLText + " (synonym_name = " + Devart.Dac.Units.CRFunctions._QuotedStr(@params.Tables[i].Table, '\'');
           // Bit 8 marks a table already resolved from a synonym, and its owner must match
           // exactly. Otherwise both the table's schema and PUBLIC are searched.
           if ((@params.Tables[i].Flag & 8) == 0)
             SQLText = SQLText + " AND owner IN (" + Devart.Dac.Units.CRFunctions._QuotedStr(@params.Tables[i].Schema, '\'') + ",'PUBLIC') )";
           else
             SQLText = SQLText + " AND owner = " + Devart.Dac.Units.CRFunctions._QuotedStr(@params.Tables[i].Schema, '\'') + ")";
        }
        if (string.IsNullOrEmpty(SQLText))
            return;
        // Synonyms from the given owner sort before PUBLIC ones, so Locate prefers them.
        SQLText = "SELECT synonym_name, table_owner, table_name, db_link FROM all_synonyms" + GetDBLinkSuffix(FirstDBLink) + " WHERE " + SQLText + " ORDER BY decode(owner, 'PUBLIC', 1, 0)";

        @params.Query.SQL.Text = SQLText;
        @params.Query.Open();
        for (i = 0; i <= (@params.Tables != null ? @params.Tables.Length : 0) - 1; i++)
          if (((@params.Tables[i].Flag & 1) != 0) && string.Equals(@params.Tables[i].DBLink ?? "", FirstDBLink ?? ""))
          if (@params.Query.Locate("synonym_name", VariantHelper.op_Implicit(@params.Tables[i].Table), default(TLocateOptions)))
            if (!string.IsNullOrEmpty(FirstDBLink) && !string.IsNullOrEmpty(Devart.Dac.Units.CRFunctions._VarToStr(@params.Query.Fields[3].Value)))
              @params.Tables[i].Flag = 0;
            else
            {
              // The synonym name is kept before Table is overwritten with the target's name.
              @params.Tables[i].Synonym = @params.Tables[i].Table;
              @params.Tables[i].Table = Devart.Dac.Units.CRFunctions._VarToStr(@params.Query.Fields[2].Value);
              @params.Tables[i].DBLink = Devart.Dac.Units.CRFunctions._VarToStr(@params.Query.Fields[3].Value);
              @params.Tables[i].Schema = Devart.Dac.Units.CRFunctions._VarToStr(@params.Query.Fields[1].Value);
              @params.Tables[i].Flag |= 0x08;
            }
          else
            @params.Tables[i].Flag = 0;
      }
      while (Found);
      // Schemas are resolved only after every batch is done, because synonym targets can bring in
      // DB links with no schema.
      ResolveDBLinkSchemas(Self, ref @params);
      }
  }
}
