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
  /// Represents a component for accessing metadata.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASEMetaData : TODBCMetaData
  {
#region Class TASEMetaData.® 
    /// <summary>
    /// A class that stores information about the 'TASEMetaData.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEMetaDataFactory : TODBCMetaData.ODBCMetaDataFactory
    {
      public static new ASEMetaDataFactory Instance;
      public static ASEMetaDataFactory Prototype => Instance;
      /// <summary>
      /// The type handle names TASEMetaData; the parent is the ODBC metadata factory, matching
      /// TASEMetaData deriving from TODBCMetaData.
      /// </summary>
      public ASEMetaDataFactory()
      {
        FInstanceTypeHandle = typeof(TASEMetaData).TypeHandle;
        
        this.FClassParent = TODBCMetaData.ODBCMetaDataFactory.Instance;
      }
      
      static ASEMetaDataFactory()
      {
        // Instance is assigned before the metadata class is initialized, so its static constructor
        // can rely on it.
        Instance = new ASEMetaDataFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEMetaData).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEMetaData"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASEMetaData();
      }
    }
    
#endregion Class TASEMetaData.®
  
  }
  
}
