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
  /// Implements fast loading of data into a table or view on an Adaptive Server Enterprise database.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
  public partial class TASELoader : TODBCLoader
  {
#region Class TASELoader.® 
    /// <summary>
    /// A class that stores information about the 'TASELoader.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASELoaderFactory : TODBCLoader.ODBCLoaderFactory
    {
      public static new ASELoaderFactory Instance;
      public static ASELoaderFactory Prototype => Instance;
      /// <summary>
      /// Records TASELoader as the produced type, under the ODBC loader factory.
      /// </summary>
      public ASELoaderFactory()
      {
        FInstanceTypeHandle = typeof(TASELoader).TypeHandle;
        
        this.FClassParent = TODBCLoader.ODBCLoaderFactory.Instance;
      }
      
      static ASELoaderFactory()
      {
        // Instance is set before TASELoader's static constructor is forced, so that constructor
        // finds it assigned.
        Instance = new ASELoaderFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASELoader).TypeHandle);
      }
      
      /// <summary>
      /// Replaces the record set factory the ODBC loader factory would supply, so an ASE loader
      /// works with TASERecordSet.
      /// </summary>
      protected internal override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
      {
        var __result = TASERecordSet.ASERecordSetFactory.Instance;
        return __result;
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASELoader"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASELoader();
      }
    }
    
#endregion Class TASELoader.®
  
  }
  
}
