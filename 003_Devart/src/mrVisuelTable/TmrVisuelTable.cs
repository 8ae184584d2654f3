/*
 * Shows one table as a box on a drawing surface that the user can move, resize and select: a
 * TPanel with a centred TLabel title, both built in the constructor and owned by the caller's
 * owner rather than by this component. Mouse handlers on the panel body resize it from 5-pixel
 * border zones. Handlers on the title select the table, drag it, and collapse or restore it on
 * double-click. Changes are reported to the host through three events that each hold one handler;
 * OnIsModified follows most geometry changes. The state can be saved and loaded as XML child nodes
 * or as one comma-separated name=value string, and both forms use the same seven keys.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrVisuelTable.Units;
using mrCommun.Units;

namespace mrVisuelTable
{
    [TUnitName("mrVisuelTable")]
    public partial class TmrVisuelTable : Component, IComponentHost, IPersistentObject
    {
        /// <summary>
        /// The box drawn on the parent surface; every position and size property of this class
        /// reads or writes this panel directly, with no cached copy.
        /// </summary>
        protected internal TPanel FPanTable;
        /// <summary>
        /// Title strip at the top of FPanTable; its height feeds the panel's minimum height in
        /// panTable_MouseMove and Redimensionner.
        /// </summary>
        protected internal TLabel FLabTitre;
        /// <summary>
        /// Selection flag; SetIsSelected keeps it in step with the panel and label colours, but
        /// Charger and ChargerViaCommentaire assign it without recolouring.
        /// </summary>
        protected internal bool FIsSelected;
        /// <summary>
        /// True while collapsed by Reduire; panTable_MouseMove skips both cursor feedback and
        /// resizing in this state.
        /// </summary>
        protected internal bool FIsReduit;
        /// <summary>
        /// Set only while the Perform call in labTitre_MouseDown runs, and exposed read-only
        /// through IsMoving.
        /// </summary>
        protected internal bool FIsMoving;
        /// <summary>
        /// The four edge flags are raised by panTable_MouseDown when a press lands within 5 pixels
        /// of an edge and cleared together by panTable_MouseUp. panTable_MouseMove reads them to
        /// decide which edges follow the mouse; a press in a corner raises two of them.
        /// </summary>
        protected internal bool FIsBordGauche;
        protected internal bool FIsBordDroit;
        protected internal bool FIsBordHaut;
        protected internal bool FIsBordbas;
        /// <summary>
        /// Height saved by Reduire just before collapsing and restored by Agrandir; it is also
        /// persisted, so a table loaded as collapsed can still expand to its earlier height.
        /// </summary>
        protected internal int FTailleHeight;
        /// <summary>
        /// Fill colour of panel and label while selected; changing it does not recolour a table
        /// already shown until SetIsSelected runs again.
        /// </summary>
        protected internal TColor FCouleurSelected;
        protected internal TColor FCouleurUnselected;
        /// <summary>
        /// Host callbacks, each holding at most one handler because the event add accessors replace
        /// the stored delegate; every call site checks for null before invoking.
        /// </summary>
        protected internal TToutDeselectionner FOnToutDeselectionner;
        protected internal TDeselectionnerJointureList FOnDeselectionnerJointureList;
        protected internal TIsModified FOnIsModified;

        /// <summary>
        /// Class reference used by the Delphi-style runtime to create and describe TmrVisuelTable;
        /// one shared Instance is built in its static constructor.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class VisuelTableMetaclass : ClassReference
        {
            /// <summary>
            /// Shared reference, assigned once by the static constructor below.
            /// </summary>
            public static VisuelTableMetaclass Instance;
            static VisuelTableMetaclass()
            {
                Instance = new VisuelTableMetaclass();
                // Forces TmrVisuelTable's static constructor to run, which in turn runs the
                // mrVisuelTable units class's static constructor, so class-level setup is done
                // before the shared reference is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrVisuelTable).TypeHandle);
            }

            public VisuelTableMetaclass()
            {
                // Records the concrete type this reference stands for.
                FInstanceTypeHandle = typeof(TmrVisuelTable).TypeHandle;
            }

            /// <summary>
            /// Factory reached through the class reference; the new table has the given title but
            /// no parent yet, and it stays hidden until Afficher runs.
            /// </summary>
            public virtual object CreateInstance(Component aOwner, string aTitre)
            {
                object Result = default(object);
                Result = new TmrVisuelTable(aOwner, aTitre);
                return Result;
            }

            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
            {
                // Registration work is delegated entirely to TComponentHelper.
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        /// <summary>
        /// Implements fancy getter &#39;FPanTable.Left&#39; for property Gauche
        /// </summary>
        internal int GetGauche()
        {
            int Result = default(int);
            // Reads straight from the panel, so the value already reflects any drag or resize
            // applied to it.
            Result = FPanTable.Left;
            return Result;
        }


        /// <summary>
        /// Implements fancy getter &#39;FPanTable.Top&#39; for property Haut
        /// </summary>
        internal int GetHaut()
        {
            int Result = default(int);
            Result = FPanTable.Top;
            return Result;
        }


        /// <summary>
        /// Implements fancy getter &#39;FPanTable.Height&#39; for property Hauteur
        /// </summary>
        internal int GetHauteur()
        {
            int Result = default(int);
            Result = FPanTable.Height;
            return Result;
        }


        /// <summary>
        /// Implements fancy getter &#39;FPanTable.Width&#39; for property Largeur
        /// </summary>
        internal int GetLargeur()
        {
            int Result = default(int);
            Result = FPanTable.Width;
            return Result;
        }


        /// <summary>
        /// Implements fancy setter &#39;FPanTable.Left&#39; for property Gauche
        /// </summary>
        internal void SetGauche([System.Runtime.InteropServices.In] int Value)
        {
            // Writes go straight to the panel with no range check; a negative value places the box
            // partly beyond the parent's left side.
            FPanTable.Left = Value;
        }


        /// <summary>
        /// Implements fancy setter &#39;FPanTable.Top&#39; for property Haut
        /// </summary>
        internal void SetHaut([System.Runtime.InteropServices.In] int Value)
        {
            FPanTable.Top = Value;
        }


        /// <summary>
        /// Implements fancy setter &#39;FPanTable.Height&#39; for property Hauteur
        /// </summary>
        internal void SetHauteur([System.Runtime.InteropServices.In] int Value)
        {
            FPanTable.Height = Value;
        }


        /// <summary>
        /// Implements fancy setter &#39;FPanTable.Width&#39; for property Largeur
        /// </summary>
        internal void SetLargeur([System.Runtime.InteropServices.In] int Value)
        {
            FPanTable.Width = Value;
        }


        /// <summary>
        /// Implements setter for property IsSelected
        /// </summary>
        internal void SetIsSelected([System.Runtime.InteropServices.In] bool Value)
        {
            // The field is stored first and the colours follow, so label and panel show the same
            // colour. Calling it with the current value just reapplies the colour, which is how a
            // new CouleurSelected or CouleurUnselected becomes visible.
            FIsSelected = Value;
            if (FIsSelected)
            {
                FLabTitre.Color = FCouleurSelected;
                FPanTable.Color = FCouleurSelected;
            }
            else
            {
                FLabTitre.Color = FCouleurUnselected;
                FPanTable.Color = FCouleurUnselected;
            }
        }


        /// <summary>
        /// Implements procedure &#39;panTable_MouseMove&#39;
        /// </summary>
        internal void panTable_MouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            // A collapsed table is neither resizable nor given resize cursors here, so it keeps
            // whatever cursor it last had.
            if (!FIsReduit)
            {
                // The cursor rules run in order and later matches overwrite earlier ones. With a
                // 100 by 100 panel and the mouse at X=97, Y=98, the right-edge rule sets a
                // horizontal cursor, the bottom-edge rule replaces it with a vertical one, and the
                // corner rule leaves the diagonal one. Outside all zones the cursor is not reset
                // here; labTitre_MouseMove resets it over the title.
                if (X >= (FPanTable.Width - 5))
                {
                    FPanTable.Cursor = TCursor.crSizeWE;
                }

                if (X <= 5)
                {
                    FPanTable.Cursor = TCursor.crSizeWE;
                }

                if (Y >= (FPanTable.Height - 5))
                {
                    FPanTable.Cursor = TCursor.crSizeNS;
                }

                if (Y <= 5)
                {
                    FPanTable.Cursor = TCursor.crSizeNS;
                }

                // Top-left and bottom-right corners share one diagonal cursor; top-right and
                // bottom-left share the other one below.
                if (((X >= (FPanTable.Width - 5)) && (Y >= (FPanTable.Height - 5))) || ((X <= 5) && (Y <= 5)))
                {
                    FPanTable.Cursor = TCursor.crSizeNWSE;
                }

                if (((X >= (FPanTable.Width - 5)) && (Y <= 5)) || ((X <= 5) && (Y >= (FPanTable.Height - 5))))
                {
                    FPanTable.Cursor = TCursor.crSizeNESW;
                }

                // Resizing happens only while bit 8 of the shift state is set. X and Y are
                // measured from the panel's own origin, so they go negative when the mouse is left
                // of or above the panel.
                if ((((int)(Shift)) & 8) != 0)
                {
                    // Clamping keeps the panel's new left and top from going below zero: with
                    // Left=10 and X=-15, X becomes -10, so the left edge moves to 0 and the width
                    // grows by 10.
                    if (X < (0 - FPanTable.Left))
                    {
                        X = 0 - FPanTable.Left;
                    }

                    if (Y < (0 - FPanTable.Top))
                    {
                        Y = 0 - FPanTable.Top;
                    }

                    // Recomputed on every move from the bevel width and the current title height,
                    // so a font change made by Zoomer or Redimensionner is taken into account
                    // before the top edge is dragged.
                    FPanTable.Constraints.MinHeight = (TConstraintSize)(4 * (int)FPanTable.BevelWidth + FLabTitre.Height);
                    // Dragging the left edge moves Left by X and shrinks Width by X, so the right
                    // edge stays put. This is allowed while wider than MinWidth or when growing
                    // outward (X<0). When Width-X would fall under MinWidth, Left is set so that
                    // Left+MinWidth equals the old right edge, while the width passed is still
                    // Width-X.
                    if (FIsBordGauche)
                    {
                        if ((FPanTable.Width > ((int)(FPanTable.Constraints.MinWidth))) || (X < 0))
                        {
                            if ((FPanTable.Width - X) < ((int)(FPanTable.Constraints.MinWidth)))
                            {
                                FPanTable.SetBounds(FPanTable.Left + FPanTable.Width - (int)FPanTable.Constraints.MinWidth, FPanTable.Top, FPanTable.Width - X, FPanTable.Height);
                            }
                            else
                            {
                                FPanTable.SetBounds(FPanTable.Left + X, FPanTable.Top, FPanTable.Width - X, FPanTable.Height);
                            }
                        }
                    }

                    // Same rule as the left edge, applied to Top and Height against MinHeight.
                    if (FIsBordHaut)
                    {
                        if ((FPanTable.Height > ((int)(FPanTable.Constraints.MinHeight))) || (Y < 0))
                        {
                            if ((FPanTable.Height - Y) < ((int)(FPanTable.Constraints.MinHeight)))
                            {
                                FPanTable.SetBounds(FPanTable.Left, FPanTable.Top + FPanTable.Height - (int)FPanTable.Constraints.MinHeight, FPanTable.Width, FPanTable.Height - Y);
                            }
                            else
                            {
                                FPanTable.SetBounds(FPanTable.Left, FPanTable.Top + Y, FPanTable.Width, FPanTable.Height - Y);
                            }
                        }
                    }

                    // The right and bottom edges need no position change: X and Y, measured from
                    // the panel's origin, are already the new width and height, so X=140 makes the
                    // panel 140 wide.
                    if (FIsBordDroit)
                    {
                        FPanTable.Width = X;
                    }

                    if (FIsBordbas)
                    {
                        FPanTable.Height = Y;
                    }

                    // Recaler les panels par rapport a la taille de userscreen
                    SetHaut(FPanTable.Top);
                    // The four setters write the panel's current values back onto the panel
                    // itself, so this step leaves position and size unchanged.
                    SetGauche(FPanTable.Left);
                    SetHauteur(FPanTable.Height);
                    SetLargeur(FPanTable.Width);
                    // Remise a jour de l ecran de travail graphique
                   
                    FPanTable.Parent.Repaint();

                    // Message pour sauvegarder
                    if (FOnIsModified != null)
                    {
                        // Fires on every mouse move while resizing, not once per drag, so the host
                        // may receive many modification notices in a row.
                        FOnIsModified();
                    }
                }
            }
        }


        /// <summary>
        /// Implements procedure &#39;panTable_MouseDown&#39;
        /// </summary>
        internal void panTable_MouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Any press on the panel body first clears join selections through the host, whatever
            // modifier bits are set.
            if (FOnDeselectionnerJointureList != null)
            {
                FOnDeselectionnerJointureList();
            }

            // Without bit 4 of the shift state, the host clears every selection and this table
            // becomes the only selected one. With bit 4 set, only this table's selection is
            // toggled and other tables keep theirs.
            if ((((int)(Shift)) & 4) == 0)
            {
                if (FOnToutDeselectionner != null)
                {
                    FOnToutDeselectionner();
                }

                // Selectionner la table
                SetIsSelected(true);
            }
            else
            {
                // Selectionner la table
                SetIsSelected(!FIsSelected);
            }

            // Edge flags are only set here, never cleared, so they last until panTable_MouseUp. A
            // press inside the top-left 5 by 5 square sets both the left and top flags.
            if (X >= (FPanTable.Width - 5))
            {
                FIsBordDroit = true;
            }

            if (X <= 5)
            {
                FIsBordGauche = true;
            }

            if (Y >= (FPanTable.Height - 5))
            {
                FIsBordbas = true;
            }

            if (Y <= 5)
            {
                FIsBordHaut = true;
            }

            // Passer devant
            FPanTable.BringToFront();
        }


        /// <summary>
        /// Implements procedure &#39;panTable_MouseUp&#39;
        /// </summary>
        internal void panTable_MouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Releasing the button ends every edge resize; the flags would otherwise stay raised
            // and later moves with bit 8 set would keep resizing from the old edges.
            FIsBordGauche = false;
            FIsBordDroit = false;
            FIsBordHaut = false;
            FIsBordbas = false;
        }


        /// <summary>
        /// Implements procedure &#39;labTitre_MouseDown&#39;
        /// </summary>
        internal void labTitre_MouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Passer devant
            FPanTable.BringToFront();
            // The panel is raised and focused before anything else, so even a press that changes
            // no selection brings the table forward.
            FPanTable.SetFocus();
            // Si le controle n'est pas presse alors deselectionner les jointures
            if ((((int)(Shift)) & 4) == 0)
            {
                // Join selections are cleared here only when bit 4 is not set, unlike a press on
                // the panel body, which clears them every time.
                if (FOnDeselectionnerJointureList != null)
                {
                    FOnDeselectionnerJointureList();
                }
            }

            // Si le bouton gauche est presse
            if ((((int)(Shift)) & 8) != 0)
            {
                // Si le controle n'est pas presse
                if ((((int)(Shift)) & 4) == 0)
                {
                    // Bit 8 without bit 4 makes this table the sole selection, matching a plain
                    // press on the panel body.
                    if (FOnToutDeselectionner != null)
                    {
                        FOnToutDeselectionner();
                    }

                    SetIsSelected(true);
                }
            }

            // Gestion du retinage avec le clic droit
            if ((((int)(Shift)) & 16) != 0)
            {
                // Si le controle n'est pas presse
                if ((((int)(Shift)) & 4) == 0)
                {
                    // With bit 16 and no bit 4, an already selected table is left as it is, so a
                    // group selection survives; an unselected table becomes the sole selection.
                    if (!FIsSelected)
                    {
                        if (FOnToutDeselectionner != null)
                        {
                            FOnToutDeselectionner();
                        }

                        SetIsSelected(true);
                    }
                }
            }

            // Si on appui sur le controle
            if ((((int)(Shift)) & 4) != 0)
            {
                // With bit 4 set, the selection toggles. The two blocks above both require bit 4
                // to be clear, so this is the only selection change in that case.
                SetIsSelected(!FIsSelected);
            }

            // Si le bouton gauche est appuye alors on deplace la table
            if ((((int)(Shift)) & 8) != 0)
            {
                // Mouse capture is released and the panel is then sent a message through Perform.
                // FIsMoving is true only while that call runs, and the finally block resets it
                // even if the call throws.
                Elrevia.Vcl.Units.Windows.ReleaseCapture();
                try
                {
                    FIsMoving = true;
                    FPanTable.Perform(0x112, 0xF012, 0);
                }
                finally
                {
                    FIsMoving = false;
                }

                // After the call the panel is pulled back inside the parent's top-left corner, so
                // Left=-12 becomes 0 and Top is treated the same way. There is no matching limit
                // on the right or bottom.
                if (FPanTable.Left < 0)
                {
                    FPanTable.Left = 0;
                }

                if (FPanTable.Top < 0)
                {
                    FPanTable.Top = 0;
                }

                // Top is raised by one and lowered again, so its value ends unchanged but it is
                // assigned twice.
                FPanTable.Top = FPanTable.Top + 1;
                FPanTable.Top = FPanTable.Top - 1;
                // Message pour sauvegarder
                if (FOnIsModified != null)
                {
                    // The host is told of a change after every such press, even when the table
                    // ends where it started.
                    FOnIsModified();
                }

                // A parent must have been assigned through DefinirParent, since the parent is
                // repainted here unconditionally.
                FPanTable.Parent.Repaint();
            }
        }


        /// <summary>
        /// Implements procedure &#39;labTitre_DblClick&#39;
        /// </summary>
        internal void labTitre_DblClick(object Sender)
        {
            // Double-clicking the title toggles between collapsed and expanded; Sender is passed
            // on but neither target method reads it.
            if (FIsReduit)
            {
                Agrandir(Sender);
            }
            else
            {
                Reduire(Sender);
            }
        }


        /// <summary>
        /// Implements procedure &#39;labTitre_MouseMove&#39;
        /// </summary>
        internal void labTitre_MouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            // Runs whenever the mouse is over the title, so a resize cursor set near the panel's
            // top edge does not stay once the mouse moves onto the title.
            FPanTable.Cursor = TCursor.crDefault;
        }


        /// <summary>
        /// Implements procedure &#39;lbChamp_VerticalScroll&#39;
        /// </summary>
        internal void lbChamp_VerticalScroll(object Sender)
        {
            // Repaints the parent surface rather than the panel, as the geometry-changing methods
            // of this class also do.
            FPanTable.Parent.Repaint();
        }


        /// <summary>
        /// Implements procedure &#39;lbChamp_MouseWheel&#39;
        /// </summary>
        internal void lbChamp_MouseWheel(object Sender)
        {
            FPanTable.Parent.Repaint();
        }


        internal void lbChamp_WindowProc(ref TMessage Msg)
        {
        }


        /// <summary>
        /// Implements fancy getter &#39;FPanTable.Parent&#39; for property Parent
        /// </summary>
        internal TWinControl GetParent()
        {
            // Null until DefinirParent assigns a parent; every method here that repaints Parent
            // depends on one being set.
            TWinControl Result = default(TWinControl);
            Result = FPanTable.Parent;
            return Result;
        }


        /// <summary>
        /// Implements fancy getter &#39;FPanTable.Visible&#39; for property IsVisible
        /// </summary>
        internal bool GetIsVisible()
        {
            // Reports the panel's own Visible flag, which the constructor sets false and which
            // Afficher and Cacher switch.
            bool Result = default(bool);
            Result = FPanTable.Visible;
            return Result;
        }


        public TmrVisuelTable(Component aOwner, string aTitre)
        {
            // Registers this object as a component under aOwner through the helper before any
            // child control is built.
            TComponentHelper.Create(this, aOwner);
            // Default colours; the CouleurSelected and CouleurUnselected properties can replace
            // them later.
            FCouleurSelected = (TColor)0x6FE4F9;
            FCouleurUnselected = (TColor)0xAAFFFF;
            // Panel and label are owned by aOwner, not by this component, and Liberer frees them
            // explicitly. The panel starts hidden and without a parent.
            FPanTable = new TPanel(aOwner);
            FPanTable.Visible = false;
            // Minimum d'un champ
            FPanTable.Constraints.MinWidth = (TConstraintSize)80;
            FPanTable.ParentColor = false;
            FPanTable.Color = FCouleurUnselected;
            FPanTable.BevelInner = TBevelCut.bvRaised;
            FPanTable.BevelOuter = TBevelCut.bvRaised;
            // Starts at 100 by 100 with a minimum width of 80; the minimum height is only set
            // later, by resizing or by Redimensionner.
            FPanTable.Width = 100;
            FPanTable.Height = 100;
            // Gestion de la dimension de la table
            FPanTable.DoubleBuffered = true;
            // Only the panel body gets the resize handlers; the title gets its own press,
            // double-click and move handlers below.
            FPanTable.OnMouseMove = panTable_MouseMove;
            FPanTable.OnMouseDown = panTable_MouseDown;
            FPanTable.OnMouseUp = panTable_MouseUp;
            FLabTitre = new TLabel(aOwner);
            FLabTitre.Caption = aTitre;
            // Top alignment inside the panel keeps the title across the full panel width at its
            // top, which is the strip the title handlers react to.
            FLabTitre.Parent = FPanTable;
            FLabTitre.Font.Size = 8;
            FLabTitre.Font.Name = "Arial";
            FLabTitre.Align = TAlign.alTop;
            FLabTitre.Alignment = TAlignment.taCenter;
            FLabTitre.ParentColor = false;
            FLabTitre.Color = FCouleurUnselected;
            // Gestion du deplacement de la table
            FLabTitre.OnMouseDown = labTitre_MouseDown;
            // Gestion retaillage de la table
            FLabTitre.OnDblClick = labTitre_DblClick;
            // Gestion reinitialisation du curseur
            FLabTitre.OnMouseMove = labTitre_MouseMove;
            // Edge, collapse and selection flags start cleared, which matches the unselected
            // colour applied above.
            FIsBordGauche = false;
            FIsBordDroit = false;
            FIsBordHaut = false;
            FIsBordbas = false;
            FIsReduit = false;
            FIsSelected = false;
        }

        /// <summary>
        /// Implements method &#39;Liberer&#39;
        /// </summary>
        public void Liberer()
        {
            // The label is freed before its parent panel, then this component itself, so no member
            // may be used once Liberer returns.
            FLabTitre.Free();
            FPanTable.Free();
            Free();
        }


        /// <summary>
        /// Implements method &#39;Initialiser&#39;
        /// </summary>
        public void Initialiser()
        {
            // Each property is switched on and then off, so both end false; switching them on for
            // a moment is the only effect of this method.
            FPanTable.ParentBackground = true;
            FPanTable.ParentBackground = false;
            
            FPanTable.AutoSize = true;
            FPanTable.AutoSize = false;
        }


        /// <summary>
        /// Implements method &#39;Zoomer&#39;
        /// </summary>
        public void Zoomer(int aZoom)
        {
            // Only the title font changes; the panel's minimum sizes are left to DefinirContrainte
            // or Redimensionner.
            FLabTitre.Font.Size = aZoom;
        }


        /// <summary>
        /// Implements method &#39;Agrandir&#39;
        /// </summary>
        public void Agrandir(object Sender)
        {
            // Agrandir vers la taille initiale
            if (FIsReduit)
            {
                // Positionner le channage
                FIsReduit = false;
                // Restores the height saved by Reduire or loaded with the table; whatever value is
                // stored is applied as it is.
                FPanTable.Height = FTailleHeight;
                // Remise a jour de l ecran de travail graphique
                FPanTable.Parent.Repaint();
                // Message pour sauvegarder
                if (FOnIsModified != null)
                {
                    FOnIsModified();
                }
            }
        }


        /// <summary>
        /// Implements method &#39;Maximiser&#39;
        /// </summary>
        public void Maximiser(object Sender)
        {
            // Clears the collapsed flag without restoring FTailleHeight, then stretches the panel
            // to Constraints.MaxHeight. When the height already equals it, there is no repaint and
            // no modification notice.
            if (FIsReduit)
            {
                FIsReduit = false;
            }

            // Deployer le tableau au maximum
            if (FPanTable.Height != ((int)(FPanTable.Constraints.MaxHeight)))
            {
                FPanTable.Height = (int)FPanTable.Constraints.MaxHeight;
                FPanTable.Parent.Repaint();
                if (FOnIsModified != null)
                {
                    FOnIsModified();
                }
            }
        }


        /// <summary>
        /// Implements method &#39;Reduire&#39;
        /// </summary>
        public void Reduire(object Sender)
        {
            // Collapsing twice does nothing, so the saved height is never overwritten with the
            // collapsed height.
            if (!FIsReduit)
            {
                // Positionner le channage
                FIsReduit = true;
                // The height is saved before AutoSize is toggled on and straight off again, so
                // Agrandir can bring the table back to it.
                FTailleHeight = FPanTable.Height;
                // Mise a jour
                FPanTable.AutoSize = true;
                FPanTable.AutoSize = false;
                // Remise a jour de l ecran de travail graphique
                FPanTable.Parent.Repaint();
                // Message pour sauvegarder
                if (FOnIsModified != null)
                {
                    FOnIsModified();
                }
            }
        }


        /// <summary>
        /// Implements method &#39;Redimensionner&#39;
        /// </summary>
        public void Redimensionner(int aSizeOld, int aSizeNew)
        {
            // Redimensionnement de la police
            FLabTitre.Font.Size = aSizeNew;
            // Rapport scales the minimum width by the font change: going from 8 to 10 gives 1.25,
            // so a minimum width of 80 becomes 100. An old size of zero makes the ratio infinite
            // or NaN and throws OverflowException, after the new font size has already been
            // applied.
            double Rapport = (double)aSizeNew / (double)aSizeOld;
            if (double.IsInfinity(Rapport) || double.IsNaN(Rapport))
            {
                throw new OverflowException();
            }
            // Redimensionnement de la contrainte de taille des tables
            FPanTable.Constraints.MinHeight = (TConstraintSize)(FLabTitre.Height + 4 * (int)FPanTable.BevelWidth);
            // Math.Round uses banker's rounding by default, so a minimum width of 81 scaled by 0.5
            // gives 40.5, which rounds to 40, not 41.
            FPanTable.Constraints.MinWidth = (TConstraintSize)Convert.ToInt32(System.Math.Round((int)FPanTable.Constraints.MinWidth * Rapport));
            FPanTable.AutoSize = true;
            FPanTable.AutoSize = false;
            // Message pour sauvegarder
            if (FOnIsModified != null)
            {
                // The host is notified even when the sizes end up unchanged, such as when aSizeOld
                // equals aSizeNew.
                FOnIsModified();
            }
        }


        /// <summary>
        /// Implements method &#39;DefinirParent&#39;
        /// </summary>
        public void DefinirParent(TWinControl aParent)
        {
            // Must be called before any handler or method that repaints the parent runs.
            FPanTable.Parent = aParent;
        }


        /// <summary>
        /// Implements method &#39;DefinirTitre&#39;
        /// </summary>
        public void DefinirTitre(string aTitre)
        {
            // Changes only the caption; the width fitted to the title is not recomputed until
            // DefinirContrainte runs.
            FLabTitre.Caption = aTitre;
        }


        /// <summary>
        /// Implements method &#39;DefinirContrainte&#39;
        /// </summary>
        public void DefinirContrainte(int aZoom)
        {
            // The minimum width becomes ten times the zoom, so zoom 8 gives 80. If the stored
            // minimum reads back below that, the width is set to ten times the zoom. Otherwise the
            // width is fitted to the title: four bevel widths plus the caption's text width plus
            // 20, so bevel 1 and text width 60 give 84.
            FPanTable.Constraints.MinWidth = (TConstraintSize)(aZoom * 10);
            if (((int)FPanTable.Constraints.MinWidth) < (aZoom * 10))
            {
                FPanTable.Width = aZoom * 10;
            }
            else
            {
                FPanTable.Width = ((int)FPanTable.BevelWidth) * 4 + FLabTitre.Canvas.TextWidth(FLabTitre.Caption) + 20;
            }
        }


        /// <summary>
        /// Implements method &#39;Afficher&#39;
        /// </summary>
        public void Afficher()
        {
            // Only the panel's flag is switched; the title label is a child of the panel and is
            // shown or hidden with it.
            FPanTable.Visible = true;
        }


        /// <summary>
        /// Implements method &#39;Cacher&#39;
        /// </summary>
        public void Cacher()
        {
            FPanTable.Visible = false;
        }


        /// <summary>
        /// Implements method &#39;RemplirTable&#39;
        /// </summary>
        public void RemplirTable(mrChamp.TmrChampList aChampList, bool aIsLangueActive, mrComponent.TmrLangue aLangue, bool aIsUtiliserDescriptionBDD)
        {
        }


        /// <summary>
        /// Implements method &#39;Sauver&#39;
        /// </summary>
        public void Sauver(IXMLNode aXMLNode)
        {
            // Seven child nodes are appended under aXMLNode in a fixed order. The two flags use
            // different BoolToStr text forms, so the loader has to accept both.
            IXMLNode CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleIsSelected, -1);
            CurNode.Text = SysUtils.BoolToStr(FIsSelected, true);
            CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleTailleHeight, -1);
            // The saved collapse height is written even when the table is not collapsed.
            CurNode.Text = SysUtils.IntToStr(FTailleHeight);
            CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleIsReduit, -1);
            CurNode.Text = SysUtils.BoolToStr(FIsReduit, false);
            CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleHaut, -1);
            // Position and size are read from the panel at the moment of saving.
            CurNode.Text = SysUtils.IntToStr(GetHaut());
            CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleGauche, -1);
            CurNode.Text = SysUtils.IntToStr(GetGauche());
            CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleHauteur, -1);
            CurNode.Text = SysUtils.IntToStr(GetHauteur());
            CurNode = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleLargeur, -1);
            CurNode.Text = SysUtils.IntToStr(GetLargeur());
        }


        /// <summary>
        /// Implements method &#39;Charger&#39;
        /// </summary>
        public void Charger(IXMLNode aXMLNode)
        {
            try
            {
                // Each key is read in its own try block, so an entry that fails to read or convert
                // leaves only that one value as it was, and the rest still load. The two flags are
                // assigned directly, so colours and the collapsed layout are not refreshed here.
                FIsSelected = SysUtils.StrToBool(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsSelected), false);
            }
            catch (Exception)
            {
                /* Empty Except */
            }

            try
            {
                FTailleHeight = SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTailleHeight));
            }
            catch (Exception)
            {
                /* Empty Except */
            }

            try
            {
                FIsReduit = SysUtils.StrToBool(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleIsReduit), false);
            }
            catch (Exception)
            {
                /* Empty Except */
            }

            try
            {
                // Geometry goes through the setters straight onto the panel: top and left first,
                // then height and width.
                SetHaut(SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleHaut)));
            }
            catch (Exception)
            {
                /* Empty Except */
            }

            try
            {
                SetGauche(SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleGauche)));
            }
            catch (Exception)
            {
                /* Empty Except */
            }

            try
            {
                SetHauteur(SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleHauteur)));
            }
            catch (Exception)
            {
                /* Empty Except */
            }

            try
            {
                SetLargeur(SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleLargeur)));
            }
            catch (Exception)
            {
                /* Empty Except */
            }
        }


        /// <summary>
        /// Implements method &#39;Commentaire&#39;
        /// </summary>
        public string Commentaire()
        {
            string Result = default(string);
            // Builds the same seven keys as Sauver as name=value pairs, then flattens them with
            // CommaText into one string that ChargerViaCommentaire parses back.
            TStringList List = new TStringList();
            List.set_Values(mrConstante.Units.mrConstante.cCleIsSelected, SysUtils.BoolToStr(FIsSelected, true));
            List.set_Values(mrConstante.Units.mrConstante.cCleTailleHeight, SysUtils.IntToStr(FTailleHeight));
            List.set_Values(mrConstante.Units.mrConstante.cCleIsReduit, SysUtils.BoolToStr(FIsReduit, false));
            List.set_Values(mrConstante.Units.mrConstante.cCleHaut, SysUtils.IntToStr(GetHaut()));
            List.set_Values(mrConstante.Units.mrConstante.cCleGauche, SysUtils.IntToStr(GetGauche()));
            List.set_Values(mrConstante.Units.mrConstante.cCleHauteur, SysUtils.IntToStr(GetHauteur()));
            List.set_Values(mrConstante.Units.mrConstante.cCleLargeur, SysUtils.IntToStr(GetLargeur()));
            Result = List.CommaText;
            // The list is freed after its text has been copied into Result, so the returned string
            // does not depend on it.
            List.Free();
            return Result;
        }


        /// <summary>
        /// Implements method &#39;ChargerViaCommentaire&#39;
        /// </summary>
        public void ChargerViaCommentaire(string aCommentaire)
        {
            TStringList List = new TStringList();
            // CommaText splits the string back into name=value entries. A key absent from the
            // string gives an empty value, and a failed conversion of it affects only that one
            // field.
            List.CommaText = aCommentaire;
            try
            {
                // Same per-key tolerance as Charger: one bad entry does not stop the others from
                // loading.
                FIsSelected = SysUtils.StrToBool(List.get_Values(mrConstante.Units.mrConstante.cCleIsSelected), false);
            }
            catch (Exception)
            {
                // Nothing to do
            }

            try
            {
                FTailleHeight = SysUtils.StrToInt(List.get_Values(mrConstante.Units.mrConstante.cCleTailleHeight));
            }
            catch (Exception)
            {
                // Nothing to do
            }

            try
            {
                FIsReduit = SysUtils.StrToBool(List.get_Values(mrConstante.Units.mrConstante.cCleIsReduit), false);
            }
            catch (Exception)
            {
                // Nothing to do
            }

            try
            {
                SetHaut(SysUtils.StrToInt(List.get_Values(mrConstante.Units.mrConstante.cCleHaut)));
            }
            catch (Exception)
            {
                // Nothing to do
            }

            try
            {
                SetGauche(SysUtils.StrToInt(List.get_Values(mrConstante.Units.mrConstante.cCleGauche)));
            }
            catch (Exception)
            {
                // Nothing to do
            }

            try
            {
                SetHauteur(SysUtils.StrToInt(List.get_Values(mrConstante.Units.mrConstante.cCleHauteur)));
            }
            catch (Exception)
            {
                // Nothing to do
            }

            try
            {
                SetLargeur(SysUtils.StrToInt(List.get_Values(mrConstante.Units.mrConstante.cCleLargeur)));
            }
            catch (Exception)
            {
                // Nothing to do
            }

            // Every read above is wrapped in its own try block, so a failed read does not skip
            // freeing the list.
            List.Free();
        }


        /// <summary>
        /// Implements property &#39;PanTable&#39; getter
        /// </summary>
        [Browsable(true)]
        public TPanel Prop_PanTable
        {
            get
            {
                TPanel Result = default(TPanel);
                // Exposes the panel itself, so callers can change it directly without going
                // through the selection or collapse logic.
                Result = FPanTable;
                return Result;
            }
        }

        /// <summary>
        /// Implements property &#39;LabTitre&#39; getter
        /// </summary>
        [Browsable(true)]
        public TLabel Prop_LabTitre
        {
            get
            {
                TLabel Result = default(TLabel);
                Result = FLabTitre;
                return Result;
            }
        }

        /// <summary>
        /// Implements property &#39;Parent&#39; getter
        /// </summary>
        [Browsable(true)]
        public TWinControl Parent
        {
            get
            {
                TWinControl Result = default(TWinControl);
                Result = GetParent();
                return Result;
            }
        }

        /// <summary>
        /// Implements property &#39;IsVisible&#39; getter
        /// </summary>
        [Browsable(true)]
        public bool IsVisible
        {
            get
            {
                bool Result = default(bool);
                Result = GetIsVisible();
                return Result;
            }
        }

        /// <summary>
        /// Implements property &#39;CouleurSelected&#39; getter
        /// </summary>
        [Browsable(true)]
        public TColor CouleurSelected
        {
            get
            {
                TColor Result = default(TColor);
                Result = FCouleurSelected;
                return Result;
            }
            set
            {
                // Stores the colour only; the panel keeps its current colour until SetIsSelected
                // is called again.
                FCouleurSelected = value;
            }
        }

        /// <summary>
        /// Implements property &#39;CouleurUnselected&#39; getter
        /// </summary>
        [Browsable(true)]
        public TColor CouleurUnselected
        {
            get
            {
                TColor Result = default(TColor);
                Result = FCouleurUnselected;
                return Result;
            }
            set
            {
                // Like CouleurSelected, takes effect on screen only at the next SetIsSelected
                // call.
                FCouleurUnselected = value;
            }
        }

        /// <summary>
        /// Implements property &#39;Haut&#39; getter
        /// </summary>
        [Browsable(true)]
        public int Haut
        {
            get
            {
                int Result = default(int);
                // Haut, Gauche, Hauteur and Largeur hold no state of their own; they read and
                // write FPanTable through the Get and Set helpers.
                Result = GetHaut();
                return Result;
            }
            set
            {
                SetHaut(value);
            }
        }

        /// <summary>
        /// Implements property &#39;Gauche&#39; getter
        /// </summary>
        [Browsable(true)]
        public int Gauche
        {
            get
            {
                int Result = default(int);
                Result = GetGauche();
                return Result;
            }
            set
            {
                SetGauche(value);
            }
        }

        /// <summary>
        /// Implements property &#39;Hauteur&#39; getter
        /// </summary>
        [Browsable(true)]
        public int Hauteur
        {
            get
            {
                int Result = default(int);
                Result = GetHauteur();
                return Result;
            }
            set
            {
                SetHauteur(value);
            }
        }

        /// <summary>
        /// Implements property &#39;Largeur&#39; getter
        /// </summary>
        [Browsable(true)]
        public int Largeur
        {
            get
            {
                int Result = default(int);
                Result = GetLargeur();
                return Result;
            }
            set
            {
                SetLargeur(value);
            }
        }

        /// <summary>
        /// Implements property &#39;IsMoving&#39; getter
        /// </summary>
        [Browsable(true)]
        public bool IsMoving
        {
            get
            {
                bool Result = default(bool);
                // Read-only; true only during the Perform call in labTitre_MouseDown.
                Result = FIsMoving;
                return Result;
            }
        }

        /// <summary>
        /// Implements property &#39;IsSelected&#39; getter
        /// </summary>
        [Browsable(true)]
        public bool IsSelected
        {
            get
            {
                bool Result = default(bool);
                Result = FIsSelected;
                return Result;
            }
            set
            {
                // Setting it recolours this table but neither deselects other tables nor calls any
                // host handler.
                SetIsSelected(value);
            }
        }

        /// <summary>
        /// Implements property &#39;IsReduit&#39; getter
        /// </summary>
        [Browsable(true)]
        public bool IsReduit
        {
            get
            {
                bool Result = default(bool);
                // Read-only from outside; only Reduire, Agrandir, Maximiser and the two loaders
                // change it.
                Result = FIsReduit;
                return Result;
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so reads and writes of the handler field are
        /// serialized with each other and with the event accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDeselectionnerJointureList get_OnDeselectionnerJointureList()
        {
            TDeselectionnerJointureList Result = default(TDeselectionnerJointureList);
            Result = FOnDeselectionnerJointureList;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeselectionnerJointureList(TDeselectionnerJointureList Value)
        {
            FOnDeselectionnerJointureList = Value;
        }

        /// <summary>
        /// Event holding one handler: add replaces any handler already stored, and remove clears
        /// the field only when given the same delegate instance; otherwise it does nothing.
        /// </summary>
        public event TDeselectionnerJointureList OnDeselectionnerJointureList
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDeselectionnerJointureList(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnDeselectionnerJointureList(), value))
                {
                    set_OnDeselectionnerJointureList(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TToutDeselectionner get_OnToutDeselectionner()
        {
            TToutDeselectionner Result = default(TToutDeselectionner);
            Result = FOnToutDeselectionner;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnToutDeselectionner(TToutDeselectionner Value)
        {
            FOnToutDeselectionner = Value;
        }

        /// <summary>
        /// Same single-handler pattern as OnDeselectionnerJointureList; a second subscriber
        /// replaces the first.
        /// </summary>
        public event TToutDeselectionner OnToutDeselectionner
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnToutDeselectionner(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnToutDeselectionner(), value))
                {
                    set_OnToutDeselectionner(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIsModified get_OnIsModified()
        {
            TIsModified Result = default(TIsModified);
            Result = FOnIsModified;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnIsModified(TIsModified Value)
        {
            FOnIsModified = Value;
        }

        /// <summary>
        /// Same single-handler pattern; this is the handler called after most geometry and collapse
        /// changes.
        /// </summary>
        public event TIsModified OnIsModified
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnIsModified(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnIsModified(), value))
                {
                    set_OnIsModified(null);
                }
            }
        }

        [return: TComponentName]
        protected internal string GetName()
        {
            // The name is kept by TComponentHelper, not in a field of this class.
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            string Result = default(string);
            Result = GetName();
            return Result;
        }

        protected internal virtual void SetName([System.Runtime.InteropServices.In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members forward to the protected virtual methods, so an override in a
        /// subclass is also reached through the interface.
        /// </summary>
        void IComponentHost.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([System.Runtime.InteropServices.In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            // Whether the name is written when streaming is also decided by the helper.
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            // Tag storage also lives in TComponentHelper, not in this class.
            return TComponentHelper.GetTag(this);
        }

        [Variant]
        [Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                object Result = default(object);
                Result = GetTag();
                return Result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([System.Runtime.InteropServices.In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            // Streaming hooks such as DefineProperties, ReadState and WriteState only delegate to
            // the helper and add no table state; the table's own state goes through Sauver and
            // Commentaire instead.
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentHost.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentHost.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHost.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            // Notification handling adds nothing specific to the table; the panel and label are
            // not tracked here.
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentHost.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHost.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHost.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentHost.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentHost.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHost.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHost.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHost.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentHost.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            // The public component operations below delegate to TComponentHelper with this
            // instance and add no behaviour of their own.
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([System.Runtime.InteropServices.In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([System.Runtime.InteropServices.In] [IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([System.Runtime.InteropServices.In] [IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(Component Instance, [System.Runtime.InteropServices.In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Persistent copying goes through TPersistentHelper; no table fields such as colours
            // or flags are copied here.
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            // Free is the last step of Liberer and goes through TObjectHelper.
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods take the class reference as an explicit Self argument, so they are
        /// called with VisuelTableMetaclass.Instance rather than with a table object.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(VisuelTableMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(VisuelTableMetaclass Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(VisuelTableMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(VisuelTableMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(VisuelTableMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(VisuelTableMetaclass Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(VisuelTableMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TmrVisuelTable()
        {
            // Runs the mrVisuelTable units class's static constructor before this class is first
            // used; the class reference's static constructor triggers this one.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVisuelTable.Units.mrVisuelTable).TypeHandle);
        }
    }
}
