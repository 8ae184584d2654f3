using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.UniDac;


using Devart.ASEDac;

namespace Devart.UniDac.ASE
{
 /// <summary>
 /// Invokes the connect dialog of the standard interface.
 /// </summary>
 [TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
  public partial class TASEConnectDialogService : TConnectDialogService
  {
#region Class TASEConnectDialogService.® 
    /// <summary>
    /// A class that stores information about the 'TASEConnectDialogService.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
    {
      public static new ASEConnectDialogServiceFactory Instance;
      public static ASEConnectDialogServiceFactory Prototype => Instance;
      /// <summary>
      /// Records TASEConnectDialogService as the produced type, under the common connect dialog
      /// service factory.
      /// </summary>
      public ASEConnectDialogServiceFactory()
      {
        FInstanceTypeHandle = typeof(TASEConnectDialogService).TypeHandle;
        
        this.FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
      }
      
      static ASEConnectDialogServiceFactory()
      {
        // Instance is set before TASEConnectDialogService's static constructor is forced, so that
        // constructor sees it assigned.
        Instance = new ASEConnectDialogServiceFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEConnectDialogService).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.UniDac.ASE.TASEConnectDialogService"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        // Takes no arguments; each call returns a new dialog service.
        return new TASEConnectDialogService();
      }
    }
    
#endregion Class TASEConnectDialogService.®
  
  }
  
  /// <summary>
  /// Generates well-formatted SQL text.
  /// </summary>
  [TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
  public partial class TASEFormatter : TUniSqlFormatter
  {
#region Class TASEFormatter.® 
    /// <summary>
    /// A class that stores information about the 'TASEFormatter.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEFormatterFactory : TUniSqlFormatter.FormatterClassType
    {
      public static new ASEFormatterFactory Instance;
      public static ASEFormatterFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TASEFormatter; the parent is the base formatter factory, as with the
      /// DB2 formatter.
      /// </summary>
      public ASEFormatterFactory()
      {
        FInstanceTypeHandle = typeof(TASEFormatter).TypeHandle;
        
        this.FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
      }
      
      static ASEFormatterFactory()
      {
        // Instance is assigned before TASEFormatter's static constructor runs.
        Instance = new ASEFormatterFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEFormatter).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.UniDac.ASE.TASEFormatter"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASEFormatter();
      }
    }
    
#endregion Class TASEFormatter.®
  
  }
  
}
