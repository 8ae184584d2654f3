/*
 * Keeps a named list of models for a component owned by a project, loads it from XML and keeps
 * user authorizations in step with it. Charger reads the name, resolves each "TmrModele" child by
 * comparing its name with the tree names of models held by the project's source connections, then
 * reloads translations. AjouterModele and RetirerModele change the list and add or remove matching
 * authorized-model entries in each user of the owning project. Several methods cast Owner to
 * TmrProjet, so the owner must be a project.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace mrDossierDiffuse
{
public class TmrDossierDiffuse : mrComponent.TmrComponent
{
  /// <summary>
  /// Created in every constructor (the name constructor chains to the first) and freed in Liberer;
  /// Charger fills it with models taken from the connections' own lists.
  /// </summary>
  internal mrModele.TmrModeleList FmrModeleList;
  /// <summary>
  /// Constant 4, exposed through ImageIndex.
  /// </summary>
  internal int GetImageIndex()
  {
    int result;
    result = 4;
    return result;
  }
  public TmrDossierDiffuse(Component aOwner) : base(aOwner)
  {
    FmrModeleList = new mrModele.TmrModeleList();
  }
  public TmrDossierDiffuse(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
  {
    FmrModeleList = new mrModele.TmrModeleList();
  }
  public TmrDossierDiffuse(Component aOwner, String aNom) : this(aOwner)
  {
    FNom = aNom;
  }
  public override void Liberer()
  {
    FmrModeleList.Free();
    base.Liberer();
  }
  public void Charger([In()] IXMLNode aXMLNode)
  {
    int i;
    int j;
    int k;
    mrConnexion.TmrConnexionList mrConnexionList;
    int vVar1;
    String vNomArbre;
    int vVar2;
    int vVar3;
    int vVar4;
    FNom = Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleNom]);
    // Throws InvalidCastException if the owner is not a TmrProjet.
    mrConnexionList = ((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrConnSourceList;
    vVar4 = 0;
    vVar1 = aXMLNode.ChildNodes.Count - 1;
    i = vVar4;
    if (vVar1 >= i)
    {
      // Each do-while runs from 0 to Count-1; an empty collection skips its body entirely.
      vVar1 = vVar1 + 1;
      do
      {
        if (aXMLNode.ChildNodes[i].NodeName == "TmrModele")
        {
          vNomArbre = Convert.ToString(aXMLNode.ChildNodes[i][mrConstante.Units.mrConstante.cCleNom]);
          vVar3 = 0;
          vVar2 = mrConnexionList.Count - 1;
          j = vVar3;
          if (vVar2 >= j)
          {
            vVar2 = vVar2 + 1;
            do
            {
              int vVar5;
              int vVar6;
              vVar5 = 0;
              vVar6 = mrConnexionList[j].mrModeleList.Count - 1;
              k = vVar5;
              if (vVar6 >= k)
              {
                vVar6 = vVar6 + 1;
                do
                {
                  if (mrConnexionList[j].mrModeleList[k].NomArbre("") == vNomArbre)
                  {
                    FmrModeleList.Add(mrConnexionList[j].mrModeleList[k]);
                    // The break leaves only the k loop, so one model per connection can match: if
                    // two connections both hold a model with this tree name, both are added.
                    break;
                  }
                  k++;
                } while (!(k == vVar6));
              }
              j++;
            } while (!(j == vVar2));
          }
        }
        i++;
      } while (!(i == vVar1));
    }
    // Translations are loaded from the same node after the models.
    ChargerTraduction(aXMLNode);
  }
  public void ChargerTraduction([In()] IXMLNode aXMLNode)
  {
    int i;
    int vVar2;
    IXMLNode mcTraduction;
    int vVar1;
    // Cleared first so a reload replaces rather than merges the translations.
    FmrTraductionList.Clear();
    // Each child of the translation node supplies one id/value pair.
    mcTraduction = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTraduction];
    vVar2 = 0;
    vVar1 = mcTraduction.ChildNodes.Count - 1;
    i = vVar2;
    if (vVar1 >= i)
    {
      vVar1 = vVar1 + 1;
      do
      {
        FmrTraductionList.set_Values(Convert.ToString(mcTraduction.ChildNodes[i][mrConstante.Units.mrConstante.cCleId]), Convert.ToString(mcTraduction.ChildNodes[i][mrConstante.Units.mrConstante.cCleValeur]));
        i++;
      } while (!(i == vVar1));
    }
  }
  public void AjouterModele(mrModele.TmrModele aModele, Boolean aIsAutoriserToutUtilisateur)
  {
    int i;
    int vVar2;
    int vVar1;
    // A model already in the list is ignored, so no duplicate authorizations are created.
    if (FmrModeleList.IndexOf(aModele) == -1)
    {
      FmrModeleList.Add(aModele);
      vVar1 = 0;
      vVar2 = ((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrUtilisateurList.Count - 1;
      i = vVar1;
      if (vVar2 >= i)
      {
        vVar2 = vVar2 + 1;
        do
        {
          // Example: with aIsAutoriserToutUtilisateur false, only admin users receive the new
          // authorization; with true, every user does.
          if (((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrUtilisateurList[i].IsAdmin | aIsAutoriserToutUtilisateur)
          {
            ((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrUtilisateurList[i].mrModeleAutoriseList.Add(new mrModeleAutorise.TmrModeleAutorise(((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrUtilisateurList[i], this, aModele));
          }
          i++;
        } while (!(i == vVar2));
      }
    }
  }
  public void RetirerModele(mrModele.TmrModele aModele)
  {
    int i;
    mrModeleAutorise.TmrModeleAutorise vModelAutorise;
    int vVar1;
    int vVar2;
    // Removal and cleanup run even if the model was not in the list; users without an
    // authorization for this pair get null and are skipped.
    FmrModeleList.Remove(aModele);
    vVar2 = 0;
    vVar1 = ((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrUtilisateurList.Count - 1;
    i = vVar2;
    if (vVar1 >= i)
    {
      vVar1 = vVar1 + 1;
      do
      {
        vModelAutorise = ((mrProjet.TmrProjet) (TComponentHelper.get_Owner(this))).mrUtilisateurList[i].mrModeleAutoriseList.ModeleAutorise(this, aModele);
        vModelAutorise?.Supprimer();
        i++;
      } while (!(i == vVar1));
    }
  }
  public mrModele.TmrModele GetModeleByNomArbre(String aNomArbre)
  {
    mrModele.TmrModele result;
    int i;
    int vVar1;
    int vVar2;
    result = null;
    vVar2 = 0;
    vVar1 = FmrModeleList.Count - 1;
    i = vVar2;
    if (vVar1 >= i)
    {
      vVar1 = vVar1 + 1;
      do
      {
        // An exception from one model's NomArbre is swallowed and the search continues; null is
        // returned when nothing matches.
        try
        {
          if (FmrModeleList[i].NomArbre("") == aNomArbre)
          {
            result = FmrModeleList[i];
            break;
          }
        }
        catch (Exception)
        {
        }
        i++;
      } while (!(i == vVar1));
    }
    return result;
  }
  [Browsable(true)]
  public mrModele.TmrModeleList mrModeleList
  {
    get
    {
      mrModele.TmrModeleList result;
      result = FmrModeleList;
      return result;
    }
    set
    {
      // Replaces the reference without freeing the previous list.
      FmrModeleList = value;
    }
  }
  [Browsable(true)]
  public int ImageIndex
  {
    get
    {
      int result;
      result = GetImageIndex();
      return result;
    }
  }
}
}
