/*
 * Base list of TmrComponent items with helpers for naming and bulk release. Liberer and Supprimer
 * handle every item from the last index down and then free the list itself, while Vider does the
 * same but keeps the list alive and clears it. NouveauNom builds a name not yet in use by
 * appending a counter until GetByNom finds no item with that name. GetNomParDefaut is virtual, so
 * subclasses supply the base name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrComponent {

[TUnitNameAttribute("mrComponent")]
public class TmrList : TList {
    protected internal TmrComponent GetItem(int Index) {
        TmrComponent Result;
        Result = ((TmrComponent)(base[ Index ]));
        return Result;
    }

    /// <summary>
    /// The aClass argument is ignored here, and the shared resource string is returned.
    /// </summary>
    protected internal virtual string GetNomParDefaut([DefaultParameterValue(null)] [TAliasTypeAttribute(typeof(ClassReference))] ClassReference aClass) {
        // Determine le nom par defaut d'un composant
        string Result;
        Result = mrResourceString.Units.mrResourceString.rs_Composant;
        return Result;
    }

    protected internal int GetCount() {
        int Result;
        Result = base.Count;
        return Result;
    }

    public void Liberer() {
        int i;
        // Each item is released starting from the end, and the list object is freed afterwards, so
        // it must not be used after Liberer.
        for(i = Count - 1; i >= 0; i -= 1) {
            this[i].Liberer();
        }
        base.Free();
    }

    public void Supprimer() {
        // This loop ends only if each item's Supprimer takes it out of this list, since Count must
        // drop on every pass.
        while(Count > 0) {
            this[Count - 1].Supprimer();
        }
        base.Free();
    }

    /// <summary>
    /// aIsSupprimerObjet chooses Supprimer or Liberer for each item. Clear then empties the list
    /// without freeing it.
    /// </summary>
    public void Vider([Optional, DefaultParameterValue(false)] bool aIsSupprimerObjet) {
        int i;
        for(i = Count - 1; i >= 0; i -= 1) {
            if(aIsSupprimerObjet) {
                this[i].Supprimer();
            } else {
                this[i].Liberer();
            }
        }
        Clear();
    }

    public string NouveauNom([DefaultParameterValue(null)] [TAliasTypeAttribute(typeof(ClassReference))] ClassReference aClass, [DefaultParameterValue("")] string aNomDefaut, [DefaultParameterValue(false)] bool aIsForcer1) {
        // Trouver un nom pour un nouvel objet dans cette liste d'objet
        string Result = default(string);
        int Index;
        string Nom;
        Index = 0;
        // Runs exactly once because of the break at the end.
        while(true) {
            if(string.IsNullOrEmpty(aNomDefaut)) {
                Nom = GetNomParDefaut( aClass );
            } else {
                Nom = aNomDefaut;
            }
            do {
                Result = Nom;
                Index += 1;
                // With aNomDefaut "Champ" and no forcing, "Champ" is tried first, then "Champ2",
                // then "Champ3". With aIsForcer1 set, the first try is "Champ1".
                if(Index > 1 | aIsForcer1) {
                    Result += SysUtils.IntToStr( Index );
                }
            } while(GetByNom(Result, null, true) != null);
            break;
        }
        return Result;
    }

    public TmrComponent GetByNom(string aNom, TmrComponent aObjetExclu, [DefaultParameterValue(true)] bool aIsCaseSensitive) {
        // Trouver un objet de cette liste a partir de son nom
        TmrComponent Result = default(TmrComponent);
        int Index;
        for(Index = 0; Index < Count; Index += 1) {
            if(aIsCaseSensitive && string.CompareOrdinal(this[Index].Nom, aNom) == 0 || !aIsCaseSensitive && SysUtils.SameText( this[Index].Nom, aNom )) {
                // An item equal to aObjetExclu is passed over and the search continues, so a
                // renamed item does not clash with itself.
                if((!object.Equals( this[Index], aObjetExclu ))) {
                    Result = this[Index];
                    break;
                }
            }
        }
        return Result;
    }

    public virtual int IndexOfNom(string aNom, [DefaultParameterValue(true)] bool aIsCaseSensitive) {
        // Trouver la position d'un objet de cette liste a partir de son nom
        int Result = -1;
        int Index;
        for(Index = 0; Index < Count; Index += 1) {
            if(aIsCaseSensitive && string.CompareOrdinal(this[Index].Nom, aNom) == 0 || !aIsCaseSensitive && SysUtils.SameText( this[Index].Nom, aNom )) {
                Result = Index;
                break;
            }
        }
        return Result;
    }

    public void Tagguer(int aTag) {
        int i;
        for(i = 0; i < Count; i += 1) {
            // Sets the same tag on every item.
            this[i].mrTag = aTag;
        }
    }

    [BrowsableAttribute(false)]
    public new int Count {
        get {
            int Result;
            Result = GetCount();
            return Result;
        }
    }
    [IndexerName("Items")]
    [BrowsableAttribute(false)]
    public new TmrComponent this[int Index] {
        get {
            TmrComponent Result;
            Result = GetItem(Index);
            return Result;
        }
    }
}
}
