/*
 * Runs the static constructors of the types mrOwnerFiltre needs, ending with mrModele, and then
 * calls the empty InitializeOwnerFiltre hook.
 */
namespace mrOwnerFiltre.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrOwnerFiltre {
  static mrOwnerFiltre() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
    // mrModele's constructor runs mrOwnerFiltre, so when this type is initialized from there, this
    // call returns immediately with mrModele still in progress; when mrOwnerFiltre is touched
    // first, mrModele is initialized in full here, after the filter and join types above.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
    InitializeOwnerFiltre();
  }
  public static void InitializeOwnerFiltre() {
  }
}
}
