/*
 * Concrete TCRSimpleLoader whose CreateCommand creates a TSQLiteCommand. Its SetProp and GetProp
 * return the base results unchanged, so the base class handles all property handling.
 */
namespace Devart.SQLiteDac {
using Elrevia.Delphi;
using Devart.Dac;

using Devart.SQLiteDac.Units;

[TUnitName("Devart.SQLiteDac.LiteClassesUni")]
public partial class TSQLiteLoader : TCRSimpleLoader {
  /// <summary>
  /// Called from the TCRSimpleLoader constructor, which runs before this class's empty constructor
  /// body.
  /// </summary>
  protected internal override void CreateCommand()  {
  
    FCommand = new TSQLiteCommand();
  }

  public TSQLiteLoader() {
  }


  public override void Dispose()  {
    
    if (! Disposed_) {
      base.Dispose();
      Disposed_ = true;
    }
  }

  public override bool SetProp(int Prop, [System.Runtime.InteropServices.In()] [Elrevia.Vcl.Variant()] object Value)   {
  
    bool Result;
    Result = base.SetProp(Prop, Value);
    return Result;
  }

  public override bool GetProp(int Prop, [Elrevia.Vcl.Variant()] ref object Value)   {
  
    bool Result;
    Result = base.GetProp(Prop, ref Value);
    return Result;
  }
}
}
