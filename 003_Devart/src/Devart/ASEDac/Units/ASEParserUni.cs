/*
 * Builds the ASE keyword table once the CRParser unit is initialized. InitializeKeywordLexems
 * copies CRParser.SQLKeywordLexems into ASEKeywordLexems, adds GO tagged with lxGO and re-sorts
 * the list with CRParser.CRCmpStrings. Finalization, registered in the static constructor, frees
 * the list.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using TObject = System.Object;
using TMarshalByRefObject =System.MarshalByRefObject;
using Variant=System.Object;
using TNotifyEvent=Elrevia.Vcl.TNotifyEvent;

namespace Devart.ASEDac.Units
{
  public sealed class ASEParserUni
  {
    private static class ASEParserReferences
    {
        private static TASEParser TASEParser;
    }

    #region Constants

    public const ushort lxASEFirst = 1000;
    /// <summary>
    /// lxGO equals lxASEFirst, both 1000, and GO is the only code this file adds from that start.
    /// </summary>
    public const ushort lxGO = 1000;
    #endregion

    #region Variables

    internal static Elrevia.Vcl.TStringList ASEKeywordLexems;
    #endregion

    #region Initialization&Finalization
    static ASEParserUni() /* Initialization */
    {
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
      Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
      InitializeKeywordLexems();
    }

    public static void Finalization()
    {
      try 
      {
        ASEKeywordLexems.Free();
      }
      finally
      {
      }
    }

    public static void InitializeKeywordLexems()
    {
        ASEKeywordLexems = new TStringList();
        // Assign fills the new list from the shared one before GO is added, and the sort that
        // follows places GO among the copied keywords by CRCmpStrings.
        ASEKeywordLexems.Assign(Devart.Dac.Units.CRParser.SQLKeywordLexems);
        ASEKeywordLexems.AddObject("GO", (int)lxGO);
        ASEKeywordLexems.CustomSort(Devart.Dac.Units.CRParser.CRCmpStrings);
    }

    #endregion Initialization&Finalization
  }

}
