/*
 * Gives the ODBC layer a parser type of its own. TODBCParser adds no behaviour to TSQLParser, and
 * ODBCParserFactory is its class reference, whose three CreateInstance overloads match the three
 * constructors one for one. The factory's static constructor builds the singleton Instance first
 * and then forces TODBCParser's static constructor, which in turn runs ODBCParserUni's.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.ODBCDac.Units;

namespace Devart.ODBCDac
{
  /// <summary>
  /// The SQL parser of the ODBC bridge: the common SQL lexems, with nothing driver-specific.
  /// </summary>
  [TUnitName("Devart.ODBCDac.ODBCParserUni")]
  public class TODBCParser : TSQLParser
  {
    static TODBCParser()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ODBCParserUni).TypeHandle);
    }

    public TODBCParser([System.Runtime.InteropServices.In] string Text)
      : base(Text)
    {
    }

    /// <summary>
    /// AEncoding may be left null; the base constructor handles that case.
    /// </summary>
    public TODBCParser([System.Runtime.InteropServices.In] TStream Stream, System.Text.Encoding AEncoding = null)
      : base(Stream, AEncoding)
    {
    }

    public TODBCParser()
      : base()
    {
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCParserFactory : TSQLParser.SqlParserClass
    {
      public static new ODBCParserFactory Instance;
      public ODBCParserFactory()
      {
        FInstanceTypeHandle = typeof(TODBCParser).TypeHandle;
        // The parent link is the base parser class reference's singleton.
        FClassParent = TSQLParser.SqlParserClass.Instance;
      }

      static ODBCParserFactory()
      {
        Instance = new ODBCParserFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TODBCParser).TypeHandle);
      }

      public override object CreateInstance(string Text)
      {
        return new TODBCParser(Text);
      }

      public override object CreateInstance(TStream Stream, System.Text.Encoding AEncoding = null)
      {
        return new TODBCParser(Stream, AEncoding);
      }

      public override object CreateInstance()
      {
        return new TODBCParser();
      }
    }
  }
}
