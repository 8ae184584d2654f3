/*
 * Supplies this dialect's identifier rules on top of TSQLInfo. These cover backtick quoting,
 * recognising names already wrapped in backticks, double quotes or single quotes, and converting
 * between a comma-separated name string and a string list. Quote and UnQuote both rely on
 * IsQuoted, so a name is never quoted twice and never stripped when it isn't quoted. A nested
 * factory builds instances from a parser class.
 */
using System;
using System.Data.Common;
using System.Data.SqlTypes;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.Dac;
using Elrevia.Delphi;

namespace Devart.MyDac
{
public partial class TMySQLInfo : TSQLInfo
{

  public override char LeftQuote()
  {
    char Result;
    Result = '`';
    return Result;
  }

  public override char RightQuote()
  {
    char Result;
    Result = '`';
    return Result;
  }

  /// <summary>
  /// A value counts as quoted only with at least two characters and the same quote at both ends.
  /// "`a`" and "'a'" qualify, but "`a'" and "`" do not.
  /// </summary>
  public override bool  IsQuoted(string /* const */ Value)
  {
    bool Result;
    int Length = (Value == null? 0 : Value.Length);
    if (Length <= 1) {
      Result = false;
      return Result;
    }
    Result = (Value[0] == '`' && Value[Length - 1] == '`') || (Value[0] == '"' && Value[Length - 1] == '"') || (Value[0] == '\'' && Value[Length - 1] == '\'');
    return Result;
  }

  /// <summary>
  /// The quote character here is always a backtick. A name already wrapped in any of the three
  /// recognised quotes is returned as given.
  /// </summary>
  public override string  Quote(string /* const */ Value, char /* const */ LeftQ, char /* const */ RightQ)
  {
    string Result;
    if (!IsQuoted(Value))
      Result = CRFunctions._QuotedStr(Value, '`');
    else
      Result = Value;
    return Result;
  }

  public override string  UnQuote(string /* const */ Value)
  {
    string Result;
    // The first character is taken as the quote to strip, so "'a'" is dequoted with a single
    // quote.
    if (IsQuoted(Value))
      Result = CRFunctions._DequotedStr(Value, Value[0]);
    else
      Result = Value;
    return Result;
  }

  /// <summary>
  /// Splits the name through the base class into a TExtTableInfo and returns its Schema part as the
  /// database.
  /// </summary>
  public void  SplitObjectName(string /* const */ Name, out string DataBase, out string ObjName)
  {
    TExtTableInfo Info = new TExtTableInfo();
    
    base.SplitObjectName(Name, ref Info);
    DataBase = Info.Schema; 
    ObjName = Info.Table;
  }

  public override string  NamesFromList(TStrings List)
  {
    string Result;
    int i;
    Result = "";
    
    for (i = 0; i < List.Count; i++)
    {
      if (i > 0) Result += ", "; 
      Result += NormalizeName(List.get_Strings(i), false, false);
    }
    return Result;
  }

  /// <summary>
  /// Clears the list, then splits on commas and semicolons. For example "a, ;b" gives two entries,
  /// each trimmed and passed through NormalizeName, and empty pieces are skipped.
  /// </summary>
  public override void  NamesToList(string Value, TStrings List)
  {
    int i;
    string oName;
    Value = SysUtils.Trim(Value);
    List.Clear();
    oName = "";
    for (i = 1; i <= (Value == null ? 0 : Value.Length); i++)
      switch (Value[i - 1])
      {
        case ',': case ';': 
        oName = NormalizeName(SysUtils.Trim(oName), false, true);
        if (!string.IsNullOrEmpty(oName)) 
          List.Add(oName);
        
        oName = "";
        break;
        default: 
        oName += Value[i - 1];
        break;
      }
    
    // The last piece has no separator after it, so it is added here after the loop.
    oName = NormalizeName(SysUtils.Trim(oName), false, true);
    if (!string.IsNullOrEmpty(oName))  
      List.Add(oName);
  }

  public TMySQLInfo(TSQLParser.SqlParserClass ParserClass)
    : base(ParserClass)
  {
  }

  [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
  public partial class MySQLInfoFactory : TSQLInfo.SqlInfoClass
  {
    public static new MySQLInfoFactory Instance;
    public MySQLInfoFactory() 
    { 
      FInstanceTypeHandle = typeof(TMySQLInfo).TypeHandle;
      FClassParent = TSQLInfo.SqlInfoClass.Instance;
    }

    static MySQLInfoFactory() {
      Instance = new TMySQLInfo.MySQLInfoFactory();
    }

    public override Object CreateInstance(TSQLParser.SqlParserClass ParserClass)
    {
      Object Result;
      Result = new TMySQLInfo(ParserClass);
      return Result;
    }
  }
}
}
