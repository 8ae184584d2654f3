/*
 * Holds the typed lists and small value objects of the dimension engine: groups (TmrGroupe), index
 * references (TmrIndex) and string values (TmrValeur). TmrGroupeList and TmrIndexList are TList
 * subclasses whose Items indexers cast each stored entry back to its element type. Their Liberer
 * frees every element and then the list itself, while Vider frees the elements but keeps the list
 * for reuse. TmrIndexList can also drop duplicates after sorting and count which integer indexes
 * it holds within a range. Each type's static constructor first forces the class constructor of
 * Units.mrMoteurDimension to run.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using mrChampReport;
namespace mrMoteurDimension {
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	/// <summary>
/// Reprend une liste vide, les groupes seront à ajouter au fur et à mesure
///  du moteur lui-même. Un groupe appelle tout simplement un autre mrIndex
///  du type mrIndicateur ou mrClassement. Ce sera les mètres etalons pour la generation
///  des valeurs du table.
/// </summary>
[TUnitNameAttribute("mrMoteurDimension")]
public class TmrGroupeList : TList {
/// <summary>
/// Casts the untyped TList entry at Index to TmrGroupe; the Items indexer reads and writes through
/// this method and SetItem.
/// </summary>
protected internal TmrGroupe GetItem(int Index) {
TmrGroupe result = (TmrGroupe)base[Index];
return result;
}
protected internal void SetItem(int Index, [In] TmrGroupe Value) {
base[Index] = Value;
}
/// <summary>
/// Frees each group from the last one down to index 0, then frees the list, so no reference to it
/// may be used afterwards. The Count test and the last &gt;= 0 test guard the same empty case.
/// </summary>
public void Liberer() {
if (base.Count > 0)
{
int last = base.Count - 1;
if (last >= 0) {
int i = last;
do {
this[i].Liberer();
--i;
} while (i != -1);
}
}
base.Free();
}
/// <summary>
/// Unlike Liberer, this keeps the list itself alive; Clear then drops the references to the groups
/// that were just freed.
/// </summary>
public void Vider() {
int last = base.Count - 1;
if (last >= 0) {
int i = last;
do {
this[i].Liberer();
--i;
} while (i != -1);
}
Clear();
}
/// <summary>
/// Linear scan that returns the first group whose FOccurence matches, or null when nothing matches
/// or the list is empty.
/// </summary>
public TmrGroupe GetByOccurence(string aOccurence) {
TmrGroupe result = null;
int last = base.Count - 1;
int first = 0;
if (last >= first) {
int stop = last + 1;
int i = first;
do {
// Both sides are coalesced to an empty string, so a null occurrence and an empty one count as
// equal.
if ((this[i].FOccurence ?? "") == (aOccurence ?? "")) {
result = this[i];
break;
}
++i;
} while (i != stop);
}
return result;
}
[System.Runtime.CompilerServices.IndexerName("Items")]
[System.ComponentModel.Browsable(false)]
public TmrGroupe this[int Index] {
	get {
		TmrGroupe result = this.GetItem(Index);
		return result;
	}
	[param: In]
	set {
		this.SetItem(Index, value);
	}
}
static TmrGroupeList() {
	RuntimeHelpers.RunClassConstructor(typeof(Units.mrMoteurDimension).TypeHandle);
}
}
/// <summary>
/// Une liste d'index.
/// </summary>
[TUnitNameAttribute("mrMoteurDimension")]
public class TmrIndexList : TList {
internal TmrIndex GetItem(int Index) {
TmrIndex result = (TmrIndex)base[Index];
return result;
}
public void Liberer() {
int last = base.Count - 1;
if (last >= 0) {
int i = last;
do {
this[i].Liberer();
--i;
} while (i != -1);
}
base.Free();
}
public void Vider() {
int last = base.Count - 1;
if (last >= 0) {
int i = last;
do {
this[i].Liberer();
--i;
} while (i != -1);
}
Clear();
}
public bool Has(int aIndex) {
bool result = false;
int last = base.Count - 1;
int first = 0;
if (last >= first) {
int stop = last + 1;
int i = first;
do {
if (this[i].Index == aIndex) {
result = true;
break;
}
++i;
} while (i != stop);
}
return result;
}
/// <summary>
/// Sorting through CompareIndex places neighbouring entries next to each other. The backward walk
/// then stops at i = 1 and compares each entry with the one before it, so Delete(i) never shifts an
/// entry that has not been visited yet.
/// </summary>
public void SupprimerDoublon() {
base.Sort(new TListSortCompare(Units.mrMoteurDimension.CompareIndex));
int last = base.Count - 1;
if (last >= 1) {
int i = last;
do {
// Both conditions must hold. Two entries with the same Index but different mrIndicateur objects
// are both kept.
if ((this[i].Index == this[i - 1].Index) && object.Equals(this[i].mrIndicateur, this[i - 1].mrIndicateur)) {
this[i].Liberer();
base.Delete(i);
}
--i;
} while (i != 0);
}
}
/// <summary>
/// Reversed bounds are swapped by recursion, and both ends count. Example with indexes {2, 5, 9}:
/// (6, 1) becomes (1, 6), Has is true for 2 and 5, and the result is 2. Each value in the range
/// scans the whole list once.
/// </summary>
public int CompterCachedEntre(int aIndex1, int aIndex2) {
int result;
if (aIndex1 > aIndex2) {
result = CompterCachedEntre(aIndex2, aIndex1);
}
else
{
result = 0;
int first = aIndex1;
int last = aIndex2;
if (first <= last) {
int stop = last + 1;
int i = first;
do {
if (Has(i)) {
++result;
}
++i;
} while (i != stop);
}
}
return result;
}
/// <summary>
/// Example: indexes 2 and 5 give "2 - 5 - ", with a trailing separator. An empty list gives "".
/// </summary>
public string Debug() {
string result = "";
int last = base.Count - 1;
int first = 0;
if (last >= first) {
int stop = last + 1;
int i = first;
do {
result = result + Elrevia.Vcl.Units.SysUtils.IntToStr(this[i].Index) + " - ";
++i;
} while (i != stop);
}
return result;
}
[System.Runtime.CompilerServices.IndexerName("Items")]
[System.ComponentModel.Browsable(false)]
public TmrIndex this[int Index] {
	get {
		TmrIndex result = this.GetItem(Index);
		return result;
	}
}
static TmrIndexList() {
	RuntimeHelpers.RunClassConstructor(typeof(Units.mrMoteurDimension).TypeHandle);
}
}
/// <summary>
/// Un index est une reférence a un mr.
/// </summary>
[TUnitNameAttribute("mrMoteurDimension")]
public partial class TmrIndex {
	public int Index;
	public TmrChampReport mrIndicateur;
	/// <summary>
	/// With only an index, mrIndicateur stays null; the two-argument constructor chains here and
	/// then sets it.
	/// </summary>
	public TmrIndex(int aIndex) {
		this.Index = aIndex;
		this.mrIndicateur = null;
	}
	public TmrIndex(int aIndex, TmrChampReport aIndicateur) : this(aIndex) {
		this.mrIndicateur = aIndicateur;
	}
	  public void Liberer()
	   {
	   this.Free();
	   }
	  public void Free()
	   {
	   TObjectHelper.Free(this);
	   }
static TmrIndex() {
	RuntimeHelpers.RunClassConstructor(typeof(Units.mrMoteurDimension).TypeHandle);
}
	public TmrIndex() {
	}
}
/// <summary>
/// Constituée d'un simple chiffre en string.
/// </summary>
[TUnitNameAttribute("mrMoteurDimension")]
public class TmrValeur {
	public string Valeur;
	public string ValeurBis;
	public bool IsDupliqued;
	public TmrEnregistrement mrEnregistrementOriginal;
	public TmrValeur() {
		this.Valeur = "";
		this.ValeurBis = "";
		this.IsDupliqued = false;
		this.mrEnregistrementOriginal = null;
	}
	public void Liberer() {
	this.Free();
	}
	/// <summary>
	/// Copies the four fields into a new TmrValeur and assigns the same mrEnregistrementOriginal to
	/// it; Liberer on either one frees only that TmrValeur.
	/// </summary>
	public TmrValeur Clone() {
	TmrValeur result = new TmrValeur();
	result.Valeur = this.Valeur;
	result.ValeurBis = this.ValeurBis;
	result.IsDupliqued = this.IsDupliqued;
	result.mrEnregistrementOriginal = this.mrEnregistrementOriginal;
	return result;
	}
  public void Free()
   {
   TObjectHelper.Free(this);
   }
static TmrValeur() {
	RuntimeHelpers.RunClassConstructor(typeof(Units.mrMoteurDimension).TypeHandle);
}
}
}
