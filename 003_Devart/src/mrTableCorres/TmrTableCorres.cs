/*
 * Keeps a correspondence table of name/value pairs plus a separate default value, stored as a
 * tab-separated ".cor" file in the owning project's correspondence folder. Charger fills the list
 * from that file and moves the default-value entry out of the list into its own field. Sauver
 * writes the pairs back and then adds the default value as the last line. Both clear the modified
 * flag, which only the default-value setter raises. ClassFactory builds instances through the same
 * constructor overloads.
 */
using System;
using Elrevia.Vcl;
using mrComponent;
using mrCommun;
using mrProjet;
using mrProjetData;
using mrTableCorres;
using static Elrevia.Delphi.Units.System;

namespace mrTableCorres
{
  public partial class TmrTableCorres : TmrComponent
  {
  protected internal TStringList FValeur;
  protected internal string FValeurParDefaut;
  protected internal bool FIsModified;

  /// <summary>
  /// The owner must be a TmrProjet, or the cast throws InvalidCastException; the path is the
  /// project's correspondence folder followed by FNom and ".cor".
  /// </summary>
  internal string GetCheminFichier()
  {
    var Result = ((TmrProjet)TComponentHelper.get_Owner(this)).CheminCorrespondance() + FNom + ".cor";    
    return Result;
  }


  internal void SetValeurParDefaut(string Value)
  {
    // Null and "" count as equal, so replacing one with the other does not mark the table
    // modified.
    if ((FValeurParDefaut ?? "") != (Value ?? ""))
    {
    FValeurParDefaut = Value;
    FIsModified = true;
    }

  }

