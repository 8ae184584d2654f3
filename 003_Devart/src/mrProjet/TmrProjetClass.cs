/*
 * Maps this alias type to TmrProjet.ProjetFactoryBase, which GetOriginalType returns.
 */
using Elrevia.Delphi;
using System;

namespace mrProjet
{
  public class TmrProjetClass : TAliasTypeBase
  {
    public TmrProjetClass()
    {
    }

    public System.Type GetOriginalType()
    {
      return typeof(TmrProjet.ProjetFactoryBase);
    }
  }
}
