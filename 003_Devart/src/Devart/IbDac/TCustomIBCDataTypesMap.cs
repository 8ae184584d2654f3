using Devart.Dac;
namespace Devart.IbDac {
/// <summary>
/// Declares no members; all mapping behaviour comes from TDataTypesMap.
/// </summary>
public partial class TCustomIBCDataTypesMap: TDataTypesMap {
}
}
