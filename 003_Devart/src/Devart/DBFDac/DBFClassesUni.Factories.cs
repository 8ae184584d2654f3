using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.ODBCDac;

namespace Devart.DBFDac
{
  /// <summary>
  /// Represents a DBF database connection.
  /// </summary>
  [TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
  public partial class TDBFConnection : TODBCConnection
  {
#region Class TDBFConnection.® 
    /// <summary>
    /// A class that stores information about the 'TDBFConnection.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DBFConnectionFactory : TODBCConnection.ODBCConnectionFactory
    {
      public static new DBFConnectionFactory Instance;
      /// <summary>
      /// Records TDBFConnection as the produced type; the parent is the ODBC connection factory,
      /// matching TDBFConnection deriving from TODBCConnection.
      /// </summary>
      public DBFConnectionFactory()
      {
        FInstanceTypeHandle = typeof(TDBFConnection).TypeHandle;
        
        this.FClassParent = TODBCConnection.ODBCConnectionFactory.Instance;
      }
      
      static DBFConnectionFactory()
      {
        // Instance is set before TDBFConnection's static constructor is forced, so that
        // constructor can read it.
        Instance = new DBFConnectionFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDBFConnection).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DBFDac.TDBFConnection"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDBFConnection();
      }
    }
    
#endregion Class TDBFConnection.®
  
  }
  
  /// <remarks>
  /// Provides executing SELECT statements and retrieving data from one or more tables of a DBF database.
  /// </remarks>
  [TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
  public partial class TDBFCommand : TODBCCommand
  {
#region Class TDBFCommand.® 
    /// <summary>
    /// A class that stores information about the 'TDBFCommand.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DBFCommandFactory : TODBCCommand.IParserProvider
    {
      public static new DBFCommandFactory Instance;
      /// <summary>
      /// The type handle names TDBFCommand; the parent is the command factory this one derives
      /// from.
      /// </summary>
      public DBFCommandFactory()
      {
        FInstanceTypeHandle = typeof(TDBFCommand).TypeHandle;
        
        this.FClassParent = TODBCCommand.IParserProvider.Instance;
      }
      
      static DBFCommandFactory()
      {
        // Instance is assigned before the command class is initialized, so its static constructor
        // sees it set.
        Instance = new DBFCommandFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDBFCommand).TypeHandle);
      }
      
      /// <summary>
      /// Only the SQL info class is replaced here; GetParserClass is not overridden, so DBF
      /// commands keep the parser the inherited factory supplies.
      /// </summary>
      public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
      {
        var __result = TDBFSQLInfo.DbfSqlInfoFactory.Instance;
        return __result;
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DBFDac.TDBFCommand"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDBFCommand();
      }
    }
    
#endregion Class TDBFCommand.®
  
  }
  
  /// <summary>
  /// Represents result of a query.
  /// </summary>
  [TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
  public partial class TDBFRecordSet : TODBCRecordSet
  {
#region Class TDBFRecordSet.® 
    /// <summary>
    /// A class that stores information about the 'TDBFRecordSet.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DBFRecordSetFactory : TODBCRecordSet.ODBCRecordSetFactory
    {
      public static new DBFRecordSetFactory Instance;
      /// <summary>
      /// Records TDBFRecordSet as the produced type, under the ODBC record set factory.
      /// </summary>
      public DBFRecordSetFactory()
      {
        FInstanceTypeHandle = typeof(TDBFRecordSet).TypeHandle;
        
        this.FClassParent = TODBCRecordSet.ODBCRecordSetFactory.Instance;
      }
      
      static DBFRecordSetFactory()
      {
        // Instance is set before TDBFRecordSet's static constructor is forced; the DBF loader
        // factory hands out this Instance.
        Instance = new DBFRecordSetFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDBFRecordSet).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DBFDac.TDBFRecordSet"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDBFRecordSet();
      }
    }
    
#endregion Class TDBFRecordSet.®
  
  }
  
}
