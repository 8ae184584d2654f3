/*
 * Forces the static initialization of the many framework and project types that mrModele builds
 * on, in one fixed order, and then calls the empty InitializeModele hook. Several of those types
 * run mrModele in their own static constructors (mrChampConso, mrOwnerFiltre and mrRequete among
 * those shown), so the order actually observed depends on which type the program touches first. A
 * private nested holder declares one TmrModeleList field.
 */
namespace mrModele.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrModele {
  /// <summary>
  /// The runtime runs a static constructor at most once: RunClassConstructor on a finished type is
  /// a no-op, and on a type whose constructor is already running on the same thread it returns
  /// immediately instead of waiting, which is what lets the cycles below end.
  /// </summary>
  static mrModele() {
    // Framework types mostly come first and project types follow, with some framework types mixed
    // in later; moving a line changes when that type's static constructor runs relative to the
    // others.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrInstantane.Units.mrInstantane).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
    // mrOwnerFiltre's constructor runs mrModele last; entered from here, that inner call returns
    // at once, so mrOwnerFiltre finishes before mrModele has reached mrChampConso and the later
    // entries.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
    // Same kind of cycle: mrRequete's constructor also runs mrModele, and that call returns
    // without waiting while this constructor is in progress.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRequete.Units.mrRequete).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
    // Entry order example: if mrModele is touched first, mrChampConso runs here and its own
    // mrModele call returns at once; if mrChampConso is touched first, it runs this whole
    // constructor from inside its own, and this line then returns at once instead.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampConso.Units.mrChampConso).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrDossierDiffuse.Units.mrDossierDiffuse).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrGenerateurSQL.Units.mrGenerateurSQL).TypeHandle);
    // Running mrLogin here triggers its constructor, which hands its Finalization to
    // AddFinalization and clears its release callback.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleDW.Units.mrModeleDW).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleExcel.Units.mrModeleExcel).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleFichier.Units.mrModeleFichier).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleTexte.Units.mrModeleTexte).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetData.Units.mrProjetData).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTableDW.Units.mrTableDW).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVisuelTable.Units.mrVisuelTable).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrPreferenceData.Units.mrPreferenceData).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
    // Runs only after the last dependency call returns, including any that returned early because
    // of a cycle; it has no body.
    InitializeModele();
  }
  public static void InitializeModele() {
  }
  /// <summary>
  /// Private nested class with one private field of type TmrModeleList, named after its type.
  /// </summary>
  class ModeleListHolder {
    TmrModeleList TmrModeleList;
  }
}
}
