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
  /// Implements support of DataSet interfaces.
  /// </summary>
  [TUnitNameAttribute("Devart.DBFDac.DBFServicesUni")]
  public partial class TCustomDBFDataSetService : TCustomODBCDataSetService
  {
#region Class TCustomDBFDataSetService.® 
    /// <summary>
    /// A class that stores information about the 'TCustomDBFDataSetService.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomDBFDataSetServiceFactory : TCustomODBCDataSetService.CustomODBCDataSetServiceFactory
    {
      public static new CustomDBFDataSetServiceFactory Instance;
      /// <summary>
      /// The type handle names TCustomDBFDataSetService; the parent is the ODBC data set service
      /// factory.
      /// </summary>
      public CustomDBFDataSetServiceFactory()
      {
        FInstanceTypeHandle = typeof(TCustomDBFDataSetService).TypeHandle;
        
        this.FClassParent = TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.Instance;
      }
      
      static CustomDBFDataSetServiceFactory()
      {
        // Instance is assigned before the service class is initialized, so that class's static
        // constructor finds it set.
        Instance = new CustomDBFDataSetServiceFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomDBFDataSetService).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DBFDac.TCustomDBFDataSetService"></see> class instance.
      /// </summary>
      public override object CreateInstance(TMemDataSet AOwner)
      {
        // The service is always bound to the TMemDataSet passed in as its owner.
        return new TCustomDBFDataSetService(AOwner);
      }
    }
    
#endregion Class TCustomDBFDataSetService.®
  
  }
  
  /// <summary>
  /// Implements a service of DataSet updater.
  /// </summary>
  [TUnitNameAttribute("Devart.DBFDac.DBFServicesUni")]
  public partial class TCustomDBFDataSetUpdater : TCustomODBCDataSetUpdater
  {
#region Class TCustomDBFDataSetUpdater.® 
    /// <summary>
    /// A class that stores information about the 'TCustomDBFDataSetUpdater.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class CustomDBFDataSetUpdaterFactory : TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory
    {
      public static new CustomDBFDataSetUpdaterFactory Instance;
      /// <summary>
      /// Records TCustomDBFDataSetUpdater as the produced type, under the ODBC updater factory.
      /// </summary>
      public CustomDBFDataSetUpdaterFactory()
      {
        FInstanceTypeHandle = typeof(TCustomDBFDataSetUpdater).TypeHandle;
        
        this.FClassParent = TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.Instance;
      }
      
      static CustomDBFDataSetUpdaterFactory()
      {
        // Instance is set before the updater's static constructor is forced, so it is never null
        // there.
        Instance = new CustomDBFDataSetUpdaterFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomDBFDataSetUpdater).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.DBFDac.TCustomDBFDataSetUpdater"></see> class instance.
      /// </summary>
      public override object CreateInstance(TDataSetService AOwner)
      {
        // The updater is created for an existing data set service, which becomes its owner.
        return new TCustomDBFDataSetUpdater(AOwner);
      }
    }
    
#endregion Class TCustomDBFDataSetUpdater.®
  
  }
  
}
