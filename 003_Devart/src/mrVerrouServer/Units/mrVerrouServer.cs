/*
 * Initializes the types mrVerrouServer depends on, in the listed order, and then calls the empty
 * InitializeServer hook.
 */
namespace mrVerrouServer.Units {

//////////////////////////////////////////////////////////////////////////////
//
// MyUnit
//
//////////////////////////////////////////////////////////////////////////////
public sealed class mrVerrouServer {
  static mrVerrouServer() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
    // mrLogin comes before mrVerrouProduit, and mrVerrouProduit runs mrLogin again in its own
    // constructor, where that second call is a no-op.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
    // Cycle with mrVerrouProduit, whose constructor runs this one: entered from there, this call
    // returns at once, with its flags already set but its mrVerrou references not yet cleared;
    // otherwise mrVerrouProduit is initialized in full here, before mrVerrouLicence and the rest.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouProduit.Units.mrVerrouProduit).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouLicence.Units.mrVerrouLicence).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrou.Units.mrVerrou).TypeHandle);
    InitializeServer();
  }
  public static void InitializeServer() {
  }
}
}
