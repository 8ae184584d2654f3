/*
 * Gives THeaderInfo a class-reference object. The static constructor builds the one shared
 * Instance, whose type handle names THeaderInfo, and each CreateInstance call returns a new
 * THeaderInfo whose fields are all empty.
 */
using System;
using System.Data.Common;
using Elrevia.Vcl;
using Devart.Dac.Units;
using Devart.Dac;
using Elrevia.Delphi;

namespace Devart.Dac {
public partial class THeaderInfo {

  [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
  public partial class HeaderInfoFactory : ClassReference {
    public static HeaderInfoFactory Instance;
    public HeaderInfoFactory() 
    { 
      FInstanceTypeHandle = typeof(THeaderInfo).TypeHandle;
    }

    static HeaderInfoFactory() {
      Instance = new THeaderInfo.HeaderInfoFactory();
    }

    public virtual Object CreateInstance() {
      Object Result;
      Result = new THeaderInfo();
      return Result;
    }
  }
}
}
