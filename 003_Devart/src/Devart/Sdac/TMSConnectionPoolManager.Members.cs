/*
 * Creates TMSLocalConnectionPool instances bound to this manager for given connection parameters.
 * Its static Clear empties the shared MSConnectionPoolUni manager, but only when one exists.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Sdac.Units;
namespace Devart.Sdac {
[Elrevia.Delphi.TSetElementType(typeof(byte))]
public class ByteSetElementType: Elrevia.Delphi.TUniqueTypeModifier {
}
public partial class TMSConnectionPoolManager: TCRConnectionPoolManager {
protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters) {
  TCRConnectionPool Result;
  Result = new TMSLocalConnectionPool(this, ConnectionParameters);
  return Result;
}

public static void Clear() {
  if (MSConnectionPoolUni.ConnectionPoolManager != null)
    MSConnectionPoolUni.ConnectionPoolManager.InternalClear();
}
}
}
