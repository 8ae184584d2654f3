using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

using Devart.ODBCDac;

namespace Devart.ASEDac
{
 /// <summary>
 /// Enumerates ASE data sources.
 /// </summary>
 [TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
  public partial class TASEServerEnumerator : TCRServerEnumerator
  {
#region Class TASEServerEnumerator.® 
    /// <summary>
    /// A class that stores information about the 'TASEServerEnumerator.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
    {
      public static new ASEServerEnumeratorFactory Instance;
      public static ASEServerEnumeratorFactory Prototype => Instance;
      /// <summary>
      /// The parent is the common enumerator factory, with no ODBC layer, as TASEServerEnumerator
      /// derives directly from TCRServerEnumerator.
      /// </summary>
      public ASEServerEnumeratorFactory()
      {
        FInstanceTypeHandle = typeof(TASEServerEnumerator).TypeHandle;
        
        this.FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
      }
      
      static ASEServerEnumeratorFactory()
      {
        // Instance is assigned first, so TASEServerEnumerator's static constructor, forced next,
        // finds it set.
        Instance = new ASEServerEnumeratorFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEServerEnumerator).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEServerEnumerator"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASEServerEnumerator();
      }
    }
    
#endregion Class TASEServerEnumerator.®
  
  }
  /// <summary>
  /// Represents result of a query.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASERecordSet : TODBCRecordSet
  {
#region Class TASERecordSet.® 
    /// <summary>
    /// A class that stores information about the 'TASERecordSet.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASERecordSetFactory : TODBCRecordSet.ODBCRecordSetFactory
    {
      public static new ASERecordSetFactory Instance;
      public static ASERecordSetFactory Prototype => Instance;
      /// <summary>
      /// Records TASERecordSet as the produced type, under the ODBC record set factory.
      /// </summary>
      public ASERecordSetFactory()
      {
        FInstanceTypeHandle = typeof(TASERecordSet).TypeHandle;
        
        this.FClassParent = TODBCRecordSet.ODBCRecordSetFactory.Instance;
      }
      
      static ASERecordSetFactory()
      {
        // Instance is set before TASERecordSet's static constructor is forced; the ASE loader
        // factory hands out this Instance as its record set factory.
        Instance = new ASERecordSetFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASERecordSet).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASERecordSet"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASERecordSet();
      }
    }
    
#endregion Class TASERecordSet.®
  
  }
  
  /// <summary>
  /// Implements support of DataSet interfaces.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
  public partial class TCustomASEDataSetService : TCustomODBCDataSetService
  {
#region Class TCustomASEDataSetService.® 
    /// <summary>
    /// A class that stores information about the 'TCustomASEDataSetService.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomASEDataSetServiceFactory : TCustomODBCDataSetService.CustomODBCDataSetServiceFactory
    {
      public static new CustomASEDataSetServiceFactory Instance;
      public static CustomASEDataSetServiceFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TCustomASEDataSetService; the parent is the ODBC data set service
      /// factory.
      /// </summary>
      public CustomASEDataSetServiceFactory()
      {
        FInstanceTypeHandle = typeof(TCustomASEDataSetService).TypeHandle;
        
        this.FClassParent = TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.Instance;
      }
      
      static CustomASEDataSetServiceFactory()
      {
        // Instance is assigned before the service class is initialized, so that class's static
        // constructor can read it.
        Instance = new CustomASEDataSetServiceFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomASEDataSetService).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TCustomASEDataSetService"></see> class instance.
      /// </summary>
      public override object CreateInstance(TMemDataSet AOwner)
      {
        // The new service is always bound to the TMemDataSet passed in as its owner.
        return new TCustomASEDataSetService(AOwner);
      }
    }
    
#endregion Class TCustomASEDataSetService.®
  
  }
  
  /// <summary>
  /// Implements a service of DataSet updater.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
  public partial class TCustomASEDataSetUpdater : TCustomODBCDataSetUpdater
  {
#region Class TCustomASEDataSetUpdater.® 
    /// <summary>
    /// A class that stores information about the 'TCustomASEDataSetUpdater.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomASEDataSetUpdaterFactory : TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory
    {
      public static new CustomASEDataSetUpdaterFactory Instance;
      /// <summary>
      /// Records TCustomASEDataSetUpdater as the produced type, under the ODBC updater factory.
      /// </summary>
      public CustomASEDataSetUpdaterFactory()
      {
        FInstanceTypeHandle = typeof(TCustomASEDataSetUpdater).TypeHandle;
        
        this.FClassParent = TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.Instance;
      }
      
      static CustomASEDataSetUpdaterFactory()
      {
        // Instance is set before the updater's static constructor is forced, so it is never seen
        // as null there.
        Instance = new CustomASEDataSetUpdaterFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomASEDataSetUpdater).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TCustomASEDataSetUpdater"></see> class instance.
      /// </summary>
      public override object CreateInstance(TDataSetService AOwner)
      {
        // The updater is created for an existing data set service, which becomes its owner.
        return new TCustomASEDataSetUpdater(AOwner);
      }
    }
    
#endregion Class TCustomASEDataSetUpdater.®
  
  }
  
  [TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
  public partial class TASEScriptProcessor : TODBCScriptProcessor
  {
#region Class TASEScriptProcessor.® 
    /// <summary>
    /// A class that stores information about the 'TASEScriptProcessor.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEScriptProcessorFactory : TODBCScriptProcessor.ODBCScriptProcessorFactory
    {
      public static new ASEScriptProcessorFactory Instance;
      public static ASEScriptProcessorFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TASEScriptProcessor; the parent is the ODBC script processor
      /// factory.
      /// </summary>
      public ASEScriptProcessorFactory()
      {
        FInstanceTypeHandle = typeof(TASEScriptProcessor).TypeHandle;
        
        this.FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
      }
      
      static ASEScriptProcessorFactory()
      {
        // Instance is assigned before TASEScriptProcessor's static constructor runs.
        Instance = new ASEScriptProcessorFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEScriptProcessor).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEScriptProcessor"></see> class instance.
      /// </summary>
      public override object CreateInstance(TDAScript Owner)
      {
        // The processor always belongs to the TDAScript passed in.
        return new TASEScriptProcessor(Owner);
      }
    }
    
#endregion Class TASEScriptProcessor.®
  
  }
  
}
