/*
 * Keeps one optional release callback, mrLogin_LibererLogin, invokes it at finalization, and
 * builds file-based TChargementInfo records. The static constructor initializes its dependencies,
 * hands Finalization to AddFinalization and then clears the callback, so code elsewhere must
 * assign it after this type is initialized for it to run. Finalization calls the callback only
 * when it is set and then clears it.
 */
namespace mrLogin.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrLogin {
  /// <summary>
  /// Public delegate slot; whatever is stored here when Finalization runs is called once with no
  /// arguments.
  /// </summary>
  public static TLiberer mrLogin_LibererLogin;
  static mrLogin() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection.Units.IdTCPConnection).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
    Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
    ClearLoginRelease();
  }
  //
  // Function
  //
  // Function CreerChargementInfoFichier (aNomFichier: String): TChargementInfo
  //
  //--
  public static mrConstante.TChargementInfo CreerChargementInfoFichier(string aNomFichier) {
      mrConstante.TChargementInfo result = new mrConstante.TChargementInfo();
    /* Begin */
    /* with result do */
    {
      result.IsStream = false;
      result.Fichier = aNomFichier;
      result.Nom = mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNomFichier);
    }
    return result;
  }
  public static void Finalization() {
    try {
      if (mrLogin_LibererLogin != null) {
        // If the callback throws, the next line is skipped and the slot keeps its value; the empty
        // finally catches nothing.
        mrLogin_LibererLogin();
        mrLogin_LibererLogin = null;
      }
    }
    finally {
    }
  }
  /// <summary>
  /// Resets the slot to null; the static constructor calls it last, after registering Finalization.
  /// </summary>
  public static void ClearLoginRelease() {
    mrLogin_LibererLogin = null;
  }
  class LoginHolder {
    TLiberer TLiberer;
    TmrLogin TmrLogin;
  }
}
}
