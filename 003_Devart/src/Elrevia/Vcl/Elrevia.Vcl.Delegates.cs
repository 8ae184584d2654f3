/*
 * Delegate types for library registration, style changes and menu updates.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;

public delegate IGDSLibrary TRegisterGDSLibrary();
public delegate void TStyleChanged(TCustomActionManager Sender);
public delegate void TUpdateActnMenusProc();
}
