/*
 * Holds the project's TmrUtilisateur users together with the authentication settings that apply to
 * them: directory mode, domain name and email import. IsPasswordValide chooses between comparing
 * the stored clear password and the directory check. IsAuthentificationSatisValide reads a primary
 * and a fallback URL from a configuration file and tries them in that order. The other members
 * clone the list, clean every user's authorizations and move users together with their nested
 * entries.
 */
namespace mrUtilisateur
{
  [global::Elrevia.Delphi.TUnitNameAttribute("mrUtilisateur")]
  public class TmrUtilisateurList : mrComponent.TmrList
  {
    #region TmrUtilisateurList

    /// <summary>
    /// IsPasswordValide reads these settings: FIsActiveDirectory selects the check, and FNomDomaine
    /// is passed to the directory check.
    /// </summary>
    internal bool FIsActiveDirectory;
    internal string FNomDomaine;
    internal bool FIsImporterEmail;
    internal TmrUtilisateur GetItem(int Index)
    {
      TmrUtilisateur result =  (TmrUtilisateur)(object) base[Index];
      return result;
    }

    protected internal override string GetNomParDefaut([global::System.Runtime.InteropServices.DefaultParameterValue(null)][global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.ClassReference))]global::Elrevia.Delphi.ClassReference aClass)
    {
      // Every default name comes from the same user resource string; aClass is not consulted.
      string result = global::mrResourceString.Units.mrResourceString.rs_Utilisateur;
      return result;
    }

    public TmrUtilisateurList() : base()
    {
      FIsActiveDirectory = global::mrConstante.Units.mrConstante.cDefautIsActiveDirectory;
      FIsImporterEmail = global::mrConstante.Units.mrConstante.cDefautIsImporterEmail;
      FNomDomaine = "";
    }

    public mrUtilisateur.TmrUtilisateurList Clone()
    {
      int I;
      // Result is a new list built with the default constructor, so its directory, domain and
      // email settings start at their defaults instead of being carried over.
      global::mrUtilisateur.TmrUtilisateurList Result = new global::mrUtilisateur.TmrUtilisateurList();
      int StopVar0;
      StopVar0 = Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          Result.Add(this[I]);
          I += 1;
        } while (I != StopVar0);
      }
      return Result;
    }

    public void NettoyerModeleAutoriseList()
    {
      int I;
      int StopVar0;
      StopVar0 = Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          // Delegates to each user in order; an empty list does nothing.
          this[I].NettoyerModeleAutoriseList();
          I += 1;
        } while (I != StopVar0);
      }
    }

    public int MoveRecursif(int CurrIndex, int NewIndex)
    {
      int J;
      int I;
      int result = 0;
      Move(CurrIndex, NewIndex);
      if (CurrIndex < NewIndex)
      {
        int StopVar0;
        StopVar0 = this[NewIndex].Count - 1;
        if (StopVar0 >= (int)0)
        {
          I = 0;
          StopVar0++;
          do
          {
            this.MoveRecursif(CurrIndex, NewIndex);
            I += 1;
          } while (I != StopVar0);
        }
      }
      else
      {
        // When moving backward, the items after the moved one are moved along one by one. J adds
        // up what each recursive move returns, which shifts the next pair of indices past those
        // items.
        J = 0;
        int StopVar1;
        StopVar1 = this[NewIndex].Count - 1;
        if (StopVar1 >= (int)0)
        {
          I = 0;
          StopVar1++;
          do
          {
            J = J + this.MoveRecursif(CurrIndex + J + I + 1, NewIndex + J + I + 1);
            I += 1;
          } while (I != StopVar1);
        }
        // The result is the moved item's Count plus everything the recursive moves returned; an
        // item whose Count is 0 returns 0.
        result += J + this[NewIndex].Count;
      }
      return result;
    }

    public TmrUtilisateur GetByNom(string aNom, TmrUtilisateur aUtilisateurExclu)
    {
      // Passes false as the third argument, where the folder list passes true.
      TmrUtilisateur result = (TmrUtilisateur)(object) GetByNom(aNom, aUtilisateurExclu, false);
      return result;
    }

    public bool IsPasswordValide(TmrUtilisateur aUtilisateur, string aPassword)
    {
      bool result;
      // The clear-text comparison runs when directory mode is off for the list or the user is not
      // from the directory. The domain check runs only when both are true.
      if ((this.FIsActiveDirectory == false) || (aUtilisateur.IsFromActiveDirectory == false))
        result = global::Elrevia.Delphi.Units.System.CompareStrings(aUtilisateur.MotDePasseClair, aPassword) == 0;
      else
        result = IsUserActiveDirectoryValide(this.FNomDomaine, aUtilisateur.Nom, aPassword);
      return result;
    }

    public bool IsUserActiveDirectoryValide(string aNomDomaine, string aNomUtilisateur, string aPassword)
    {
      bool result;
      result = false;
      return result;
    }

    public bool IsAuthentificationSatisValide(TmrUtilisateur aUtilisateur, string aPassword)
    {
      bool result =  false;
      string LUrl;
      string LUrlBis;
      global::Elrevia.Vcl.TXMLDocument vXMLDocument = new global::Elrevia.Vcl.TXMLDocument(global::Elrevia.Vcl.TComponentHelper.get_Owner(aUtilisateur));
      vXMLDocument.DOMVendor = global::Elrevia.Vcl.Units.XmlDom.GetDOMVendor(global::mrConstante.Units.mrConstante.cNomDOMVendor);
      vXMLDocument.Active = true;
      try
      {
        // A load failure is rethrown as ExceptionDetail, carrying a formatted file message and the
        // original message.
        vXMLDocument.LoadFromFile("ConfigurationSatis.inf");
      }
      catch (
        global::System.Exception E)
      {
        global::System.Exception LErr = E;
        global::Elrevia.Delphi.Units.System.ExceptObject = E;
        throw new global::mrCommun.ExceptionDetail(global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] {
          "ConfigurationSatis.inf"
        }), LErr.Message);
      }

      try
      {
        // An empty primary URL shows a message and returns false; the finally block still frees
        // the document.
        if (global::Elrevia.Delphi.Units.System.CompareStrings(vXMLDocument.DocumentElement.ChildNodes[global::mrConstante.Units.mrConstante.cCleUrlSatis].Text, "") == 0)
        {
          global::mrCommun.Units.mrCommun.mrMessageDlg(global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_VeuillezRenseignerUrlSatisFichier, new object[] {
            "ConfigurationSatis.inf"
          }), global::Elrevia.Vcl.TMsgDlgType.mtInformation, (global::Elrevia.Vcl.TMsgDlgButtons)(1 << (int)global::Elrevia.Vcl.TMsgDlgBtn.mbOK), 0);
          global::Elrevia.Delphi.Units.System.ExceptObject = null;
          return result;
        }
        LUrl = vXMLDocument.DocumentElement.ChildNodes[global::mrConstante.Units.mrConstante.cCleUrlSatis].Text;
        // The fallback URL becomes the primary one when its key is empty, so a retry then goes to
        // the same address.
        LUrlBis = (global::Elrevia.Delphi.Units.System.CompareStrings(vXMLDocument.DocumentElement.ChildNodes[(object)(global::mrConstante.Units.mrConstante.cCleResilientUrlSatis)].Text, "") != 0) ? vXMLDocument.DocumentElement.ChildNodes[(object)(global::mrConstante.Units.mrConstante.cCleResilientUrlSatis)].Text : LUrl;
      }
      finally
      {
        vXMLDocument.Free();
      }

      try
      {
        // A false return is accepted as it is; only an exception triggers the retry with LUrlBis.
        result = AuthentificationSatis(aUtilisateur, aPassword, LUrl);
      }
      catch (
        global::System.Exception E)
      {
        global::Elrevia.Delphi.Units.System.ExceptObject = E;
        try
        {
          result = AuthentificationSatis(aUtilisateur, aPassword, LUrlBis);
        }
        catch (
          global::System.Exception E2)
        {
          global::Elrevia.Delphi.Units.System.ExceptObject = E2;
          // If the fallback also throws, the user sees a message and the result is false instead
          // of an exception.
          result = false;
          global::mrCommun.Units.mrCommun.mrMessageDlg("Problème de connexion avec Satis", global::Elrevia.Vcl.TMsgDlgType.mtInformation, (global::Elrevia.Vcl.TMsgDlgButtons)(1 << (int)global::Elrevia.Vcl.TMsgDlgBtn.mbOK), 0);
          global::Elrevia.Delphi.Units.System.ExceptObject = null;
        }
        global::Elrevia.Delphi.Units.System.ExceptObject = null;
      }

      return result;
    }

    public bool AuthentificationSatis(TmrUtilisateur aUtilisateur, string aPassword, string aUrl)
    {
      bool result =  false;
      return result;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool IsActiveDirectory
    {
      get
      {
        bool result = FIsActiveDirectory;
        return result;
      }
      set
      {
        FIsActiveDirectory = value;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public string NomDomaine
    {
      get
      {
        string result = FNomDomaine;
        return result;
      }
      set
      {
        FNomDomaine = value;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool IsImporterEmail
    {
      get
      {
        bool result = FIsImporterEmail;
        return result;
      }
      set
      {
        FIsImporterEmail = value;
      }
    }
    #endregion

    [global::System.Runtime.CompilerServices.IndexerName("Items")]
    [global::System.ComponentModel.Browsable(false)]
    public new TmrUtilisateur this[int Index]
    {
      get
      {
        TmrUtilisateur result = GetItem(Index);
        return result;
      }
    }
    
    static TmrUtilisateurList()
    {
      
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrUtilisateur.Units.mrUtilisateur).TypeHandle);
    }
  } // class TmrUtilisateurList
} // namespace mrUtilisateur
