using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.UniDac;


namespace Devart.UniDac.DB2
{
  /// <summary>
  /// Generates well-formatted SQL text.
  /// </summary>
  [TUnitNameAttribute("Devart.UniDac.DB2.DB2UniProvider")]
  public partial class TDB2Formatter : TUniSqlFormatter
  {
#region Class TDB2Formatter.® 
    /// <summary>
    /// A class that stores information about the 'TDB2Formatter.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DB2FormatterFactory : TUniSqlFormatter.FormatterClassType
    {
      public static new DB2FormatterFactory Instance;
      public static DB2FormatterFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TDB2Formatter; the parent is the base formatter factory, as
      /// TDB2Formatter derives from TUniSqlFormatter.
      /// </summary>
      public DB2FormatterFactory()
      {
        FInstanceTypeHandle = typeof(TDB2Formatter).TypeHandle;
        
        this.FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
      }
      
      static DB2FormatterFactory()
      {
        // Instance is assigned before TDB2Formatter's static constructor is forced, so that
        // constructor finds it set.
        Instance = new DB2FormatterFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDB2Formatter).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.UniDac.DB2.TDB2Formatter"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        // Takes no arguments; each call returns a new formatter.
        return new TDB2Formatter();
      }
    }
    
#endregion Class TDB2Formatter.®
  
  }
  
  
}
