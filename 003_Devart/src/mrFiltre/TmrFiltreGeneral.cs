/*
 * Serves as the base for every node of a filter tree. Each node holds a negation flag and its
 * parent group, and subclasses supply activity, SQL text, display text and row evaluation. A
 * node's neighbours come from its position in the parent group's mrFiltreList, so the parent field
 * and that list must stay in step. The arrow methods reshape the tree: they reorder siblings,
 * promote a node to its grandparent, wrap it in a new group, or push it into an adjacent group.
 * State is saved and loaded both as XML nodes and as a comma-text comment, and changes are
 * reported to an owning TmrModele through SetIsModified.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrConstante.Units;
using mrFiltre.Units;
using mrModele;
using mrComponent;
using mrResourceString.Units;

namespace mrFiltre
{
    [TUnitNameAttribute("mrFiltre")]
    public abstract partial class TmrFiltreGeneral : TmrComponent
    {
        /// <summary>
        /// Negation flag. Only SetIsNot reports a change to the model; the constructor, Charger and
        /// ChargerViaCommentaire write it directly without notification.
        /// </summary>
        protected internal bool FIsNot;
        /// <summary>
        /// Parent group, null for a root group or a detached node. Neighbour lookups and arrow
        /// moves assume this node is also present in the parent's mrFiltreList.
        /// </summary>
        protected internal TmrFiltreGroupe FmrGroupeParent;

        #region METHODS abstract

        // What a filter (TmrFiltre), a group (TmrFiltreGroupe) or a display marker
        // (TmrFiltreAffiche) answers in its own way.
        protected internal abstract bool GetIsActif();

        public abstract bool IsBonPourSQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList);

        public abstract string GetTexteAfficher(TmrLangue aLangue, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] string aTexteComplementaire);

        /// <summary>
        /// Builds the SQL text for this node; indentation depth is passed in so nested groups can
        /// indent their children further.
        /// </summary>
        public abstract string SQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null)] TmrComponent aConnexion, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool aIsNomChampCrochet);

        /// <summary>
        /// Evaluates the filter against one row, identified by its line number.
        /// </summary>
        public abstract bool ResultatFiltre(mrChamp.TmrNoLigne aNoLigne);

        public abstract void GetChampSourceUtiliseList(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, mrChamp.TmrChampList aListe);

        #endregion

        #region METHODS public

        /// <summary>
        /// Forces the class constructor of the mrFiltre unit class to run before this type is first
        /// used.
        /// </summary>
        static TmrFiltreGeneral()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TmrFiltreGeneral(System.ComponentModel.Component aOwner) :
            base(aOwner)
        {
            FIsNot = false;
            FmrGroupeParent = null;
        }

        /// <summary>
        /// These constructors leave FIsNot false and FmrGroupeParent null by field default, the
        /// same values the first constructor sets explicitly.
        /// </summary>
        public TmrFiltreGeneral(System.ComponentModel.Component aOwner, TmrList aList) :
            base(aOwner, aList)
        {
        }

        public TmrFiltreGeneral(System.ComponentModel.Component aOwner, TmrList aList, string aNom) :
            base(aOwner, aList, aNom)
        {
        }

        public TmrFiltreGeneral(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) :
            base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrFiltreGeneral()
        {
        }

        /// <summary>
        /// Copies only the name, translations and negation flag; the clone has no parent group.
        /// Assigning IsNot goes through SetIsNot, so copying true marks the owning model modified.
        /// </summary>
        public virtual TmrFiltreGeneral Clone(System.ComponentModel.Component aOwner)
        {
            TmrFiltreGeneral result;

            // Instantiates the runtime subclass through its metaclass. The ClassInfo2 declared
            // below for this abstract class throws MemberAccessException from every CreateInstance
            // overload.
            result = ((object)this.ClassType() as ClassInfo2).CreateInstance(aOwner) as TmrFiltreGeneral;
            result.SetNomEtTraduction(this.GetNomEtTraduction());
            result.IsNot = FIsNot;

            return result;
        }

        public override void Liberer()
        {
            // Removes the node from the parent's list but keeps FmrGroupeParent set; the object
            // itself is not destroyed.
            if ((FmrGroupeParent != null))
                FmrGroupeParent.mrFiltreList.Remove(this);

            // Pas de suppression de l'objet, il peut encore alimenter d'autres contraintes

            SetIsModified(false);

            base.Liberer();
        }

        public override void Supprimer()
        {
            // Supprimer passes true and Liberer passes false; the value reaches
            // TmrModele.SetIsModified as aIsETLAnnuled.
            SetIsModified(true);

            base.Supprimer();
        }

        /// <summary>
        /// Looks up the position in the parent list. For a list [A, B, C], B returns A, while A, or
        /// any node without a parent, returns null.
        /// </summary>
        internal TmrFiltreGeneral GetPrecedent()
        {
            TmrFiltreGeneral result;

            if ((FmrGroupeParent == null) ||
                (FmrGroupeParent.mrFiltreList.IndexOf(this) == 0))
                result = null;
            else
                result = FmrGroupeParent.mrFiltreList[FmrGroupeParent.mrFiltreList.IndexOf(this) - 1];

            return result;
        }
        /// <summary>
        /// Mirrors GetPrecedent. In [A, B, C], B returns C, while C returns null because its index
        /// equals Count - 1.
        /// </summary>
        internal TmrFiltreGeneral GetSuivant()
        {
            TmrFiltreGeneral result;

            if ((FmrGroupeParent == null) ||
                (FmrGroupeParent.mrFiltreList.IndexOf(this) == FmrGroupeParent.mrFiltreList.Count - 1))
                result = null;
            else
                result = FmrGroupeParent.mrFiltreList[FmrGroupeParent.mrFiltreList.IndexOf(this) + 1];

            return result;
        }

        public virtual void Charger(
            [System.Runtime.InteropServices.In] IXMLNode aXMLNode)
        {
            // Falls back to cDefautIsNot when the child text does not convert. The parent group
            // name written by Sauver is not read back here.
            FIsNot = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsNot].Text, mrConstante.Units.mrConstante.cDefautIsNot, false);
        }
        public virtual IXMLNode Sauver(
            IXMLNode aXMLNode)
        {
            // Creates a node named after the runtime class, with children for the parent group
            // name (left without text when there is no parent) and for IsNot. The node is returned
            // so overriding methods can append their own children.
            IXMLNode lNode = aXMLNode.AddChild(TmrFiltreGeneral.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ClassInfo2), -1);
            IXMLNode lNode1 = lNode.AddChild(mrConstante.Units.mrConstante.cCleGroupeParent, -1);

            if (FmrGroupeParent != null)
                lNode1.Text = FmrGroupeParent.Nom;

            lNode1 = lNode.AddChild(mrConstante.Units.mrConstante.cCleIsNot, -1);
            // BoolToStr gets true here but false in Commentaire, so the XML and comment formats
            // may write the flag differently.
            lNode1.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(IsNot, true);

            return lNode;
        }

        /// <summary>
        /// Parses the comment as comma text of Name=Value pairs; aModeleOwner is not used at this
        /// level.
        /// </summary>
        public virtual void ChargerViaCommentaire(
            TmrComponent aModeleOwner,
            string aCommentaire)
        {
            TStringList lStringList;

            lStringList = new TStringList();
            lStringList.CommaText = aCommentaire;

            // Unlike Charger, no default is supplied, so an absent or unconvertible value is left
            // to StrToBool.
            FIsNot = Elrevia.Vcl.Units.SysUtils.StrToBool(lStringList.get_Values(mrConstante.Units.mrConstante.cCleIsNot), false);

            lStringList.Free();
        }

        /// <summary>
        /// Builds comma text from the class name, followed by entries under the cCleGroupeParent
        /// key (only when a parent exists) and the cCleIsNot key. ChargerViaCommentaire reads that
        /// format back.
        /// </summary>
        public virtual string Commentaire()
        {
            string result;
            TStringList lStringList;

            lStringList = new TStringList();
            lStringList.Add(TmrFiltreGeneral.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ClassInfo2));

            if ((FmrGroupeParent != null))
            {
                lStringList.set_Values(mrConstante.Units.mrConstante.cCleGroupeParent, FmrGroupeParent.Nom);
            }

            lStringList.set_Values(mrConstante.Units.mrConstante.cCleIsNot, Elrevia.Vcl.Units.SysUtils.BoolToStr(IsNot, false));

            result = lStringList.CommaText;

            lStringList.Free();

            return result;
        }

        /// <summary>
        /// Climbs the parent chain recursively. For a filter F in group G2 under root G1, it
        /// returns G1. If the topmost node is not a group, it throws.
        /// </summary>
        public TmrFiltreGroupe GetRacine()
        {
            TmrFiltreGroupe result;
            if ((FmrGroupeParent != null))
            {
                result = FmrGroupeParent.GetRacine();
            }
            else
            {
                if (this is TmrFiltreGroupe)
                {
                    result = (TmrFiltreGroupe)(
                        (Object)((TmrFiltreGroupe)(Object)(this)));
                }
                else
                    throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);
            }
            return result;
        }
        
        /// <summary>
        /// Display markers are taken out before the move and put back afterwards, so the index and
        /// the move work on the list without markers.
        /// </summary>
        public void FlecheHaut()
        {
            if ((FmrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);

            FmrGroupeParent.LibererFiltreAffiche();

            int lIndex = FmrGroupeParent.mrFiltreList.IndexOf(this) ;
            // Swaps places with the previous sibling: in [A, B, C], moving B gives [B, A, C].
            FmrGroupeParent.mrFiltreList.Move(lIndex, lIndex - 1);

            FmrGroupeParent.RemettreFiltreAffiche();
        }

        public void FlecheBas()
        {
            if ((FmrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);
            FmrGroupeParent.LibererFiltreAffiche();

            int lIndex = FmrGroupeParent.mrFiltreList.IndexOf(this) ;
            // In [A, B, C], moving B gives [A, C, B].
            FmrGroupeParent.mrFiltreList.Move(lIndex, lIndex + 1);

            FmrGroupeParent.RemettreFiltreAffiche();
        }

        /// <summary>
        /// Moves the node out of its group into the grandparent, just after the old group. For
        /// R=[A, G=[B, C]], calling C.FlecheGauche gives R=[A, G=[B], C]. A grandparent is
        /// required.
        /// </summary>
        public void FlecheGauche()
        {
            TmrFiltreGeneral lSuivant;

            if ((FmrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);
            if ((FmrGroupeParent.mrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);

            // A display marker does not move itself. Its previous sibling is moved left first; the
            // next sibling is looked up only after that removal, then moved left as well.
            if (this is TmrFiltreAffiche)
            {
                lSuivant = this.GetPrecedent();
                lSuivant.FlecheGauche();

                lSuivant = this.GetSuivant();
                lSuivant.FlecheGauche();

                return;
            }

            // The node is removed before being inserted, and the parent field is updated last
            // because the insert still needs the old parent and its parent.
            FmrGroupeParent.mrFiltreList.Remove(this);
            FmrGroupeParent.mrGroupeParent.mrFiltreList.Insert(FmrGroupeParent.mrGroupeParent.mrFiltreList.IndexOf(FmrGroupeParent) + 1, this);

            FmrGroupeParent = FmrGroupeParent.mrGroupeParent;
        }

        /// <summary>
        /// Pushes the node one level deeper by giving it a new group at its current position.
        /// </summary>
        public void FlecheDroite()
        {
            TmrFiltreGeneral lPrec;
            TmrFiltreGeneral lSuivant;
            TmrFiltreGroupe lNewGroupe;

            if ((FmrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);

            // For a marker between P and S, P is first wrapped in a new group, then the marker and
            // S are appended to it. G=[P, M, S] becomes G=[N=[P, M, S]].
            if (this is TmrFiltreAffiche)
            {
                lPrec = this.GetPrecedent();
                lSuivant = this.GetSuivant();

                lPrec.FlecheDroite();

                FmrGroupeParent.mrFiltreList.Remove(this);
                FmrGroupeParent.mrFiltreList.Remove(lSuivant);

                lPrec.mrGroupeParent.mrFiltreList.Add(this);
                lPrec.mrGroupeParent.mrFiltreList.Add(lSuivant);

                FmrGroupeParent = lPrec.mrGroupeParent;
                lSuivant.mrGroupeParent = lPrec.mrGroupeParent;
            }
            else
            {
                // The new group is created through the parent's own metaclass, owned like this
                // node, parented to the current group, and named by the root's NouveauNomGroupe.
                lNewGroupe = ((object)FmrGroupeParent.ClassType() as TmrFiltreGroupe.GroupeClassInfo).CreateInstance(
                    Elrevia.Vcl.TComponentHelper.get_Owner(this),
                    FmrGroupeParent,
                    GetRacine().NouveauNomGroupe()) as TmrFiltreGroupe;
                // Copies the parent's logical operator to the new group. For G=[A, B, C],
                // B.FlecheDroite gives G=[A, N=[B], C].
                lNewGroupe.OperateurLogique = FmrGroupeParent.OperateurLogique;
                // Inserts before removing so that IndexOf still points at this node's slot.
                FmrGroupeParent.mrFiltreList.Insert(FmrGroupeParent.mrFiltreList.IndexOf(this), lNewGroupe);
                FmrGroupeParent.mrFiltreList.Remove(this);
                lNewGroupe.mrFiltreList.Add(this);
                FmrGroupeParent = lNewGroupe;
            }
        }
    
        /// <summary>
        /// Moves the node to the end of the preceding sibling, which must exist and be a group;
        /// otherwise an EArchitectureFiltreError is thrown.
        /// </summary>
        public void FlecheHautDroite()
        {
            TmrFiltreGeneral lPrecedent;

            if ((FmrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);

            FmrGroupeParent.LibererFiltreAffiche();

            lPrecedent = this.GetPrecedent();
            if ((lPrecedent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreAucunPrecedent);
            if ((lPrecedent is TmrFiltreGroupe) == false)
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltrePrecedentNonGroupe);

            FmrGroupeParent.mrFiltreList.Remove(this);
            ((TmrFiltreGroupe)(Object)(lPrecedent)).mrFiltreList.Add(this);

            FmrGroupeParent = ((TmrFiltreGroupe)(Object)(lPrecedent));

            // After the move, the new parent's parent is the old group, and MAJ(true) is called on
            // it.
            FmrGroupeParent.mrGroupeParent.MAJ(true);
        }

        /// <summary>
        /// Moves the node to the front of the following sibling, which must exist and be a group.
        /// For [A, G=[B]], A.FlecheBasDroite gives [G=[A, B]].
        /// </summary>
        public void FlecheBasDroite()
        {
            TmrFiltreGeneral lSuivant;

            if ((FmrGroupeParent == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreGroupeParentNonDefini);

            FmrGroupeParent.LibererFiltreAffiche();

            lSuivant = this.GetSuivant();
            if ((lSuivant == null))
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreAucunSuivant);
            if ((lSuivant is TmrFiltreGroupe) == false)
                throw new EArchitectureFiltreError(mrResourceString.Units.mrResourceString.rs_ErrFiltreSuivantNonGroupe);

            FmrGroupeParent.mrFiltreList.Remove(this);
            ((TmrFiltreGroupe)(Object)(lSuivant)).mrFiltreList.Insert(0, this);

            FmrGroupeParent = ((TmrFiltreGroupe)(Object)(lSuivant));

            FmrGroupeParent.mrGroupeParent.MAJ(true);
        }

        #endregion

        #region METHODS protected

        /// <summary>
        /// Notifies only when the owner is a TmrModele; for any other owner the call does nothing.
        /// </summary>
        protected internal void SetIsModified(bool aIsETLAnnuled)
        {
            if (Elrevia.Vcl.TComponentHelper.get_Owner(this) is TmrModele) (Elrevia.Vcl.TComponentHelper.get_Owner(this) as TmrModele).SetIsModified(aIsETLAnnuled);
        }

        #endregion

        #region METHODS propriétés

        [Browsable(true)]
        public TmrFiltreGroupe mrGroupeParent
        {
            get { return FmrGroupeParent; }
            set { FmrGroupeParent = value; }
        }

        internal void SetIsNot([System.Runtime.InteropServices.In] bool Value)
        {
            // Assigning the same value does not mark the model modified.
            if (FIsNot != Value)
            {
                FIsNot = Value;

                this.SetIsModified(true);
            }
        }
        [Browsable(true)]
        public bool IsActif { get { return GetIsActif(); } }
        [Browsable(true)]
        public TmrFiltreGeneral Precedent { get { return GetPrecedent(); } }
        [Browsable(true)]
        public TmrFiltreGeneral Suivant { get { return GetSuivant(); } }
        [Browsable(true)]
        public bool IsNot { get { return FIsNot; } [param: System.Runtime.InteropServices.In] set { SetIsNot(value); } }

        #endregion

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ClassInfo2 : TmrComponent.ComponentClass
        {
            /// <summary>
            /// Shared metaclass instance, created in the static constructor.
            /// </summary>
            public static ClassInfo2 ClassPrototype;
            static ClassInfo2()
            {
                ClassPrototype = new ClassInfo2();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreGeneral).TypeHandle);
            }

            public ClassInfo2()
            {
                FInstanceTypeHandle = typeof(TmrFiltreGeneral).TypeHandle;
                FClassParent = TmrComponent.ComponentClass.componentClass;
            }

            /// <summary>
            /// Every overload refuses to instantiate because the class is abstract; creation must
            /// go through a subclass's metaclass.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component aOwner)
            {
                throw new MemberAccessException();
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList)
            {
                throw new MemberAccessException();
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
            {
                throw new MemberAccessException();
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                throw new MemberAccessException();
            }

            public override object CreateInstance()
            {
                throw new MemberAccessException();
            }
        }
    }
}
