using System;
using System.Globalization;
using System.IO;
using Center.SerialisationService;
using Elrevia.Vcl;
using static mrConstante.Units.mrConstante;

namespace Center.Classes
{
    /// <summary>
    /// Verrou d'un produit (Center, accès flottants, accès nommés) : ses clés d'activation et de
    /// désactivation ; la licence et le début de l'évaluation sont communs à tous les verrous.
    /// Tout est gardé dans un fichier ini sous App_Data : une section par verrou, nommée par la
    /// lettre de son produit, et une section pour la licence et la date de début d'évaluation.
    /// Les contrôles des clés et de l'évaluation sont ceux du moteur (TmrVerrouProduit).
    /// </summary>
    public class Verrou
    {
        private const string FICHIER = "Verrou.ini";
        private const string SECTION_LICENCE = "Verrou";
        private const string FORMAT_DATE = "yyyy-MM-dd";

        private static readonly object verrouFichier = new object();

        public Verrou(Produits produit)
        {
            Section = produit == Produits.Center ? cLettreCenter : produit == Produits.AccesFlottant ? cLettreAccess : cLettreAccessNomme;
        }

        /// <summary>
        /// Section du verrou dans le fichier : la lettre de son produit, celle de ses clés
        /// </summary>
        protected string Section { get; }

        public string CleActivation { get; set; }

        public string CleDesactivation { get; set; }

        /// <summary>
        /// Vrai si le verrou a une clé d'activation qu'aucune désactivation n'a suivie
        /// </summary>
        public bool IsActive
        {
            get { return !string.IsNullOrEmpty(CleActivation) && string.IsNullOrEmpty(CleDesactivation); }
        }

        public bool IsCleActivationValide
        {
            get { return IsCleActivationValide_New(Licence, CleActivation, Section[0]); }
        }

        /// <summary>
        /// Nombre d'accès que la clé d'activation accorde (aucun si la clé n'est pas valide)
        /// </summary>
        public int NbFlottant
        {
            get
            {
                VerrouProduit verrou = new VerrouProduit(Licence, CleActivation, Section[0]);
                if (!verrou.IsValide)
                {
                    return 0;
                }

                return verrou.IsLicenceFlottanteIllimitee_New() ? int.MaxValue : verrou.CountLicenceFlottante_New();
            }
        }

        public virtual void Charger()
        {
            Fichier(fichier =>
            {
                CleActivation = fichier.ReadString(Section, cCleCleActivation, string.Empty);
                CleDesactivation = fichier.ReadString(Section, cCleCleDesactivation, string.Empty);
            });
        }

        public virtual void Enregistrer()
        {
            Fichier(fichier =>
            {
                fichier.WriteString(Section, cCleCleActivation, CleActivation);
                fichier.WriteString(Section, cCleCleDesactivation, CleDesactivation);
            });
        }

        public EtatSerialisation RecupererEtatSerialisation()
        {
            if (IsActive)
            {
                return EtatSerialisation.Active;
            }

            return 0 < GetNbJourEvaluationRestant() ? EtatSerialisation.EvaluationEnCours : EtatSerialisation.EvaluationTermine;
        }

        public static string Licence
        {
            get
            {
                string licence = null;
                Fichier(fichier => licence = fichier.ReadString(SECTION_LICENCE, cCleLicence, string.Empty));
                return licence;
            }
            set { Fichier(fichier => fichier.WriteString(SECTION_LICENCE, cCleLicence, value)); }
        }

        /// <summary>
        /// Début de l'évaluation, null tant qu'aucune connexion ne l'a fait commencer
        /// </summary>
        public static DateTime? DateDebutEvaluation
        {
            get
            {
                string date = null;
                Fichier(fichier => date = fichier.ReadString(SECTION_LICENCE, cCleDateInstall, string.Empty));
                if (string.IsNullOrEmpty(date))
                {
                    return null;
                }

                // A date that can't be read counts as an evaluation long over, never as one not begun.
                DateTime debut;
                return DateTime.TryParseExact(date, FORMAT_DATE, CultureInfo.InvariantCulture, DateTimeStyles.None, out debut) ? debut : DateTime.MinValue;
            }
            set { Fichier(fichier => fichier.WriteString(SECTION_LICENCE, cCleDateInstall, value.Value.ToString(FORMAT_DATE, CultureInfo.InvariantCulture))); }
        }

        /// <summary>
        /// Jours d'évaluation restants ; avant la première connexion, l'évaluation compte depuis ce
        /// jour, comme le verrou du moteur à sa première lecture
        /// </summary>
        public static int GetNbJourEvaluationRestant()
        {
            mrVerrouProduit.TmrVerrouProduit verrou = new mrVerrouProduit.TmrVerrouProduit(null);
            verrou.DateDebutEval = DateDebutEvaluation ?? DateTime.Today;
            return (int)verrou.JourRestant;
        }

