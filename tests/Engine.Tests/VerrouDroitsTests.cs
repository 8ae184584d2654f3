using System;
using System.Xml;
using mrProjetWeb;
using mrVerrou;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The rights of the users (IsCenter, which lets a user into Center) are stored encrypted with
    /// the engine's lock cipher (TmrVerrou): "true" or "false", the user's name and the right's
    /// name. A right the engine wrote reads back; a right edited in the users file, or copied
    /// there from another user, is refused.
    /// </summary>
    public sealed class VerrouDroitsTests : ProjetTestFolder
    {
        public VerrouDroitsTests()
        {
            EcrireUtilisateurs();
        }

        /// <summary>
        /// Reads the users file again and answers the Center right of each user.
        /// </summary>
        private bool IsCenter(string aNom)
        {
            TmrProjetWeb projet = Ouvrir();
            try
            {
                return projet.mrUtilisateurList.GetByNom(aNom, null).IsCenter;
            }
            finally
            {
                projet.Liberer();
            }
        }

        /// <summary>
        /// The IsCenter element of a user in the users file (users are keyed by their Nom
        /// attribute).
        /// </summary>
        private static XmlElement DroitCenter(XmlDocument aDocument, string aNom)
        {
            foreach (XmlNode noeud in aDocument.DocumentElement.ChildNodes)
            {
                XmlElement utilisateur = noeud as XmlElement;
                if (utilisateur != null && utilisateur.GetAttribute(mrConstante.Units.mrConstante.cCleNom) == aNom)
                {
                    return (XmlElement)utilisateur[mrConstante.Units.mrConstante.cCleIsCenter];
                }
            }
            throw new InvalidOperationException(aNom);
        }

        private void Modifier(Action<XmlDocument> aModification)
        {
            string fichier = _Dossier + "utilisateurs.sys";
            XmlDocument document = new XmlDocument();
            document.PreserveWhitespace = true;
            document.Load(fichier);
            aModification(document);
            document.Save(fichier);
        }

        [Fact]
        public void CipherReadsBackWhatItWrote()
        {
            TmrVerrou.TmrVerrouMetaclass classe = TmrVerrou.TmrVerrouMetaclass.classTypeInstance;
            foreach (string texte in new[] { "truejuliecenter", "falsemarccenter", "0123456789abcdefghi", "z" })
            {
                // The first symbol of the cipher text is a random offset, so the same text is
                // written several ways; each one reads back.
                for (int i = 0; i < 20; i++)
                {
                    string crypte = TmrVerrou.ClassCrypterVerrou(classe, texte);
                    Assert.Equal(texte.Length + 1, crypte.Length);
                    Assert.Equal(texte, TmrVerrou.ClassDecrypterVerrou(classe, crypte));
                }
            }
        }

        [Fact]
        public void RightCopiedFromAnotherUserIsRefused()
        {
            Modifier(document => DroitCenter(document, "Marc").InnerText = DroitCenter(document, "Julie").InnerText);
            Assert.False(IsCenter("Marc"));
            Assert.True(IsCenter("Julie"));
        }

        [Fact]
        public void EditedRightIsRefused()
        {
            Modifier(document =>
            {
                XmlElement droit = DroitCenter(document, "Julie");
                string symboles = mrConstante.Units.mrConstante.cCharLicenceV5;
                char premier = droit.InnerText[0];
                char autre = symboles[(symboles.IndexOf(premier) + 1) % symboles.Length];
                droit.InnerText = autre + droit.InnerText.Substring(1);
            });
            Assert.False(IsCenter("Julie"));
        }
    }
}
