using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

using Devart.ODBCDac;

namespace Devart.DB2Dac
{
  /// <summary>
  /// Represents result of a query.
  /// </summary>
  [TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
  public partial class TDB2RecordSet : TODBCRecordSet
  {
#region Class TDB2RecordSet.® 
    /// <summary>
    /// A class that stores information about the 'TDB2RecordSet.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DB2RecordSetFactory : TODBCRecordSet.ODBCRecordSetFactory
    {
      public static new DB2RecordSetFactory Instance;
      public static DB2RecordSetFactory Prototype => Instance;
      /// <summary>
      /// Called by the static constructor to build the shared Instance; the type handle recorded
      /// here names TDB2RecordSet as the class this factory produces.
      /// </summary>
      public DB2RecordSetFactory()
      {
        FInstanceTypeHandle = typeof(TDB2RecordSet).TypeHandle;
        
        // The parent link mirrors the class hierarchy: TDB2RecordSet derives from TODBCRecordSet,
        // so its factory points at the ODBC record set factory.
        this.FClassParent = TODBCRecordSet.ODBCRecordSetFactory.Instance;
      }
      
      static DB2RecordSetFactory()
      {
        // Instance is assigned before the record set class is initialized, so code in
        // TDB2RecordSet's static constructor that reads this factory's Instance finds it set
        // rather than null.
        Instance = new DB2RecordSetFactory();
        // Forces TDB2RecordSet's static constructor to run now, even if nothing has touched that
        // class yet.
        RuntimeHelpers.RunClassConstructor(typeof(TDB2RecordSet).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TDB2RecordSet"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDB2RecordSet();
      }
    }
    
#endregion Class TDB2RecordSet.®
  
  }
  
  
  /// <summary>
  /// Implements fast loading of data into a table or view on a DB2 database.
  /// </summary>
  [TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
  public partial class TDB2Loader : TODBCLoader
  {
#region Class TDB2Loader.® 
    /// <summary>
    /// A class that stores information about the 'TDB2Loader.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DB2LoaderFactory : TODBCLoader.ODBCLoaderFactory
    {
      public static new DB2LoaderFactory Instance;
      public static DB2LoaderFactory Prototype => Instance;
      public DB2LoaderFactory()
      {
        FInstanceTypeHandle = typeof(TDB2Loader).TypeHandle;
        
        this.FClassParent = TODBCLoader.ODBCLoaderFactory.Instance;
      }
      
      static DB2LoaderFactory()
      {
        Instance = new DB2LoaderFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDB2Loader).TypeHandle);
      }
      
      /// <summary>
      /// Replaces the record set factory the ODBC loader factory would supply, so a DB2 loader
      /// works with TDB2RecordSet.
      /// </summary>
      protected internal override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
      {
        var __result = TDB2RecordSet.DB2RecordSetFactory.Instance;
        return __result;
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TDB2Loader"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDB2Loader();
      }
    }
    
#endregion Class TDB2Loader.®
  
  }
  
}
