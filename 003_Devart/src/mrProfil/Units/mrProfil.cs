/*
 * Orders profiles for sorting and initializes its dependencies before calling an empty
 * InitializeProfil hook.
 */
namespace mrProfil.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrProfil {
  static mrProfil() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
    InitializeProfil();
  }
  /// <summary>
  /// Sorts by Produit ascending, then by NombreJeton ascending: when the two Produit values differ
  /// they alone decide the sign, otherwise the NombreJeton difference does. Example: Produit 2
  /// against 1 gives 1; equal Produit with NombreJeton 5 and 3 gives 2, so the first profile sorts
  /// after the second. Neither argument is checked for null.
  /// </summary>
  public static int CompareProfil(TmrProfil aProfil, TmrProfil bProfil) {
      int result = (int)0;
    if ((int)bProfil.Produit < (int)aProfil.Produit)
        result = (int)(1);
      else if ((int)bProfil.Produit > (int)aProfil.Produit)
        result = (int)(-(1));
      else
        result = aProfil.NombreJeton - bProfil.NombreJeton;
    return result;
  }
  public static void InitializeProfil() {
  }
  class ProfilListHolder {
    TmrProfilList TmrProfilList;
  }
}
}
