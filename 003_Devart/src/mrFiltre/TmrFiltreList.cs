/*
 * Holds a typed list of filters that rebuilds a filter tree from XML and writes it back.
 * ClassCharger reads the child nodes in order into a temporary flat list. It links each filter to
 * a parent group found by name among the filters read so far, and returns the first item as the
 * root after calling MAJ(true). Sauver leaves out TmrFiltreAffiche items. The other members answer
 * questions over the items: whether any item is usable for SQL, which group has a given name, and
 * whether all plain filters share one field and a zero Choix.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrFiltreUtilisateur;

namespace mrFiltre {

[TUnitNameAttribute("mrFiltre")]
public partial class TmrFiltreList : TmrList {
    new protected internal TmrFiltreGeneral GetItem(int Index) {
        TmrFiltreGeneral Result;
        Result = ((TmrFiltreGeneral)(base[ Index ]));
        return Result;
    }

    [TMethodAttribute(4)]
    public static TmrFiltreGroupe ClassCharger(TmrFiltreList.FiltreListFactory Self, Component aOwner, IXMLNode aXMLNode) {
        TmrFiltreGeneral xFiltre = default(TmrFiltreGeneral);
        int i;
        TmrFiltreList ListeFiltre;
        TmrFiltreGroupe Result = default(TmrFiltreGroupe);
        // A node with no children gives a fresh root group named "Racine" with no parent.
        if(aXMLNode.ChildNodes.Count == 0) {
            Result = new TmrFiltreGroupe(aOwner, (TmrFiltreGroupe)null, "Racine");
        } else {
            ListeFiltre = new TmrFiltreList();
            for(i = 0; i <= aXMLNode.ChildNodes.Count - 1; i += 1) {
                xFiltre = null;
                // The three names are distinct, so at most one branch builds a filter. A node
                // matching none leaves xFiltre null and is skipped.
                if(string.CompareOrdinal(aXMLNode.ChildNodes[ i ].NodeName, "TmrFiltre") == 0) {
                    xFiltre = new TmrFiltre(aOwner);
                    xFiltre.Charger(aXMLNode.ChildNodes[ i ]);
                }
                if(string.CompareOrdinal(aXMLNode.ChildNodes[ i ].NodeName, "TmrFiltreGroupe") == 0) {
                    xFiltre = new TmrFiltreGroupe(aOwner);
                    xFiltre.Charger(aXMLNode.ChildNodes[ i ]);
                }
                if(string.CompareOrdinal(aXMLNode.ChildNodes[ i ].NodeName, "TmrFiltreUtilisateur") == 0) {
                    xFiltre = new TmrFiltreUtilisateur(aOwner);
                    xFiltre.Charger(aXMLNode.ChildNodes[ i ]);
                    // When cDefautIsOverrideCharger is set, a user filter whose mrChamp stayed
                    // null after loading is released and not added.
                    if(mrConstante.Units.mrConstante.cDefautIsOverrideCharger && ((TmrFiltreUtilisateur)(xFiltre)).mrChamp == null) {
                        xFiltre.Liberer();
                        continue;
                    }
                }
                if(xFiltre == null) {
                    continue;
                }
                ListeFiltre.Add(xFiltre);
                // The parent name comes from the cCleGroupeParent child. The lookup only sees
                // filters already added, so a group must come before its members in the XML. If
                // the group is not found, a message is shown and the filter keeps no parent.
                string xGrpNom = aXMLNode.ChildNodes[ i ].ChildNodes[ mrConstante.Units.mrConstante.cCleGroupeParent ].Text;
                if(!string.IsNullOrEmpty(xGrpNom)) {
                    xFiltre.mrGroupeParent = ListeFiltre.GetGroupeByNom( xGrpNom );
                    if(xFiltre.mrGroupeParent != null) {
                        xFiltre.mrGroupeParent.mrFiltreList.Add( xFiltre );
                    } else {
                        mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format( mrResourceString.Units.mrResourceString.rs_FiltreIntrouvable, new object[]{xGrpNom} ), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                    }
                }
            }
            // Precondition: at least one node must be kept and the first one kept must be a
            // TmrFiltreGroupe, or this indexing or cast throws.
            Result = ((TmrFiltreGroupe)(ListeFiltre[ 0 ]));
            ListeFiltre.Free();
        }
        // Runs on both the new empty root and the loaded root.
        Result.MAJ(true);
        return Result;
    }

    public void Sauver(IXMLNode aXMLNode) {
        int i;
        IXMLNode xNode = aXMLNode.AddChild(GetType().Name, -1);
        for(i = 0; i < Count; i += 1) {
            // TmrFiltreAffiche items are not written.
            if((!(this[ i ] is TmrFiltreAffiche))) {
                this[ i ].Sauver(xNode);
            }
        }
    }

    public bool IsBonPourSQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList) {
        bool Result = false;
        int Index;
        for(Index = 0; Index < Count; Index += 1) {
            // Returns true as soon as any item is usable for SQL. An empty list gives false.
            if(this[ Index ].IsBonPourSQL( aTableUtiliseModeleSansChargementList )) {
                Result = true;
                break;
            }
        }
        return Result;
    }

    public TmrFiltreGroupe GetGroupeByNom(string aNomGroupe) {
        TmrFiltreGroupe Result = null;
        int Index;
        // A null or empty name returns null without scanning. Only groups can match, and the
        // compare is ordinal.
        if(!string.IsNullOrEmpty(aNomGroupe)) {
            for(Index = 0; Index < Count; Index += 1) {
                if(this[ Index ] is TmrFiltreGroupe && string.CompareOrdinal(((TmrFiltreGroupe)(this[ Index ])).Nom, aNomGroupe) == 0) {
                    Result = ((TmrFiltreGroupe)(this[ Index ]));
                    break;
                }
            }
        }
        return Result;
    }

    public bool IsFiltreMemeChamp() {
        int i;
        mrChamp.TmrChamp xChamp = null;
        // An empty list, or one with no TmrFiltre items, gives true, and items that are not
        // TmrFiltre are ignored.
        bool Result = true;
        for(i = 0; i < Count; i += 1) {
            if(this[ i ] is TmrFiltre) {
                // Any filter with a non-zero Choix makes the result false.
                if(((TmrFiltre)(this[ i ])).Choix != 0) {
                    Result = false;
                    break;
                }
                if(xChamp == null) {
                    xChamp = ((TmrFiltre)(this[ i ])).mrChamp;
                } else if((!object.Equals( ((TmrFiltre)(this[ i ])).mrChamp, xChamp ))) {
                    Result = false;
                    break;
                }
            }
        }
        return Result;
    }
    [IndexerName("Items")]
    [BrowsableAttribute(false)]
    public new TmrFiltreGeneral this[int Index] {
        get {
            TmrFiltreGeneral Result;
            Result = GetItem(Index);
            return Result;
        }
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class FiltreListFactory : Elrevia.Vcl.TList.ListFactory
    {
        public static new FiltreListFactory Instance;
        /// <summary>
        /// Another name for Instance.
        /// </summary>
        public static FiltreListFactory sharedInstance => Instance;
        public FiltreListFactory()
        {
            FInstanceTypeHandle = typeof(TmrFiltreList).TypeHandle;
            FClassParent = Elrevia.Vcl.TList.ListFactory.Instance;
        }
        static FiltreListFactory()
        {
            Instance = new FiltreListFactory();
            // Forces TmrFiltreList's static initialization once the factory instance exists.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreList).TypeHandle);
        }
    }
}
}
