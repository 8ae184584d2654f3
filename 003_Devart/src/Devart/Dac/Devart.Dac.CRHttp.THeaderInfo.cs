/*
 * Stores eight string settings as plain properties: a cookie, a referer, a local address, a local
 * program name, and two user-and-password pairs, one of them for a proxy. Each getter returns its
 * backing field and each setter overwrites it with no check, so a value set by a caller, null
 * included, comes back unchanged.
 */
using System.Data.Common;
using Elrevia.Vcl;
using Devart.Dac.Units;
using Devart.Dac;
using Elrevia.Delphi;

namespace Devart.Dac {
public partial class THeaderInfo {
  /// <summary>
  /// Every backing field starts as an empty string, so a property that was never set reads as ""
  /// and not as null.
  /// </summary>
  protected internal string FCookie = "";
  protected internal string FLocalAddress = "";
  protected internal string FLocalProgram = "";
  protected internal string FPassword = "";
  protected internal string FProxyPassword = "";
  protected internal string FProxyUserId = "";
  protected internal string FReferer = "";
  protected internal string FUserId = "";

  /// <summary>
  /// Browsable(false) keeps this property out of a designer's property grid, and every property in
  /// this class carries the same attribute.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public string LocalMailAddress
  {
    get {
      string Result;
      Result = FLocalAddress;
      return Result;
    }
    set {
      FLocalAddress = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public string LocalProgram
  {
    get {
      string Result;
      Result = FLocalProgram;
      return Result;
    }
    set {
      FLocalProgram = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public string Cookie
  {
    get {
      string Result;
      Result = FCookie;
      return Result;
    }
    set {
      FCookie = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public string Referer
  {
    get {
      string Result;
      Result = FReferer;
      return Result;
    }
    set {
      FReferer = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public string UserId
  {
    get {
      string Result;
      Result = FUserId;
      return Result;
    }
    set {
      FUserId = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public string Password
  {
    get {
      string Result;
      Result = FPassword;
      return Result;
    }
    set {
      FPassword = value;
    }
  }

  /// <summary>
  /// The proxy credentials are separate from UserId and Password, so setting one pair leaves the
  /// other untouched.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public string ProxyUserId
  {
    get {
      string Result;
      Result = FProxyUserId;
      return Result;
    }
    set {
      FProxyUserId = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public string ProxyPassword
  {
    get {
      string Result;
      Result = FProxyPassword;
      return Result;
    }
    set {
      FProxyPassword = value;
    }
  }


}
}
