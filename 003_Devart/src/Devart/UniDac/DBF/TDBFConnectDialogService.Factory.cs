using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.UniDac;


using Devart.DBFDac;

namespace Devart.UniDac.DBF
{
 /// <summary>
 /// Invokes the connect dialog of the standard interface.
 /// </summary>
 [TUnitNameAttribute("Devart.UniDac.DBF.DBFUniProvider")]
  public partial class TDBFConnectDialogService : TConnectDialogService
  {
#region Class TDBFConnectDialogService.® 
    /// <summary>
    /// A class that stores information about the 'TDBFConnectDialogService.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class DBFConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
    {
      public static new DBFConnectDialogServiceFactory Instance;
      /// <summary>
      /// Records TDBFConnectDialogService as the produced type, under the common connect dialog
      /// service factory.
      /// </summary>
      public DBFConnectDialogServiceFactory()
      {
        FInstanceTypeHandle = typeof(TDBFConnectDialogService).TypeHandle;
        
        this.FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
      }
      
      static DBFConnectDialogServiceFactory()
      {
        // Instance is set before TDBFConnectDialogService's static constructor is forced, so that
        // constructor sees it assigned.
        Instance = new DBFConnectDialogServiceFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TDBFConnectDialogService).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.UniDac.DBF.TDBFConnectDialogService"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        // Takes no arguments; each call returns a new dialog service.
        return new TDBFConnectDialogService();
      }
    }
    
#endregion Class TDBFConnectDialogService.®
  
  }
  
}
