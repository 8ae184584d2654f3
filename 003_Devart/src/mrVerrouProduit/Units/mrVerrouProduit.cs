/*
 * Holds two static flags and, at finalization, releases the mrVerrou objects VerrouEC and
 * VerrouPassword. Its static constructor sets the flags first, then initializes its dependencies,
 * passes Finalization to System.__na72c6c8fc57917a5275fac75 and clears both mrVerrou references.
 * Finalization releases each reference only when it is set and then nulls it.
 */
namespace mrVerrouProduit.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrVerrouProduit {
  internal static bool TmrVerrouProduit_IsConnUnique;
  internal static bool mrVerrouProduit_IsSDK_AvecSerialisation;
  static mrVerrouProduit() {
    // Both flags are assigned before any dependency runs, so if mrVerrouServer, whose constructor
    // runs this type's, reads them while this constructor is still running, it sees these values
    // rather than the default false.
    TmrVerrouProduit_IsConnUnique = false;
    mrVerrouProduit_IsSDK_AvecSerialisation = true;
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProfil.Units.mrProfil).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouLicence.Units.mrVerrouLicence).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrou.Units.mrVerrou).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
    // mrVerrouServer runs this type's constructor too; entered from here, its call returns at
    // once, so mrVerrouServer completes before ClearVerrouState has run. If mrVerrouServer is
    // touched first instead, it runs this whole constructor at its own mrVerrouProduit line.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouServer.Units.mrVerrouServer).TypeHandle);
    Elrevia.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Elrevia.Delphi._FinalizeHandler(Finalization));
    // Runs after mrVerrou has been initialized above, so any VerrouEC or VerrouPassword set during
    // dependency initialization is dropped here without Liberer being called.
    ClearVerrouState();
  }
  public static void Finalization() {
    try {
      // VerrouEC is released before VerrouPassword; if its Liberer throws, the exception leaves
      // this method, the empty finally catches nothing, and VerrouPassword is not released.
      if (mrVerrou.Units.mrVerrou.VerrouEC != null) {
        mrVerrou.Units.mrVerrou.VerrouEC.Liberer();
        mrVerrou.Units.mrVerrou.VerrouEC = null;
      }
      if (mrVerrou.Units.mrVerrou.VerrouPassword != null) {
        mrVerrou.Units.mrVerrou.VerrouPassword.Liberer();
        mrVerrou.Units.mrVerrou.VerrouPassword = null;
      }
    }
    finally {
    }
  }
  public static void ClearVerrouState() {
    mrVerrou.Units.mrVerrou.VerrouEC = null;
    mrVerrou.Units.mrVerrou.VerrouPassword = null;
  }
  class GammeChangeHolder {
    TAfterChangerGamme TAfterChangerGamme;
  }
}
}