        /// <summary>
        /// Numéro de série de cette machine : celui du volume du site, tel que le moteur le lit
        /// </summary>
        public static string GetNoSerie()
        {
            return mrCommun.Units.mrCommun.GetNoSerie(Path.GetPathRoot(ServerPaths.RepertoireGestion));
        }

        public static bool IsCleActivationValide_New(string licence, string cle, char lettre)
        {
            return new VerrouProduit(licence, cle, lettre).IsValide;
        }

        /// <summary>
        /// Réactive l'évaluation avec un code de réactivation : sous le chiffre du verrou, le code
        /// de demande affiché (le numéro de série chiffré par VerrouHelper), suivi ou non du nombre
        /// de jours accordés, comme TmrVerrouProduit.ReactiverEvaluation le lit. Un code qui ne
        /// vient pas du numéro de série de cette machine est refusé.
        /// </summary>
        public static bool ReactiverEvaluation(string code)
        {
            string codeDecrypte = mrVerrou.TmrVerrou.ClassDecrypterVerrou(null, (code ?? string.Empty).ToLower());
            if (codeDecrypte.Length < cTailleCodeTemporaire
                || MyGlobal.Helpers.VerrouHelper.DecrypterVerrou(codeDecrypte.Substring(0, cTailleCodeTemporaire)) != GetNoSerie())
            {
                return false;
            }

            int nbJour = 30;
            if (codeDecrypte.Length > cTailleCodeTemporaire && !int.TryParse(codeDecrypte.Substring(cTailleCodeTemporaire), out nbJour))
            {
                return false;
            }

            DateDebutEvaluation = DateTime.Today.AddDays(nbJour - 30);
            return true;
        }

        public static string ListeProfil(string licence)
        {
            return Appeler(service => service.ListeProfil(new ListeProfilRequest { licence = licence }).@return);
        }

        public static string ActiverProfil(string licence, string lettre, string identifiant, string serie)
        {
            return Appeler(service => service.ActiverProfil(new ActiverProfilRequest { licence = licence, lettre = lettre, identifiant = identifiant, serie = serie }).@return);
        }

        public static string ActiverIdProfil(string idProfil, string serie)
        {
            return Appeler(service => service.ActiverIdProfil(new ActiverIdProfilRequest { idProfil = idProfil, serie = serie }).@return);
        }

        public static string DesactiverProfil(string cle)
        {
            return Appeler(service => service.DesactiverProfil(new DesactiverProfilRequest { cle = cle }).@return);
        }

        /// <summary>
        /// Appelle le service de licence distant (point de terminaison du Web.config)
        /// </summary>
        private static string Appeler(Func<ProfilPortType, string> appel)
        {
            ProfilPortTypeClient client = new ProfilPortTypeClient();
            try
            {
                string reponse = appel(client);
                client.Close();
                return reponse;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// Lit ou écrit le fichier des verrous, une requête à la fois
        /// </summary>
        protected static void Fichier(Action<TIniFile> action)
        {
            lock (verrouFichier)
            {
                action(new TIniFile(Path.Combine(ServerPaths.RepertoireGestion, FICHIER)));
            }
        }

        /// <summary>
        /// Verrou produit du moteur, en mémoire seulement : son numéro de série est celui de cette
        /// machine et il ne lit ni n'écrit le registre. Le moteur ne connaît que les lettres de ses
        /// propres produits : la lettre du verrou est contrôlée ici, puis le moteur contrôle le
        /// reste de la clé avec la sienne.
        /// </summary>
        private sealed class VerrouProduit : mrVerrouProduit.TmrVerrouProduit
        {
            private const int POSITION_LETTRE = 12;

            private readonly bool isLettreValide;

            public VerrouProduit(string licence, string cle, char lettre) : base(null)
            {
                FNoSerie = Verrou.GetNoSerie();
                this.Licence = licence;
                this.CleActivation = cle;
                isLettreValide = POSITION_LETTRE < FCleActivationDecryptee.Length && lettre == FCleActivationDecryptee[POSITION_LETTRE];
                if (isLettreValide)
                {
                    FCleActivationDecryptee = FCleActivationDecryptee.Remove(POSITION_LETTRE, 1).Insert(POSITION_LETTRE, GetLettreProduit());
                }
            }

            public bool IsValide
            {
                get { return isLettreValide && IsRegistered_New(false); }
            }
        }
    }
}
