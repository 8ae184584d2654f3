/*
 * Loads the SQLite parser unit by running the static constructors of System, Classes, SysUtils,
 * CRTypes and CRParser, then calling InitializeParser, which is empty. Its only other member is
 * ParserTypeRefs, which names TLiteParser through a private field.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac.Units {
  public sealed class LiteParserUni {
    private class ParserTypeRefs
    {
      TLiteParser TLiteParser;
    }

    static LiteParserUni()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
      // Called only after all dependencies are initialized; it has no body, so that ordering is
      // the whole effect.
      InitializeParser();
    }

    public static void InitializeParser() {
    }
  }
}
