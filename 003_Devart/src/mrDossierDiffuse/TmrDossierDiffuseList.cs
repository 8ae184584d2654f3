/*
 * Holds a project's TmrDossierDiffuse folders and keeps the models in them consistent with the
 * users' authorization entries when folders change. DeplacerModele moves a model from one folder
 * to another and repoints every matching user authorization to the new folder. RetirerDossier
 * removes a folder and then each of its models. HasModele searches all folders for a model.
 */
namespace mrDossierDiffuse
{
  [global::Elrevia.Delphi.TUnitNameAttribute("mrDossierDiffuse")]
  public class TmrDossierDiffuseList : mrComponent.TmrList
  {
    #region TmrDossierDiffuseList

    internal global::mrComponent.TmrComponent FmrProjetOwner;

    protected internal TmrDossierDiffuse GetItem(int Index)
    {
      TmrDossierDiffuse result =  (TmrDossierDiffuse)(object) base[Index];
      return result;
    }

    public TmrDossierDiffuseList(global::mrComponent.TmrComponent aProjetOwner) : base()
    {
      FmrProjetOwner = aProjetOwner;
    }

    public void DeplacerModele(TmrDossierDiffuse aAncienDossier, TmrDossierDiffuse aNouveauDossier, global::mrModele.TmrModele aModeleDeplace)
    {
      int J;
      int K;
      // The project is reached as the owner of the model's owner. The model must therefore sit two
      // levels below a TmrProjet in the ownership chain, or the cast throws.
      global::mrProjet.TmrProjet vMrProjet = (global::mrProjet.TmrProjet)(object) global::Elrevia.Vcl.TComponentHelper.get_Owner(global::Elrevia.Vcl.TComponentHelper.get_Owner(aModeleDeplace));
      aAncienDossier.mrModeleList.Remove(aModeleDeplace);
      aNouveauDossier.mrModeleList.Add(aModeleDeplace);
      int StopVar0;
      // Each loop bound is read once as Count - 1, and the loop is skipped when that is negative.
      // An empty user list, or a user with no authorizations, therefore changes nothing.
      StopVar0 = vMrProjet.mrUtilisateurList.Count - 1;
      if (StopVar0 >= (int)0)
      {
        K = 0;
        StopVar0++;
        do
        {
          int StopVar1;
          StopVar1 = vMrProjet.mrUtilisateurList[K].mrModeleAutoriseList.Count - 1;
          if (StopVar1 >= (int)0)
          {
            J = 0;
            StopVar1++;
            do
            {
              // Only entries that pair the old folder with the moved model change; entries for
              // other models in the old folder keep pointing at it.
              if (object.Equals(vMrProjet.mrUtilisateurList[K].mrModeleAutoriseList[J].mrDossierDiffuse, aAncienDossier) && object.Equals(vMrProjet.mrUtilisateurList[K].mrModeleAutoriseList[J].mrModele, aModeleDeplace))
                vMrProjet.mrUtilisateurList[K].mrModeleAutoriseList[J].mrDossierDiffuse = aNouveauDossier;
              J += 1;
            } while (J != StopVar1);
          }
          K += 1;
        } while (K != StopVar0);
      }
    }

    public void RetirerDossier(TmrDossierDiffuse aDossier)
    {
      int I;
      base.Remove(aDossier);
      int StopVar0;
      StopVar0 = aDossier.FmrModeleList.Count - 1;
      if (StopVar0 >= (int)0)
      {
        // Models are removed from the last index down, so if RetirerModele takes a model out of
        // FmrModeleList, the indices still to be visited stay valid.
        I = StopVar0;
        do
        {
          aDossier.RetirerModele(aDossier.FmrModeleList[I]);
          I -= 1;
        } while (I != -1);
      }
    }

    public TmrDossierDiffuse GetByNom(string aNom, TmrDossierDiffuse aDossierExclu)
    {
      // Delegates to the inherited three-argument overload with true and casts its result; the
      // user list calls the same overload with false.
      TmrDossierDiffuse result = (TmrDossierDiffuse)(object) GetByNom(aNom, aDossierExclu, true);
      return result;
    }

    public bool HasModele(global::mrModele.TmrModele aModele)
    {
      int I;
      bool result =  false;
      int StopVar0;
      StopVar0 = Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          // Stops at the first folder whose model list contains aModele; an empty list gives
          // false.
          if (this[I].mrModeleList.IndexOf(aModele) != -1)
          {
            result = true;
            break;
          }
          I += 1;
        } while (I != StopVar0);
      }
      return result;
    }
    #endregion

    [global::System.Runtime.CompilerServices.IndexerName("Items")]
    [global::System.ComponentModel.Browsable(false)]
    public new TmrDossierDiffuse this[int Index]
    {
      get
      {
        TmrDossierDiffuse result = GetItem(Index);
        return result;
      }
    }

    static TmrDossierDiffuseList()
    {
      
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrDossierDiffuse.Units.mrDossierDiffuse).TypeHandle);
    }
  } // class TmrDossierDiffuseList
} // namespace mrDossierDiffuse
