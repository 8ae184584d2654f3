/*
 * Serialises one user into an XML entry, and on request also its authorised models and filter
 * trees. Sauver writes each single value through EcrireNoeud, which updates an existing child or
 * adds a missing one, so saving over an entry never duplicates keys. Lists are handled
 * differently: the password history and the filter nodes are deleted and rebuilt whole, so items
 * no longer held cannot survive in the file. Before a filter tree is written, AjouterFiltre
 * flattens it into a temporary TmrFiltreList, each parent before its children.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrUtilisateur {
    public partial class TmrUtilisateur {
        /// <summary>
        /// Writes this user into its entry of the users file, under the keys Charger reads. The
        /// rights, dates, attempts and passwords are written as they are held, encrypted. The
        /// authorised models (TmrModeleAutoriseList.Sauver) and the filters are written only when
        /// asked, so an entry keeps them otherwise.
        /// </summary>
        internal void Sauver(IXMLNode aXMLNode, bool aIsSauverModeleAutorise, bool aIsSauverFiltre) {
            int I;
            IXMLNode Node;
            aXMLNode[mrConstante.Units.mrConstante.cCleNom] = FNom;
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsActiveDirectory, SysUtils.BoolToStr(FIsFromActiveDirectory, true));
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleMotDePasse, FMotDePasseCrypte);
            // The history is rebuilt on every save. Removing the old child first means passwords
            // dropped from FmrMotDePasseHistoriqueCrypte disappear from the file instead of
            // lingering beside the new list.
            if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleHistoriqueMotDePasse) != -1) {
                aXMLNode.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleHistoriqueMotDePasse);
            }
            Node = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleHistoriqueMotDePasse, -1);
            // Each encrypted password becomes its own cCleMotDePasse child, in list order. An
            // empty history still leaves an empty history node.
            for (I = 0; I < FmrMotDePasseHistoriqueCrypte.Count; I++) {
                Node.AddChild(mrConstante.Units.mrConstante.cCleMotDePasse, -1).Text = FmrMotDePasseHistoriqueCrypte[I];
            }
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleDateGeneration, FDateGenerationMotDePasseCrypte);
            // The parent is stored by its name, not as a reference; an empty string marks a user
            // with no parent.
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleUtilisateurParent, (FmrUtilisateurParent != null) ? FmrUtilisateurParent.Nom : "");
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsGroupe, SysUtils.BoolToStr(FIsGroupe, true));
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleEmail, FEmail);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsData, FIsDataCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsBuilder, FIsBuilderCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsViewer, FIsViewerCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsMessenger, FIsMessengerCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsPage, FIsPageCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsCenter, FIsCenterCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsGestionModele, FIsGestionModeleCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsGestionUtilisateur, FIsGestionUtilisateurCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsGestionPassword, FIsGestionPasswordCrypte);
            if (aIsSauverModeleAutorise) {
                FmrModeleAutoriseList.Sauver(aXMLNode);
            }
            if (aIsSauverFiltre) {
                SauverFiltre(aXMLNode);
            }
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleTentative, FCountTentativeCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleIsBloque, FIsBloqueCrypte);
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleDateBlocageFini, FDateBlocageFiniCrypte);
            // With no default language, the cAucune constant is written in place of an Id.
            EcrireNoeud(aXMLNode, mrConstante.Units.mrConstante.cCleLangueParDefaut, (FmrLangueParDefaut != null) ? FmrLangueParDefaut.Id : mrConstante.Units.mrConstante.cAucune);
        }

        /// <summary>
        /// Writes the where-filters (TmrFiltreList.Sauver) and the having-filters, each as the
        /// flat list TmrFiltreList.ClassCharger reads back: the root group first, then every
        /// filter, each group before its members.
        /// </summary>
        private void SauverFiltre(IXMLNode aXMLNode) {
            int I;
            IXMLNode Node;
            mrFiltre.TmrFiltreList Liste;
            // Any previous where-list is removed before the new one is written, so the two are
            // never kept side by side.
            if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleTmrFiltreList) != -1) {
                aXMLNode.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleTmrFiltreList);
            }
            Liste = new mrFiltre.TmrFiltreList();
            AjouterFiltre(Liste, FmrFiltreWhere);
            Liste.Sauver(aXMLNode);
            Liste.Free();
            if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleTmrFiltreHaving) != -1) {
                aXMLNode.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleTmrFiltreHaving);
            }
            Node = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleTmrFiltreHaving, -1);
            Liste = new mrFiltre.TmrFiltreList();
            AjouterFiltre(Liste, FmrFiltreHaving);
            for (I = 0; I < Liste.Count; I++) {
                // Display filters (TmrFiltreAffiche) are left out of the having node. Every other
                // entry, groups included, is saved into it in flattened order.
                if (!(Liste[I] is mrFiltre.TmrFiltreAffiche)) {
                    Liste[I].Sauver(Node);
                }
            }
            Liste.Free();
        }

        /// <summary>
        /// Depth-first pre-order walk that adds the filter before its children. Example: group G
        /// holding A and subgroup H, with H holding B, gives G, A, H, B. A filter that is not a
        /// group adds only itself.
        /// </summary>
        private static void AjouterFiltre(mrFiltre.TmrFiltreList aListe, mrFiltre.TmrFiltreGeneral aFiltre) {
            int I;
            aListe.Add(aFiltre);
            if (aFiltre is mrFiltre.TmrFiltreGroupe) {
                for (I = 0; I < ((mrFiltre.TmrFiltreGroupe)aFiltre).mrFiltreList.Count; I++) {
                    AjouterFiltre(aListe, ((mrFiltre.TmrFiltreGroupe)aFiltre).mrFiltreList[I]);
                }
            }
        }

        /// <summary>
        /// Sets the text of the child aCle, adding the child when the entry has none.
        /// </summary>
        private static void EcrireNoeud(IXMLNode aXMLNode, string aCle, string aTexte) {
            // Calling this twice with the same key updates one child, never two.
            if (aXMLNode.ChildNodes.IndexOf(aCle) == -1) {
                aXMLNode.AddChild(aCle, -1).Text = aTexte;
            }
            else {
                aXMLNode.ChildNodes[aCle].Text = aTexte;
            }
        }
    }
}
