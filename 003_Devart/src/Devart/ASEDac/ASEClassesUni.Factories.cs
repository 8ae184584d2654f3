using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

using Devart.ODBCDac;

namespace Devart.ASEDac
{
  /// <summary>
  /// Represents an Adaptive Server Enterprise database connection.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASEConnection : TODBCConnection
  {
#region Class TASEConnection.® 
    /// <summary>
    /// A class that stores information about the 'TASEConnection.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEConnectionFactory : TODBCConnection.ODBCConnectionFactory
    {
      public static new ASEConnectionFactory Instance;
      public static ASEConnectionFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TASEConnection; the parent is the ODBC connection factory, matching
      /// TASEConnection deriving from TODBCConnection.
      /// </summary>
      public ASEConnectionFactory()
      {
        FInstanceTypeHandle = typeof(TASEConnection).TypeHandle;
        
        this.FClassParent = TODBCConnection.ODBCConnectionFactory.Instance;
      }
      
      static ASEConnectionFactory()
      {
        // Instance is assigned before TASEConnection's static constructor is forced, so that
        // constructor can read it.
        Instance = new ASEConnectionFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEConnection).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEConnection"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        // Each call returns a new, separate connection object.
        return new TASEConnection();
      }
    }
    
#endregion Class TASEConnection.®
  
  }
  
  
  /// <remarks>
  /// Executes an SQL statement or calls a stored procedure against an Adaptive Server Enterprise database.
  /// </remarks>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASECommand : TODBCCommand
  {
#region Class TASECommand.® 
    /// <summary>
    /// A class that stores information about the 'TASECommand.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASECommandFactory : TODBCCommand.IParserProvider
    {
      public static new ASECommandFactory Instance;
      public static ASECommandFactory Prototype => Instance;
      /// <summary>
      /// Records TASECommand as the produced type and links this factory under the command factory
      /// it derives from, TODBCCommand.IParserProvider.
      /// </summary>
      public ASECommandFactory()
      {
        FInstanceTypeHandle = typeof(TASECommand).TypeHandle;
        
        this.FClassParent = TODBCCommand.IParserProvider.Instance;
      }
      
      static ASECommandFactory()
      {
        // Instance is set before the command class is initialized, so that class's static
        // constructor sees it assigned.
        Instance = new ASECommandFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASECommand).TypeHandle);
      }
      
      /// <summary>
      /// Supplies the ASE SQL info class in place of the inherited one, so commands built here use
      /// ASE rules.
      /// </summary>
      public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
      {
        var __result = TASESQLInfo.ASESQLInfoClass.Instance;
        return __result;
      }
      
      /// <summary>
      /// Supplies the ASE parser factory; this factory creates commands and also picks the parser
      /// their SQL text goes through.
      /// </summary>
      public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
      {
        var __result = TASEParser.ASEParserFactory.Instance;
        return __result;
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASECommand"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASECommand();
      }
    }
    
#endregion Class TASECommand.®
  
  }
  
  /// <summary>
  /// Provides easy SQL statements parsing.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEParserUni")]
  public partial class TASEParser : TSQLParser
  {
#region Class TASEParser.® 
    /// <summary>
    /// A class that stores information about the 'TASEParser.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEParserFactory : TSQLParser.SqlParserClass
    {
      public static new ASEParserFactory Instance;
      public static ASEParserFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TASEParser; the parent is the base parser factory, since TASEParser
      /// derives from TSQLParser.
      /// </summary>
      public ASEParserFactory()
      {
        FInstanceTypeHandle = typeof(TASEParser).TypeHandle;
        
        this.FClassParent = TSQLParser.SqlParserClass.Instance;
      }
      
      static ASEParserFactory()
      {
        // Instance is assigned before TASEParser's static constructor is forced, so that
        // constructor finds it set.
        Instance = new ASEParserFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEParser).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEParser"></see> class instance.
      /// </summary>
      public override object CreateInstance([In] string Text)
      {
        // Builds a parser over SQL held in a string.
        return new TASEParser(Text);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEParser"></see> class instance.
      /// </summary>
      public override object CreateInstance([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding)
      {
        // Builds a parser reading from a stream; AEncoding defaults to null and is passed to
        // TASEParser unchanged.
        return new TASEParser(Stream, AEncoding);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEParser"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        // Builds a parser with no text or stream attached.
        return new TASEParser();
      }
    }
    
#endregion Class TASEParser.®
  
  }
  
  /// <summary>
  /// Provides access to parameter descriptions.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASEParamDesc : TODBCParamDesc
  {
#region Class TASEParamDesc.® 
    /// <summary>
    /// A class that stores information about the 'TASEParamDesc.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEParamDescFactory : TODBCParamDesc.ODBCParamDescFactory
    {
      public static new ASEParamDescFactory Instance;
      /// <summary>
      /// Records TASEParamDesc as the produced type, under the ODBC parameter description factory.
      /// </summary>
      public ASEParamDescFactory()
      {
        FInstanceTypeHandle = typeof(TASEParamDesc).TypeHandle;
        
        this.FClassParent = TODBCParamDesc.ODBCParamDescFactory.Instance;
      }
      
      static ASEParamDescFactory()
      {
        // Instance is set before TASEParamDesc's static constructor runs, so that constructor can
        // use it.
        Instance = new ASEParamDescFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEParamDesc).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEParamDesc"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASEParamDesc();
      }
    }
    
#endregion Class TASEParamDesc.®
  
  }
  
  /// <summary>
  /// Represents an SQL transaction executed on an Adaptive Server Enterprise database.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASETransaction : TODBCTransaction
  {
#region Class TASETransaction.® 
    /// <summary>
    /// A class that stores information about the 'TASETransaction.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASETransactionFactory : TODBCTransaction.ODBCTransactionFactory
    {
      public static new ASETransactionFactory Instance;
      public static ASETransactionFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TASETransaction; the parent is the ODBC transaction factory,
      /// matching the class hierarchy.
      /// </summary>
      public ASETransactionFactory()
      {
        FInstanceTypeHandle = typeof(TASETransaction).TypeHandle;
        
        this.FClassParent = TODBCTransaction.ODBCTransactionFactory.Instance;
      }
      
      static ASETransactionFactory()
      {
        // Instance is assigned before the transaction class is initialized, so its static
        // constructor sees it set.
        Instance = new ASETransactionFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASETransaction).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASETransaction"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASETransaction();
      }
    }
    
#endregion Class TASETransaction.®
  
  }
  
}