  internal void SetIsModified(bool Value)
  {
    if (FIsModified != Value)
    {
    FIsModified = Value;
    }

  }

static TmrTableCorres()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTableCorres.Units.mrTableCorres).TypeHandle);
}

  public TmrTableCorres(System.ComponentModel.Component aOwner)
      : base(aOwner)
  {
    FValeur = new TStringList();
    FValeurParDefaut = "";
  }

  public TmrTableCorres(System.ComponentModel.Component aOwner, TmrTableCorresList aList, string aChemin)
  : this(aOwner, (TmrList)aList)
  {
    // The chained constructor does not create the list, so it is created here before Charger fills
    // it.
    FValeur = new TStringList();
    Charger(aChemin);
  }

  public TmrTableCorres(System.ComponentModel.Component aOwner, TmrList aList)
  : base(aOwner, aList)
  {
  }

  public TmrTableCorres(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
  : base(aOwner, aList, aNom)
  {
  }

  public TmrTableCorres(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
  : base(aOwner, aList, aNom, aTraductionListCommaText)
  {
  }

  public TmrTableCorres()
  {
  }

  public override void Liberer()
  {
    FValeur.Free();
    base.Liberer();
  }

  public override void Supprimer()
  {
    // When the owning project data is under SVN, the file is removed through SVN first; the disk
    // deletion below then honours the project's recycle-bin setting.
    if (TComponentHelper.get_Owner(this) is TmrProjetData && ((TmrProjetData)TComponentHelper.get_Owner(this)).IsSVN)
    {
    ((TmrProjetData)TComponentHelper.get_Owner(this)).SVNDelete(GetCheminFichier());
    }

    mrCommun.Units.mrCommun.SupprimerFichier(GetCheminFichier(), ((TmrProjet)TComponentHelper.get_Owner(this)).IsSupprimerDansCorbeille());
    base.Supprimer();
  }

  /*---------------------------------------------------------------------------*/
  /// <summary>
  /// Charge une table de correspondance
  /// </summary>
  /// <param name="aChemin">"" Utilise le nom de la table pour construire le nom du fichier, sinon utilise aChemin comme nom de fichier</param>
  public void Charger(string aChemin = "")
  {
    Elrevia.Delphi.Text F = default(Elrevia.Delphi.Text);
    if (!string.IsNullOrEmpty(aChemin))
    {
    // With an explicit path, the table takes the file's name without extension, so a later Sauver
    // writes into the project folder under that name rather than back to aChemin.
    FNom = mrCommun.Units.mrCommun.DonnerFichierSansExtension(aChemin);
    }
    else
    {
    aChemin = GetCheminFichier();
    }

    AssignFile(ref F, aChemin);

    FValeur.Clear();
    if (Elrevia.Vcl.Units.SysUtils.FileExists(aChemin))
    {
    try
    {    
      Reset(F);
      IOTest();
    }
    catch (System.Exception E)
    {
      // Any open failure is rethrown with the formatted path message and the original error text.
      throw new ExceptionDetail(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpOuvrirFichier, new object[] { aChemin }), E.Message);
    }

    // Lecture du fichier
    bool lFin = F.Eof();
    IOTest();
    while (!lFin)
    {
      var S = F.ReadWideString();
      F.ReadLn();
      IOTest();

      // Splits on the first tab: for "A\tB", i = 2, value = Copy(S, 3, 1) = "B" and name = "A". A
      // line without a tab gives i = 0, so the whole line becomes the value under an empty name.
      var i = Pos("\t", S);
      var value = Copy(S, i + 1, (S?.Length ?? 0) - i);
      if (string.IsNullOrEmpty(value))
      {
      // Adding "name=" directly keeps names with an empty value, which set_Values with an empty
      // value would not store.
      FValeur.Add(Copy(S, 1, i - 1) + "=");
      }
      else
      {
      FValeur.set_Values(Copy(S, 1, i - 1), value);
      }

      lFin = F.Eof();
      IOTest();
    }

    // Takes the default-value entry out of the list so Sauver does not write it twice.
    FValeurParDefaut = FValeur.get_Values(mrConstante.Units.mrConstante.cValeurParDefaut);
    FValeur.set_Values(mrConstante.Units.mrConstante.cValeurParDefaut, "");

    CloseFile(F);
    IOTest();
    }
    // Also runs when the file is missing, which leaves an empty, unmodified table.
    SetIsModified(false);
  }

  public void Sauver()
  {
    Elrevia.Delphi.Text F = default(Elrevia.Delphi.Text);
      AssignFile(ref F, GetCheminFichier());
      Rewrite(F);
      IOTest();
      for (int i = 0; i < FValeur.Count; i++)
      {
        // Each pair is written as name, tab, value, matching what Charger splits.
        F.WriteWideString(FValeur.get_Names(i) + "\t" + FValeur.get_ValueFromIndex(i), 0).WriteLn();
        IOTest();
      }

      // The default value is always written last, after every pair.
      F.WriteWideString(mrConstante.Units.mrConstante.cValeurParDefaut + "\t" + FValeurParDefaut, 0).WriteLn();
      IOTest();

      CloseFile(F);
      IOTest();

      SetIsModified(false);
  }

/// <summary>
/// Each CreateInstance overload matches one TmrTableCorres constructor, so callers can build tables
/// without naming the class.
/// </summary>
public class ClassFactory : TmrComponent.ComponentClass
{
  public static ClassFactory Instance;
  public ClassFactory()
  {
    FInstanceTypeHandle = typeof(TmrTableCorres).TypeHandle;
    FClassParent = TmrComponent.ComponentClass.componentClass;
  }

  static ClassFactory()
  {
    Instance = new TmrTableCorres.ClassFactory();
    // Forces the table's static constructor to run, which in turn initialises its unit.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrTableCorres).TypeHandle);
  }

  public override object CreateInstance(System.ComponentModel.Component aOwner)
  {
    object Result = new TmrTableCorres(aOwner);
    return Result;
  }

  public virtual object CreateInstance(System.ComponentModel.Component aOwner, TmrTableCorresList aList, string aChemin)
  {
    object Result = new TmrTableCorres(aOwner, aList, aChemin);
    return Result;
  }

  public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList)
  {
    object Result = new TmrTableCorres(aOwner, aList);
    return Result;
  }

  public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
  {
    object Result = new TmrTableCorres(aOwner, aList, aNom);
    return Result;
  }

  public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
  {
    object Result = new TmrTableCorres(aOwner, aList, aNom, aTraductionListCommaText);
    return Result;
  }

  public override object CreateInstance()
  {
    object Result = new TmrTableCorres();
    return Result;
  }
}

[System.ComponentModel.Browsable(true)]
public TStringList Valeur
{
	// Returns the live list, so edits made through it do not set IsModified.
	get
	{
		TStringList result = FValeur;
		return result;
	}
}

[System.ComponentModel.Browsable(true)]
public string ValeurParDefaut
{
	get
	{
		string result = FValeurParDefaut;
		return result;
	}
	set
	{
		SetValeurParDefaut(value);
	}
}

[System.ComponentModel.Browsable(true)]
public bool IsModified
{
	get
	{
		bool result = FIsModified;
		return result;
	}
	set
	{
		SetIsModified(value);
	}
}

  }
}
