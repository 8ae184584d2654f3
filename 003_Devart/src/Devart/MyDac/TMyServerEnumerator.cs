/*
 * Fills the caller's string list with MySQL servers found through the network manager, and passes
 * property reads and writes unchanged to the base enumerator.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using System.Runtime.InteropServices;

namespace Devart.MyDac
{
  [TUnitName("Devart.MyDac.MyServicesUni")]
  public partial class TMyServerEnumerator : TCRServerEnumerator
  {
    public TMyServerEnumerator()
    {
    }

    public override bool SetProp(int Prop, [In, Variant] object Value)
    {
      bool Result = base.SetProp(Prop, Value);
      return Result;
    }

    public override bool GetProp(int Prop, [Variant] ref object Value)
    {
      bool Result = base.GetProp(Prop, ref Value);
      return Result;
    }

    public override void GetServerList(TStrings List)
    {
      // The lookup fills this temporary list, which is then copied into List and freed in the
      // finally block even if the lookup throws.
      TStringList toServers = new TStringList();
      try
      {
        DBAccess.CRNetManager.GetServerList(toServers, "mysql", 1u, 120u);
        CRFunctions.AssignStrings(toServers, List);
      }
      finally
      {
        toServers.Free();
      }
    }
  }
}
