using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

using Devart.ODBCDac;

namespace Devart.DBFDac
{
  /// <summary>
  /// Implements fast loading of data into a table or view on a DBF database.
  /// </summary>
  [TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
  public partial class TDBFLoader : TODBCLoader
  {
#region Class TDBFLoader.® 
    /// <summary>
    /// A class that stores information about the 'TDBFLoader.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DBFLoaderFactory : TODBCLoader.ODBCLoaderFactory
    {
      public static new DBFLoaderFactory Instance;
      /// <summary>
      /// The type handle names TDBFLoader; the parent is the ODBC loader factory.
      /// </summary>
      public DBFLoaderFactory()
      {
        FInstanceTypeHandle = typeof(TDBFLoader).TypeHandle;
        
        this.FClassParent = TODBCLoader.ODBCLoaderFactory.Instance;
      }
      
      static DBFLoaderFactory()
      {
        // Instance is assigned before TDBFLoader's static constructor runs, so that constructor
        // can read it.
        Instance = new DBFLoaderFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDBFLoader).TypeHandle);
      }
      
      /// <summary>
      /// Replaces the record set factory the ODBC loader factory would supply, so a DBF loader
      /// works with TDBFRecordSet.
      /// </summary>
      protected internal override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
      {
        var __result = TDBFRecordSet.DBFRecordSetFactory.Instance;
        return __result;
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DBFDac.TDBFLoader"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDBFLoader();
      }
    }
    
#endregion Class TDBFLoader.®
  
  }
  
}
