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
  /// Enumerates DB2 data sources.
  /// </summary>
  [TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
  public partial class TDB2ServerEnumerator : TCRServerEnumerator
  {
#region Class TDB2ServerEnumerator.® 
    /// <summary>
    /// A class that stores information about the 'TDB2ServerEnumerator.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DB2ServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
    {
      public static new DB2ServerEnumeratorFactory Instance;
      public static DB2ServerEnumeratorFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TDB2ServerEnumerator as the class built by CreateInstance.
      /// </summary>
      public DB2ServerEnumeratorFactory()
      {
        FInstanceTypeHandle = typeof(TDB2ServerEnumerator).TypeHandle;
        
        // This parent is the common enumerator factory, with no ODBC factory between them,
        // matching TDB2ServerEnumerator deriving straight from TCRServerEnumerator.
        this.FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
      }
      
      static DB2ServerEnumeratorFactory()
      {
        // Instance is set first so that TDB2ServerEnumerator's static constructor, forced on the
        // next line, sees it assigned.
        Instance = new DB2ServerEnumeratorFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDB2ServerEnumerator).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TDB2ServerEnumerator"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TDB2ServerEnumerator();
      }
    }
    
#endregion Class TDB2ServerEnumerator.®
  
  }
  
  
  /// <summary>
  /// Implements support of DataSet interfaces.
  /// </summary>
  [TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
  public partial class TCustomDB2DataSetService : TCustomODBCDataSetService
  {
#region Class TCustomDB2DataSetService.® 
    /// <summary>
    /// A class that stores information about the 'TCustomDB2DataSetService.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomDB2DataSetServiceFactory : TCustomODBCDataSetService.CustomODBCDataSetServiceFactory
    {
      public static new CustomDB2DataSetServiceFactory Instance;
      public static CustomDB2DataSetServiceFactory Prototype => Instance;
      /// <summary>
      /// Records TCustomDB2DataSetService as the type this factory creates and links it under the
      /// ODBC data set service factory.
      /// </summary>
      public CustomDB2DataSetServiceFactory()
      {
        FInstanceTypeHandle = typeof(TCustomDB2DataSetService).TypeHandle;
        
        this.FClassParent = TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.Instance;
      }
      
      static CustomDB2DataSetServiceFactory()
      {
        // Instance is assigned before the service class is initialized, so that class's static
        // constructor can read it.
        Instance = new CustomDB2DataSetServiceFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2DataSetService).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TCustomDB2DataSetService"></see> class instance.
      /// </summary>
      public override object CreateInstance(TMemDataSet AOwner)
      {
        // The data set passed in becomes the owner of the new service; a service is always created
        // for a given TMemDataSet.
        return new TCustomDB2DataSetService(AOwner);
      }
    }
    
#endregion Class TCustomDB2DataSetService.®
  
  }
  
  
  /// <summary>
  /// Implements a service of DataSet updater.
  /// </summary>
  [TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
  public partial class TCustomDB2DataSetUpdater : TCustomODBCDataSetUpdater
  {
#region Class TCustomDB2DataSetUpdater.® 
    /// <summary>
    /// A class that stores information about the 'TCustomDB2DataSetUpdater.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomDB2DataSetUpdaterFactory : TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory
    {
      public static new CustomDB2DataSetUpdaterFactory Instance;
      /// <summary>
      /// The parent factory is the ODBC updater factory, in step with TCustomDB2DataSetUpdater
      /// deriving from TCustomODBCDataSetUpdater.
      /// </summary>
      public CustomDB2DataSetUpdaterFactory()
      {
        FInstanceTypeHandle = typeof(TCustomDB2DataSetUpdater).TypeHandle;
        
        this.FClassParent = TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.Instance;
      }
      
      static CustomDB2DataSetUpdaterFactory()
      {
        // Assigning Instance before RunClassConstructor means the updater's static constructor
        // never sees it null.
        Instance = new CustomDB2DataSetUpdaterFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2DataSetUpdater).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TCustomDB2DataSetUpdater"></see> class instance.
      /// </summary>
      public override object CreateInstance(TDataSetService AOwner)
      {
        // The updater is built for an existing data set service, which is passed in as its owner.
        return new TCustomDB2DataSetUpdater(AOwner);
      }
    }
    
#endregion Class TCustomDB2DataSetUpdater.®
  
  }
  
  
  /// <summary>
  /// Implements a service of SQLGenerator.
  /// </summary>
  [TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
  public partial class TCustomDB2SQLGenerator : TDASQLGenerator
  {
#region Class TCustomDB2SQLGenerator.® 
    /// <summary>
    /// A class that stores information about the 'TCustomDB2SQLGenerator.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomDB2SQLGeneratorFactory : TDASQLGenerator.DASQLGeneratorFactory
    {
      public static new CustomDB2SQLGeneratorFactory Instance;
      /// <summary>
      /// The parent is the general SQL generator factory, with no ODBC layer, since
      /// TCustomDB2SQLGenerator derives directly from TDASQLGenerator.
      /// </summary>
      public CustomDB2SQLGeneratorFactory()
      {
        FInstanceTypeHandle = typeof(TCustomDB2SQLGenerator).TypeHandle;
        
        this.FClassParent = TDASQLGenerator.DASQLGeneratorFactory.Instance;
      }
      
      static CustomDB2SQLGeneratorFactory()
      {
        // Instance is assigned before the generator class is initialized, so that class's static
        // constructor can rely on it.
        Instance = new CustomDB2SQLGeneratorFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2SQLGenerator).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TCustomDB2SQLGenerator"></see> class instance.
      /// </summary>
      public override object CreateInstance(TDADataSetService AOwner)
      {
        // Unlike the updater, the generator's owner is typed as TDADataSetService.
        return new TCustomDB2SQLGenerator(AOwner);
      }
    }
    
#endregion Class TCustomDB2SQLGenerator.®
  
  }
  
  
  [TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
  public partial class TDB2ScriptProcessor : TODBCScriptProcessor
  {
#region Class TDB2ScriptProcessor.® 
    /// <summary>
    /// A class that stores information about the 'TDB2ScriptProcessor.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DB2ScriptProcessorFactory : TODBCScriptProcessor.ODBCScriptProcessorFactory
    {
      public static new DB2ScriptProcessorFactory Instance;
      public static DB2ScriptProcessorFactory Prototype => Instance;
      public DB2ScriptProcessorFactory()
      {
        // Records TDB2ScriptProcessor as the produced type; the parent is the ODBC script
        // processor factory.
        FInstanceTypeHandle = typeof(TDB2ScriptProcessor).TypeHandle;
        
        this.FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
      }
      
      static DB2ScriptProcessorFactory()
      {
        // Instance is set before TDB2ScriptProcessor's static constructor is forced to run.
        Instance = new DB2ScriptProcessorFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDB2ScriptProcessor).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DB2Dac.TDB2ScriptProcessor"></see> class instance.
      /// </summary>
      public override object CreateInstance(TDAScript Owner)
      {
        // The script processor always belongs to the TDAScript passed in.
        return new TDB2ScriptProcessor(Owner);
      }
    }
    
#endregion Class TDB2ScriptProcessor.®
  
  }
  
}
