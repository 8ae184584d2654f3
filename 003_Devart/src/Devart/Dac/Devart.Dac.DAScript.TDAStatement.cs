/*
 * Describes one statement of a script by its start and end positions, lines and offsets rather
 * than by stored text. SQL is read from the owning script on each access using those coordinates.
 * Params is built on first access by parsing that text with the script's command. Execute makes
 * sure the script has a processor, then passes the text, type, omit flag and parameters to its
 * ExecuteStatement.
 */
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;

namespace Devart.Dac
{
  [TUnitName("Devart.Dac.DAScript")]
  public partial class TDAStatement : TCollectionItem
  {
    protected internal bool FOmit;
    protected internal int FStatementType;
    protected internal int FStartPos;
    protected internal int FEndPos;
    protected internal int FStartLine;
    protected internal int FEndLine;
    protected internal int FStartOffset;
    protected internal int FEndOffset;
    protected internal TDAParams FParams;
    protected internal string GetSQL()
    {
      // The length passed is EndPos minus StartPos; positions 10 and 25 give 15.
      string Result = Script.GetSQLText(FStartLine, FEndLine, FStartOffset, FEndOffset, FEndPos - FStartPos);
      return Result;
    }

    protected internal TDAScript GetScript()
    {
      // Reaches the script through the owning TDAStatements collection.
      TDAScript Result = (Collection as TDAStatements).FScript;
      return Result;
    }

    protected internal TDAParams GetParams()
    {
      TDAParams Result;
      // Parameters are created and parsed from the SQL only on first access; later reads return
      // the same object.
      if (FParams == null)
      {
        FParams = CreateParams();
        TDBAccessUtils.ParseSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, Script.FCommand, SQL, FParams, "");
      }
      Result = FParams;
      return Result;
    }

    protected internal TDAParams CreateParams()
    {
      TDAParams Result;
      Result = TDBAccessUtils.CreateParamsObject(TDBAccessUtils.DBAccessUtilsFactory.Instance, Script.FCommand);
      return Result;
    }

    public override void Destroy()
    {
      if (!Disposed_)
      {
        // The parameter list is freed once, before the base cleanup.
        TObjectHelper.Free(FParams);
        base.Destroy();
        Disposed_ = true;
      }
    }

    [Browsable(false)]
		public TDAScript Script
    {
      get
      {
        TDAScript Result = GetScript();
        return Result;
      }
    }

    [Browsable(false)]
		public string SQL
    {
      get
      {
        string Result = GetSQL();
        return Result;
      }
    }

    [Browsable(false)]
		public bool Omit
    {
      get
      {
        bool Result = FOmit;
        return Result;
      }
      set
      {
        FOmit = value;
      }
    }

    [Browsable(false)]
		public int StartPos
    {
      get
      {
        int Result = FStartPos;
        return Result;
      }
    }

    [Browsable(false)]
		public int EndPos
    {
      get
      {
        int Result = FEndPos;
        return Result;
      }
    }

    [Browsable(false)]
		public int StartLine
    {
      get
      {
        int Result = FStartLine;
        return Result;
      }
    }

    [Browsable(false)]
		public int EndLine
    {
      get
      {
        int Result = FEndLine;
        return Result;
      }
    }

    [Browsable(false)]
		public int StartOffset
    {
      get
      {
        int Result = FStartOffset;
        return Result;
      }
    }

    [Browsable(false)]
		public int EndOffset
    {
      get
      {
        int Result = FEndOffset;
        return Result;
      }
    }

    [Browsable(false)]
		public TDAParams Params
    {
      get
      {
        TDAParams Result = GetParams();
        return Result;
      }
    }

    public void Execute()
    {
      // Makes sure the script has a processor before FProcessor is used.
      Script.CheckProcessor();
      bool BreakExec;
      // Omit is passed by reference, so the before-execute event can change the stored flag.
      // FParams is passed directly, so it is null unless Params was read earlier.
      Script.FProcessor.ExecuteStatement(GetSQL(), FStatementType, ref FOmit, out BreakExec, FParams);
    }

    static TDAStatement()
    {
      // Forces the static initialisation of the DAScript unit type to run before this class is
      // used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
    }

    public TDAStatement(TCollection Collection) : base(Collection)
    {
    }
  }
}
