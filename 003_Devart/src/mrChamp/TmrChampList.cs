/*
 * Holds a typed list of fields, TmrChamp and its subclasses, that is loaded from and saved to XML.
 * Charger builds one item per recognised child element, and Sauver writes one container node that
 * each item fills. The lookups scan from index 0 and return the first match or null. Most of them
 * skip group items, and Annuler also skips groups.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrChampBI;
using mrChampConso;
using mrChampDico;

namespace mrChamp {

[TUnitNameAttribute("mrChamp")]
public class TmrChampList : TmrList {
    /// <summary>
    /// The cast throws if an item is not a TmrChamp.
    /// </summary>
    new protected internal TmrChamp GetItem(int Index) {
        TmrChamp Result;
        Result = ((TmrChamp)(base[ Index ]));
        return Result;
    }

    public void Charger(Component aOwner, IXMLNode aXMLNode) {
        int i;
        for(i = 0; i <= aXMLNode.ChildNodes.Count - 1; i += 1) {
            string xColClass = aXMLNode.ChildNodes[ i ].NodeName;
            // The element name picks the class, and unrecognised names are skipped. Each new item
            // gets this list as its parent, and it is loaded through index Count-1, which is the
            // item just added.
            if(string.CompareOrdinal(xColClass, "TmrChamp") == 0) {
                base.Add(new TmrChamp(aOwner, this) );
                this[ Count - 1 ].Charger(aXMLNode.ChildNodes[ i ]);
            } else if(string.CompareOrdinal(xColClass, "TmrChampBI") == 0) {
                base.Add(new TmrChampBI(aOwner, this) );
                this[ Count - 1 ].Charger(aXMLNode.ChildNodes[ i ]);
            } else if(string.CompareOrdinal(xColClass, "TmrChampConso") == 0) {
                base.Add(new TmrChampConso(aOwner, this) );
                this[ Count - 1 ].Charger(aXMLNode.ChildNodes[ i ]);
            } else if(string.CompareOrdinal(xColClass, "TmrChampDico") == 0) {
                base.Add(new TmrChampDico(aOwner, this) );
                this[ Count - 1 ].Charger(aXMLNode.ChildNodes[ i ]);
            }
        }
    }

    public void Sauver(IXMLNode aXMLNode) {
        int i;
        // The container is named after the runtime type, so it gets the name of this class or of
        // any subclass.
        IXMLNode xNode = aXMLNode.AddChild(GetType().Name, -1);
        for(i = 0; i < Count; i += 1) {
            this[ i ].Sauver(xNode);
        }
    }

    public TmrChamp GetByNom(string aNom, bool aIsExclureGroupe, [DefaultParameterValue(true)] bool aIsCaseSensitive) {
        TmrChamp Result = null;
        int i;
        for(i = 0; i < Count; i += 1) {
            // Groups are skipped only when aIsExclureGroupe is set. The name compare is ordinal
            // when aIsCaseSensitive is true and uses SameText when it is false.
            if((!aIsExclureGroupe || ((this[ i ]).IsGroupe != true)) && (aIsCaseSensitive && string.CompareOrdinal(this[ i ].Nom, aNom) == 0 || !aIsCaseSensitive && SysUtils.SameText( this[ i ].Nom, aNom ))) {
                Result = this[ i ];
                break;
            }
        }
        return Result;
    }

    public TmrChamp GetByNomDescriptionBDD(string aNomDescriptionBDD) {
        TmrChamp Result = null;
        int Index;
        for(Index = 0; Index < Count; Index += 1) {
            // Groups are always excluded here, and the name is built by NomAvecDescriptionBDD with
            // an empty argument.
            if((this[ Index ]).IsGroupe != true && string.CompareOrdinal(this[ Index ].NomAvecDescriptionBDD(""), aNomDescriptionBDD) == 0) {
                Result = this[ Index ];
                break;
            }
        }
        return Result;
    }

    public TmrChamp GetByNomSQL(string aNomSQL, bool aIsExclureGroupe, bool aIsUniquementGroupe) {
        TmrChamp Result = null;
        int Index;
        for(Index = 0; Index < Count; Index += 1) {
            // aIsExclureGroupe drops groups and aIsUniquementGroupe drops non-groups. With both
            // true nothing matches, and with both false every item is a candidate.
            if(this[ Index ].IsGroupe && (!aIsExclureGroupe) || !this[ Index ].IsGroupe && !aIsUniquementGroupe) {
                if(string.CompareOrdinal((this[ Index ]).NomSQL, aNomSQL) == 0) {
                    Result = this[ Index ];
                    break;
                }
            }
        }
        return Result;
    }

    public TmrChamp GetByLibelle(string aLibelle, bool aIsLangueActive, TmrLangue aLangue) {
        int i;
        TmrChamp Result = null;
        for(i = 0; i < Count; i += 1) {
            // The label is read in the language aLangue and compared ordinally. Groups are
            // skipped.
            if((this[ i ]).IsGroupe != true && string.CompareOrdinal(this[ i ].GetLibelle(aLangue), aLibelle) == 0) {
                Result = this[ i ];
                break;
            }
        }
        return Result;
    }

    public void Annuler(TmrNoLigne aNoLigne) {
        int i;
        for(i = 0; i < Count; i += 1) {
            // Only non-group items are cancelled for the given line.
            if(this[ i ].IsGroupe != true) {
                this[ i ].Annuler(aNoLigne);
            }
        }
    }
    [IndexerName("Items")]
    [BrowsableAttribute(false)]
    public new TmrChamp this[int Index] {
        get {
            TmrChamp Result;
            Result = GetItem(Index);
            return Result;
        }
    }
}
}
