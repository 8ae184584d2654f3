/*
 * Forces the static initialization of the framework and project types that mrChampConso depends
 * on, in a fixed order, and then calls an empty InitializeChampConso hook. It holds no state; its
 * only effect is the order in which other types' static constructors run the first time
 * mrChampConso is touched.
 */
namespace mrChampConso.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrChampConso {
  /// <summary>
  /// Each RunClassConstructor call runs that type's static constructor if it has not run yet and
  /// does nothing if it has, so this list only sets the order for types not yet initialized.
  /// </summary>
  static mrChampConso() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    // mrModele's static constructor also runs this one; when entered from there, mrModele is
    // already initializing on this thread, so this call returns at once and mrModele is not yet
    // complete.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
    // Runs only after the last dependency call returns; it has no body.
    InitializeChampConso();
  }
  public static void InitializeChampConso() {
  }
}
}
