/*
 * Prepares mrChampDico by running the static constructors of the framework and project types it
 * needs, in listed order, and then calling the empty InitializeDictionary hook. A private nested
 * holder declares one TmrChampDicoList field and nothing else.
 */
namespace mrChampDico.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrChampDico {
  /// <summary>
  /// Calls for types already initialized are no-ops, so listing a type that another dependency also
  /// pulls in does no harm; only its first occurrence fixes its place in the order.
  /// </summary>
  static mrChampDico() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
    // mrModele is started before mrChamp, and mrModele's own constructor runs mrChamp, so by the
    // time the mrChamp line below is reached that call normally returns at once.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleExcel.Units.mrModeleExcel).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMasque.Units.mrMasque).TypeHandle);
    // Reached only after every dependency above has been run; it has no body.
    InitializeDictionary();
  }
  public static void InitializeDictionary() {
  }
  /// <summary>
  /// Private nested class with a single private field of type TmrChampDicoList, named after its
  /// type.
  /// </summary>
  class ChampDicoListHolder {
    TmrChampDicoList TmrChampDicoList;
  }
}
}
