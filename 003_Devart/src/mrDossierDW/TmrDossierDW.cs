/*
 * Represents a data warehouse folder whose owner and visibility are stored in an .inf XML file at
 * <path>\<name>\<name>.inf. Charger reads the owner and the visibility flag from that file. Sauver
 * writes them back and commits the pending owner. Two owner fields are kept: FProprietaire is the
 * committed owner, used for permission checks, and FProprietaireModifie is an edited value that
 * only takes effect after a successful Sauver. IsModifiable and IsAfficher combine the user's
 * admin flag, the owner and visibility to decide whether a user may edit or see the folder.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrConstante;
using mrUtilisateur;

namespace mrDossierDW
{
    [TUnitName("mrDossierDW")]
    public partial class TmrDossierDW : TmrComponent
    {
        /// <summary>
        /// Whether users who cannot modify the folder may still see it. Defaults to
        /// cDefautConnexionIsVisible.
        /// </summary>
        protected internal bool FIsVisible;
        protected internal string FProprietaire;
        /// <summary>
        /// Pending owner. It starts equal to FProprietaire and is committed into it only by Sauver.
        /// </summary>
        protected internal string FProprietaireModifie;
        /// <summary>
        /// Arbitrary caller data. It is neither saved nor loaded.
        /// </summary>
        protected internal object FMyTag;

        public TmrDossierDW(TmrComponent aOwner, TmrList aList, string aNom, string aProprietaire) : base(aOwner, aList, aNom)
        {
            FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
            FProprietaire = aProprietaire;
            FProprietaireModifie = FProprietaire;
        }


        ///	<summary>
        ///	//  Charger les spécifications du dossier
        ///	</summary>
        public void Charger(TChargementInfo aChargementInfo)
        {
            // If the file is missing, nothing changes, not even FNom.
            if (SysUtils.FileExists(aChargementInfo.Fichier))
            {
                FNom = aChargementInfo.Nom;
                TXMLDocument xMLDocument = new TXMLDocument(this);
                xMLDocument.DOMVendor = XmlDom.GetDOMVendor("");
                xMLDocument.Active = true;
                try
                {
                    xMLDocument.LoadFromFile(aChargementInfo.Fichier);
                }
                catch (Exception E)
                {
                    if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
                        mrCommun.Units.mrCommun.Journal(E.Message, "");

                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { aChargementInfo.Fichier }), E.Message);
                }
                object cleProprietaire = OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleProprietaire);
                // An empty owner element falls back to cAdmin, so an unowned folder belongs to the
                // administrator.
                if (Elrevia.Delphi.Units.System.CompareStrings(xMLDocument.DocumentElement.ChildNodes[cleProprietaire].Text, "") == 0)
                {
                    FProprietaire = mrConstante.Units.mrConstante.cAdmin;
                }
                else
                {
                    FProprietaire = xMLDocument.DocumentElement.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleProprietaire)].Text;
                }
                // Any pending owner edit is discarded in favour of the value just loaded.
                FProprietaireModifie = FProprietaire;
                // If the visibility text does not parse as a boolean, the default visibility is
                // used.
                FIsVisible = SysUtils.StrToBoolDef(xMLDocument.DocumentElement.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsVisible)].Text, mrConstante.Units.mrConstante.cDefautConnexionIsVisible, false);
            }
        }


        ///	<summary>
        ///	//  Sauver les spécifications du dossier
        ///	</summary>
        public void Sauver(string aChemin)
        {
            if (!mrCommun.Units.mrCommun.mrDirectoryExists(aChemin))
            {
                // Only the base path is created here; the file itself goes into the aChemin\FNom
                // subfolder returned by GetChemin.
                SysUtils.ForceDirectories(aChemin);
            }
            TXMLDocument xMLDocument = new TXMLDocument(this);
            xMLDocument.DOMVendor = XmlDom.GetDOMVendor("");
            xMLDocument.Active = true;
            xMLDocument.Options = xMLDocument.Options | TXMLDocOptions.doNodeAutoIndent;
            // The root element is named after the class name taken from the instance's factory
            // class reference.
            xMLDocument.DocumentElement = xMLDocument.CreateElement(ClassName(Elrevia.Delphi.Units.System.GetClassReference(this) as TmrDossierDW.DossierFactory), "");
            IXMLNode iXMLNode = xMLDocument.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleProprietaire, -1);
            // The pending owner is written, not the committed one.
            iXMLNode.Text = FProprietaireModifie;
            iXMLNode = xMLDocument.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsVisible, -1);
            // The second argument true writes the flag as text, such as "True", rather than as a
            // number.
            iXMLNode.Text = SysUtils.BoolToStr(FIsVisible, true);
            mrCommun.Units.mrCommun.SauverXMLDocument(xMLDocument, GetChemin(aChemin));
            // The pending owner becomes the committed owner only after SauverXMLDocument returns.
            FProprietaire = FProprietaireModifie;
            xMLDocument.Free();
        }


        public bool IsModifiable(TmrUtilisateur aUtilisateur)
        {
            int num;
            // A user may modify the folder when they are an admin or when their name equals the
            // committed owner, compared with CompareStrings.
            if (!aUtilisateur.IsAdmin && Elrevia.Delphi.Units.System.CompareStrings(aUtilisateur.Nom, FProprietaire) != 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            bool result = num != 0;
            return result;
        }


        public bool IsAfficher(TmrUtilisateur aUtilisateur)
        {
            int num;
            // A user may see the folder when they may modify it or when it is visible. For
            // example, a non-admin user who is not the owner sees a folder only if FIsVisible is
            // true.
            if (!IsModifiable(aUtilisateur) && !FIsVisible)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            bool result = num != 0;
            return result;
        }

        public string GetChemin(string aChemin)
        {
            // For example, aChemin "D:\Dw" with FNom "Ventes" gives "D:\Dw\Ventes\Ventes.inf".
            string result = "" + aChemin + "\\" + FNom + "\\" + FNom + ".inf";
            return result;
        }

        [Browsable(true)]
        public string Proprietaire
        {
            get
            {
                string result = FProprietaire;
                return result;
            }

            // Setting this changes permissions immediately, without a save, unlike
            // ProprietaireModifie.
            set
            {
                FProprietaire = value;
            }
        }

        [Browsable(true)]
        public string ProprietaireModifie
        {
            get
            {
                string result = FProprietaireModifie;
                return result;
            }

            set
            {
                FProprietaireModifie = value;
            }
        }

        [Browsable(true)]
        public bool IsVisible
        {
            get
            {
                bool result = FIsVisible;
                return result;
            }

            set
            {
                FIsVisible = value;
            }
        }

        [Browsable(true)]
        public object MyTag
        {
            get
            {
                object result = FMyTag;
                return result;
            }

            set
            {
                FMyTag = value;
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DossierFactory : TmrComponent.ComponentClass
        {
            public static DossierFactory dossierFactory;
            public DossierFactory()
            {
                FInstanceTypeHandle = typeof(TmrDossierDW).TypeHandle;
                FClassParent = TmrComponent.ComponentClass.componentClass;
            }

            static DossierFactory()
            {
                dossierFactory = new TmrDossierDW.DossierFactory();
            }

            /// <summary>
            /// Declared virtual so that subclass factories can supply their own type through the
            /// same four-argument call.
            /// </summary>
            public virtual object CreateInstance(TmrComponent aOwner, TmrList aList, string aNom, string aProprietaire)
            {
                object result = new TmrDossierDW(aOwner, aList, aNom, aProprietaire);
                return result;
            }
        }
    }
}
