/*
 * Keeps an ordered list of TmrProjet objects whose contents live in the registry. Charger builds
 * the list from a comma text of Name=Path entries, picks the project named by a separate parameter
 * key, and flags ETL projects from another comma list. Enregistrer writes names, paths and ETL
 * flags back in that same form. Lookups by path go through the ordinal MemeChaine comparison, and
 * the ETL flag drives GetETL, CountETL, the check list and which log files EcrireErreurDansLog
 * appends to. Each method frees any registry handle it opens before it returns.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mrProjet
{
  [TUnitNameAttribute("mrProjet")]
  public class TmrProjetList : mrComponent.TmrList
  {
    /// <summary>
    /// Starts empty and is overwritten by Charger only when the registry holds the cCleParamConf
    /// value.
    /// </summary>
    internal string FCheminParamConf;
    
    internal TmrProjet GetItem(int Index)
    {
      TmrProjet result = (TmrProjet) (Object) base[Index];
      return result;
    }

    [IndexerName("Items")]
    [BrowsableAttribute(false)]
    public TmrProjet this[int Index]
    {
      get
      {
        TmrProjet result = GetItem(Index);
        return result;
      }
    }

    /// <summary>
    /// Reads ignore FCheminParamConf and query the registry through GetParamConf on each access,
    /// while writes only store the field.
    /// </summary>
    [BrowsableAttribute(true)]
    public String CheminParamConf
    {
      get
      {
        String result = GetParamConf();
        return result;
      }
      set
      {
        FCheminParamConf = value;
      }
    }

    /// <summary>
    /// Treats null as the empty string and compares ordinally, so case counts: "a" and "A" differ,
    /// while null and "" are equal.
    /// </summary>
    private static bool MemeChaine(String aGauche, String aDroite)
    {
      return String.CompareOrdinal(aGauche ?? "", aDroite ?? "") == 0;
    }

    /// <summary>
    /// Index counts only ETL projects. With [A ETL, B, C ETL] and Index 1, A lowers Index to 0, B
    /// is skipped and C is returned. A negative index, or one past the last ETL project, yields
    /// null.
    /// </summary>
    internal TmrProjet GetETL(int Index)
    {
      TmrProjet result = null;
      int I = 0;
      int Stop = this.Count - 1;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if (this[I].IsETL)
          {
            if (Index == 0)
            {
              result = this[I];
              break;
            }

            Index--;
          }

          I++;
        }
        while (I != Stop);
      }

      return result;
    }

    [SpecialName]
    public TmrProjet get_ETL(int Index)
    {
      TmrProjet result = GetETL(Index);
      return result;
    }

    internal bool HasETL()
    {
      bool result = false;
      int I = 0;
      int Stop = this.Count - 1;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if (this[I].IsETL)
          {
            result = true;
            break;
          }

          I++;
        }
        while (I != Stop);
      }

      return result;
    }

    internal String GetParamConf()
    {
      TRegistry FRegistry;
      String Result = "";
      // Always uses the default root key, unlike Charger, which takes the caller's root. Gives ""
      // when the key cannot be opened or the value is missing.
      FRegistry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.ProjetFactoryBase.SharedPrototype, true, 0U);
      if (FRegistry != null)
      {
        try
        {
          if (FRegistry.ValueExists(mrConstante.Units.mrConstante.cCleParamConf))
          {
            Result = FRegistry.ReadString(mrConstante.Units.mrConstante.cCleParamConf);
          }
        }
        finally
        {
          FRegistry.CloseKey();
          FRegistry.Free();
        }
      }

      return Result;
    }

    public TmrProjetList() : base()
    {
      FCheminParamConf = "";
    }

    public TmrProjet GetByNom(String aNom, TmrProjet aProjetExclu)
    {
      TmrProjet result = (TmrProjet) (Object) GetByNom(aNom, aProjetExclu, true);
      return result;
    }

    /// <summary>
    /// Returns the first project whose path matches exactly, or null; a null aMySystem matches a
    /// project whose path is empty or null.
    /// </summary>
    public TmrProjet GetByMySystem(String aMySystem)
    {
      TmrProjet result = null;
      int I = 0;
      int Stop = this.Count - 1;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if (MemeChaine(this[I].CheminMySystem, aMySystem))
          {
            result = this[I];
            break;
          }

          I++;
        }
        while (I != Stop);
      }

      return result;
    }

    /// <summary>
    /// Adds projects from the registry to whatever the list already holds. Returns the project
    /// named by the parameter key, or the first project when that key is absent. Returns null when
    /// the list is empty or the parameter registry cannot be opened.
    /// </summary>
    public virtual TmrProjet Charger(mrLogin.TmrLogin aLogin, 
      bool aIsRootKeyParDefaut, [Optional, 
      DefaultParameterValue(0U)][HKEY] UInt32 aRootKey)
    {
      TmrProjet result;
      int I;
      TStringList SL;
      TRegistry FRegistry;
      TmrProjet ProjetParametre = null;
      bool AAFixer = false;
      SL = new TStringList();
      FRegistry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.ProjetFactoryBase.SharedPrototype, 
        aIsRootKeyParDefaut, aRootKey);
      if (FRegistry != null)
      {
        try
        {
          if (FRegistry.ValueExists(mrConstante.Units.mrConstante.cCleParamConf))
          {
            FCheminParamConf = 
              FRegistry.ReadString(mrConstante.Units.mrConstante.cCleParamConf);
          }

          if (FRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList
            ()))
          {
            SL.CommaText = FRegistry.ReadString
              (mrEditeur.Units.mrEditeur.GetCleCheminMySystemList());
          }
        }
        finally
        {
          FRegistry.CloseKey();
          FRegistry.Free();
        }
      }

      int N1 = 0;
      int Stop1 = SL.Count - 1;
      I = N1;
      if (Stop1 >= I)
      {
        Stop1++;
        do
        {
          // A project is created for every entry, including entries later rejected, which are
          // released rather than added.
          result = mrProjet.Units.mrProjet.mrProjetClass.CreateInstance
            (null, aLogin, this, "") as TmrProjet;
          // An entry with no name part is taken whole as the path. For products from PgjPagEti up
          // to but excluding PgjPagRap, the name is recovered or falls back to rs_Projet plus the
          // 1-based position, so the third entry gets "3". AAFixer is then set so the repaired
          // list is rewritten.
          if (MemeChaine(SL.get_Names(I), ""))
          {
            result.CheminMySystem = SL.get_Strings(I);
            if (mrProjet.Units.mrProjet.QuelProduit >= mrProjet.Units.mrProjet.TypeProduit.PgjPagEti)
              if (mrProjet.Units.mrProjet.QuelProduit < mrProjet.Units.mrProjet.TypeProduit.PgjPagRap)
              {
                result.RetrouverNom();
                if (MemeChaine(result.Nom, ""))
                {
                  result.Nom = 
                    String.Concat(mrResourceString.Units.mrResourceString
                    .rs_Projet, SysUtils.IntToStr(I + 1));
                }

                AAFixer = true;
              }
          }
          else
          {
            result.Nom = SL.get_Names(I);
            result.CheminMySystem = SL.get_ValueFromIndex(I);
          }

          // A path that is a single backslash is rejected.
          if (!MemeChaine(result.CheminMySystem, "\\"))
          {
            Add(result);
          }
          else
          {
            result.Liberer();
          }

          I++;
        }
        while (I != Stop1);
      }

      FRegistry = TmrProjet.ClassOuvrirRegistreParametre(TmrProjet.ProjetFactoryBase.SharedPrototype, aIsRootKeyParDefaut,
        aRootKey);
      if (FRegistry != null)
      {
        // The parameter path is looked up among the loaded projects; when nothing matches, a new
        // project is created and appended.
        if (FRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleCheminMySystem()))
        {
          ProjetParametre = GetByMySystem(FRegistry.ReadString
            (mrEditeur.Units.mrEditeur.GetCleCheminMySystem()));
          if (ProjetParametre == null)
          {
            ProjetParametre = mrProjet.Units.mrProjet.mrProjetClass.CreateInstance
              (null, aLogin, this, "") as TmrProjet;
            ProjetParametre.CheminMySystem = 
              FRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleCheminMySystem());
            Add(ProjetParametre);
          }
        }
        else if (Count > 0)
        {
          ProjetParametre = this[0];
        }

        FRegistry.Free();
      }

      // Saves the repaired names only after every entry has loaded, so the rewritten comma text
      // covers the whole list.
      if (AAFixer)
      {
        Enregistrer();
      }

      // SL is reused for the ETL path list, so the project entries are cleared first.
      SL.Clear();
      FRegistry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.ProjetFactoryBase.SharedPrototype, aIsRootKeyParDefaut, 
        aRootKey);
      if (FRegistry != null)
      {
        try
        {
          if (FRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleIsETLList()))
          {
            SL.CommaText = FRegistry.ReadString
              (mrEditeur.Units.mrEditeur.GetCleIsETLList());
          }

          int N2 = 0;
          int Stop2 = SL.Count - 1;
          I = N2;
          if (Stop2 >= I)
          {
            Stop2++;
            do
            {
              // Each listed path flags its project as ETL, and unknown paths are ignored. For
              // products from PgjPag up to but excluding PgjEti, the project moves to position I.
              // With list [P1, P2, P3] and ETL list [P2, P1], P2 moves to index 0 and P1 stays at
              // index 1.
              result = GetByMySystem(SL.get_Strings(I));
              if (result != null)
              {
                result.IsETL = true;
                if (mrProjet.Units.mrProjet.QuelProduit >= mrProjet.Units.mrProjet.TypeProduit
                  .PgjPag)
                  if (mrProjet.Units.mrProjet.QuelProduit < mrProjet.Units.mrProjet.TypeProduit
                    .PgjEti)
                    if (Count > I)
                    {
                      Move(IndexOf(result), I);
                    }
              }

              I++;
            }
            while (I != Stop2);
          }

          // Only when no project is flagged and the ETL list value is missing does the parameter
          // project become ETL. An existing but empty list leaves no project flagged.
          if (!HasETL() && ProjetParametre != null)
            if (!FRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleIsETLList()))
            {
              ProjetParametre.IsETL = true;
            }
        }
        finally
        {
          SL.Free();
          FRegistry.CloseKey();
          FRegistry.Free();
        }
      }

      return ProjetParametre;
    }

    /// <summary>
    /// Writes the list back to the registry in the form Charger reads: the projects as
    /// Name=Path comma text, and the paths of the ETL projects.
    /// </summary>
    public void Enregistrer()
    {
      int I;
      TStringList SL;
      TStringList SLETL;
      // Uses the default root key whatever root Charger read from, and writes nothing when the key
      // cannot be opened.
      TRegistry FRegistry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.ProjetFactoryBase.SharedPrototype, true, 0U);
      if (FRegistry != null)
      {
        SL = new TStringList();
        SLETL = new TStringList();
        try
        {
          for (I = 0; I < Count; I++)
          {
            // Every project goes into the main list, ETL or not, so the ETL list only repeats
            // paths already present there.
            SL.Add(this[I].Nom + "=" + this[I].CheminMySystem);
            if (this[I].IsETL)
            {
              SLETL.Add(this[I].CheminMySystem);
            }
          }
          FRegistry.WriteString(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList(), SL.CommaText);
          FRegistry.WriteString(mrEditeur.Units.mrEditeur.GetCleIsETLList(), SLETL.CommaText);
        }
        finally
        {
          SL.Free();
          SLETL.Free();
          FRegistry.CloseKey();
          FRegistry.Free();
        }
      }
    }

    /// <summary>
    /// Refreshes every project's name, then saves so the registry holds the recovered names.
    /// </summary>
    public void RetrouverNomList()
    {
      int Stop = this.Count - 1;
      int I = 0;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          this[I].RetrouverNom();
          I++;
        }
        while (I != Stop);
      }

      Enregistrer();
    }

    /// <summary>
    /// Projects loaded empty are left out. A null or empty selected project leaves nothing
    /// selected.
    /// </summary>
    public void RemplirComboBox(TComboBox aComboBox, TmrProjet aProjetSelected)
    {
      aComboBox.Items.Clear();
      int Stop = this.Count - 1;
      int I = 0;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if (!this[I].IsChargeVide)
          {
            aComboBox.AddItem(this[I].NomAvecMySystem(), this[I]);
          }

          I++;
        }
        while (I != Stop);
      }

      if (aProjetSelected != null && !aProjetSelected.IsChargeVide)
      {
        // Matches by the stored item object, not by the displayed text.
        aComboBox.ItemIndex = aComboBox.Items.IndexOfObject
          (aProjetSelected);
      }
      else
      {
        aComboBox.ItemIndex = -1;
      }
    }

    /// <summary>
    /// Lists every project, marking those loaded empty as inaccessible and never checking them. Any
    /// other project is checked when it is flagged ETL.
    /// </summary>
    public void RemplirCheckListBox_ETL(TCheckListBox aCheckListBox)
    {
      aCheckListBox.Items.Clear();
      int Stop = this.Count - 1;
      int I = 0;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if (this[I].IsChargeVide)
          {
            aCheckListBox.AddItem(
              String.Concat(this[I].NomAvecMySystem(), " ( Inaccessible - Non chargé )"), 
              this[I]);
          }
          else
          {
            aCheckListBox.AddItem(this[I].NomAvecMySystem(), this[I]);
            if (this[I].IsETL)
            {
              // The item just added is the last one, so Count - 1 addresses it.
              aCheckListBox[aCheckListBox.Items.Count - 1] = true;
            }
          }

          I++;
        }
        while (I != Stop);
      }
    }

    public int CountETL()
    {
      int Result = 0;
      int I = 0;
      int Stop = this.Count - 1;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if (this[I].IsETL)
          {
            Result++;
          }

          I++;
        }
        while (I != Stop);
      }

      return Result;
    }

    /// <summary>
    /// Passing null sends the cancellation message to the log of every ETL project.
    /// </summary>
    public virtual void EcrireAnnuledDansLog()
    {
      EcrireErreurDansLog(mrResourceString.Units.mrResourceString
        .rs_ETLAnnulePeriodeEvaluationTerminee, null);
    }

    /// <summary>
    /// With aProjet null, the entry goes to every ETL project; otherwise it goes only to list
    /// entries equal to aProjet. Each entry appends date, time, machine, session, project name and
    /// message lines, then two separator lines, in the system default encoding.
    /// </summary>
    public virtual void EcrireErreurDansLog(String aMessage, [Optional, 
      DefaultParameterValue(null)] TmrProjet aProjet)
    {
      int I = 0;
      int Stop = this.Count - 1;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          if ((((Object) aProjet == null) && this[I].IsETL) || 
            (((Object) aProjet != null) && Object.Equals(this[I], aProjet)))
          {
            // A project with a missing log file is skipped, and later projects still get the
            // entry; the file is never created here.
            if (SysUtils.FileExists(this[I].FichierLog()))
            using (StreamWriter FTXT = new StreamWriter(this[I].FichierLog(), true, 
              System.Text.Encoding.Default))
            {
              FTXT.WriteLine("");
              FTXT.WriteLine(
                String.Concat(new String[] {mrResourceString.Units.mrResourceString
                .rs_Date, " ", "\t", "\t", "\t", 
                "= ", SysUtils.DateToStr(SysUtils.Date())}));
              FTXT.WriteLine(
                String.Concat(new String[] {mrResourceString.Units.mrResourceString
                .rs_Heure, " ", "\t", "\t", 
                "= ", SysUtils.FormatDateTime("hh:nn:ss", DateUtils.TimeOf(SysUtils.Now()
                ))}));
              FTXT.WriteLine(
                String.Concat(new String[] {mrResourceString.Units.mrResourceString
                .rs_Machine, " ", "\t", "\t", 
                "= ", mrCommun.Units.mrCommun.GetNomMachine()}));
              FTXT.WriteLine(
                String.Concat(new String[] {mrResourceString.Units.mrResourceString
                .rs_Session, " ", "\t", "\t", 
                "= ", mrCommun.Units.mrCommun.GetNomSessionWindows()}));
              FTXT.WriteLine(
                String.Concat(new String[] {mrResourceString.Units.mrResourceString
                .rs_NomProjet, " ", "\t", "\t", 
                "= ", this[I].NomAvecMySystem()}));
              FTXT.WriteLine(
                String.Concat(new String[] {mrResourceString.Units.mrResourceString
                .rs_Message, " ", "\t", "\t", "= ", 
                aMessage}));
              FTXT.WriteLine("");
              FTXT.WriteLine(mrConstante.Units.mrConstante.cPetitTrait);
              FTXT.WriteLine(mrConstante.Units.mrConstante.cPetitTrait);
              FTXT.WriteLine("");
            }
          }

          I++;
        }
        while (I != Stop);
      }
    }

    /// <summary>
    /// Returns the project names as comma text in list order, or "" for an empty list.
    /// </summary>
    public String NomProjetList()
    {
      String Result ="";
      int I,Stop;
      TStringList SL = new TStringList();
      Stop = this.Count - 1;
      I = 0;
      if (Stop >= I)
      {
        Stop++;
        do
        {
          SL.Add(this[I].Nom);
          I++;
        }
        while (I != Stop);
      }

      Result = SL.CommaText;
      SL.Free();
      return Result;
    }
  }
}
