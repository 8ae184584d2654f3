/*
 * Keeps a user's model authorizations, each pairing a TmrDossierDiffuse folder with a TmrModele,
 * and loads, saves, searches and disposes of them. Charger rebuilds the list from XML child nodes
 * and, on a full load, drops entries that did not resolve both their model and their folder.
 * Sauver writes the entries under a child node named after the list class. The nested factory
 * serves as this class's class reference: it supplies the name for that node and creates new
 * instances.
 */
namespace mrModeleAutorise
{
  [global::Elrevia.Delphi.TUnitNameAttribute("mrModeleAutorise")]
  public partial class TmrModeleAutoriseList : global::Elrevia.Vcl.TList
  {
    #region TmrModeleAutoriseList

    internal TmrModeleAutorise GetItem(int Index)
    {
      TmrModeleAutorise result =  (TmrModeleAutorise)base.get_Items(Index);
      return result;
    }

    /// <summary>
    /// Returns the first entry whose folder and model both equal the arguments, or null when none
    /// matches or the list is empty.
    /// </summary>
    public TmrModeleAutorise ModeleAutorise(global::mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, global::mrModele.TmrModele aModele)
    {
      int I;
      TmrModeleAutorise result =  null;
      int StopVar0;
      StopVar0 = base.Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          if (object.Equals(this[I].mrDossierDiffuse, aDossierDiffuse) && object.Equals(this[I].mrModele, aModele))
          {
            result = this[I];
            break;
          }
          I += 1;
        } while (I != StopVar0);
      }
      return result;
    }

    public void Charger(global::System.ComponentModel.Component aOwner, global::Elrevia.Vcl.IXMLNode aXMLNode, bool aIsJusteLesNoms)
    {
      int I;
      // Existing entries are released and the list cleared first, so loading replaces the contents
      // rather than appending to them.
      this.Vider();
      int StopVar0;
      StopVar0 = aXMLNode.ChildNodes.Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          base.Add(new TmrModeleAutorise(aOwner));
          // Each new entry is reached as the last item just added and is loaded from the child
          // node at the same position.
          this[base.Count - 1].Charger(aXMLNode.ChildNodes[I], aIsJusteLesNoms);
          I = I + 1;
        } while (I != StopVar0);
      }
      if (!aIsJusteLesNoms)
      {
        int StopVar1;
        StopVar1 = base.Count - 1;
        if (StopVar1 >= (int)0)
        {
          // Walked from the end so that, if Supprimer takes an entry out of the list, the entries
          // still to be checked keep their indices. When aIsJusteLesNoms is true, unresolved
          // entries are kept.
          I = StopVar1;
          do
          {
            if (this[I].FmrModele == null || this[I].FmrDossierDiffuse == null)
              this[I].Supprimer();
            I -= 1;
          } while (I != -1);
        }
      }
    }

    public void Liberer()
    {
      int I;
      if (base.Count > 0)
      {
        int StopVar0;
        StopVar0 = this.Count - 1;
        if (StopVar0 >= (int)0)
        {
          I = StopVar0;
          do
          {
            // Each entry is released before the list itself is freed, so the list must not be used
            // after Liberer.
            this[I].Liberer();
            I -= 1;
          } while (I != -1);
        }
      }
      base.Free();
    }

    public void Sauver(global::Elrevia.Vcl.IXMLNode aXMLNode)
    {
      int I;
      global::Elrevia.Vcl.IXMLNode LNoeud;
      // A child node left by an earlier save is deleted first, so saving twice leaves one node
      // rather than two.
      if (aXMLNode.ChildNodes.IndexOf(global::Elrevia.Vcl.TList.ClassName((object)global::Elrevia.Delphi.Units.System.ClassTypeOf(
      this) as ModeleAutoriseListFactory)) != -1)
        aXMLNode.ChildNodes.Delete(global::Elrevia.Vcl.TList.ClassName((object)global::Elrevia.Delphi.Units.System.ClassTypeOf(
        this) as ModeleAutoriseListFactory));
      LNoeud = aXMLNode.AddChild(global::Elrevia.Vcl.TList.ClassName((object)global::Elrevia.Delphi.Units.System.ClassTypeOf(
      this) as ModeleAutoriseListFactory), -1);
      int StopVar0;
      StopVar0 = base.Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          this[I].Sauver(LNoeud);
          I += 1;
        } while (I != StopVar0);
      }
    }

    public void Supprimer()
    {
      int I;
      if (base.Count > 0)
      {
        int StopVar0;
        StopVar0 = this.Count - 1;
        if (StopVar0 >= (int)0)
        {
          I = StopVar0;
          do
          {
            // Same shape as Liberer, except that each entry gets Supprimer instead of Liberer
            // before the list is freed.
            this[I].Supprimer();
            I -= 1;
          } while (I != -1);
        }
      }
      base.Free();
    }

    public void Vider()
    {
      int I;
      if (base.Count > 0)
      {
        int StopVar0;
        StopVar0 = this.Count - 1;
        if (StopVar0 >= (int)0)
        {
          I = StopVar0;
          do
          {
            this[I].Liberer();
            I -= 1;
          } while (I != -1);
        }
      }
      // Unlike Liberer and Supprimer, this clears the list without freeing it, so the list stays
      // usable; Charger relies on that.
      base.Clear();
    }

    public bool IsDossierPermis([global::System.Runtime.InteropServices.In]global::mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse)
    {
      int I;
      bool result =  false;
      int StopVar0;
      StopVar0 = base.Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          // Only the folder is compared, so any entry for the folder, whatever its model, makes
          // the folder permitted.
          if (object.Equals(this[I].mrDossierDiffuse, aDossierDiffuse))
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
    public new TmrModeleAutorise this[int Index]
    {
      get
      {
        TmrModeleAutorise result = GetItem(Index);
        return result;
      }
    }

    static TmrModeleAutoriseList()
    {
      
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
    }

    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class ModeleAutoriseListFactory : global::Elrevia.Vcl.TList.ListFactory
    {
      public static new ModeleAutoriseListFactory Instance;

      public ModeleAutoriseListFactory()
      {
        this.FInstanceTypeHandle = typeof(TmrModeleAutoriseList).TypeHandle;
        // FClassParent links this class reference to the TList factory, matching the class's base
        // type.
        this.FClassParent = global::Elrevia.Vcl.TList.ListFactory.Instance;
      }

      static ModeleAutoriseListFactory()
      {
        // The single Instance is created in the type initializer, which also forces the
        // TmrModeleAutoriseList initializer to run.
        Instance = new ModeleAutoriseListFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrModeleAutoriseList).TypeHandle);
      }

      public override object CreateInstance()
      {
        return new TmrModeleAutoriseList();
      }
    }
  } // class TmrModeleAutoriseList
} // namespace mrModeleAutorise
