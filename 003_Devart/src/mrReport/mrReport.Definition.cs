namespace mrReport
{
    /// <summary>
    /// Called while a report loads when its model is not found in the folder its text names; the
    /// reporting that loads the report answers (TmrReporting.RemplacerModeleDossierDiffuse).
    /// </summary>
    public delegate void TRemplacerModele(TmrReport aReport, string aNomModele, string aNomDossier);

    /// <summary>
    /// Progress of a run: the report, the step's message, and whether the step can be cancelled.
    /// </summary>
    public delegate void TExecuter(object Sender, string aMessage, bool aIsAnnulable);

    /// <summary>
    /// The user whose authorised models SupprimerModeleInutile marks and then cleans.
    /// </summary>
    struct ReportUserState
    {
        public mrUtilisateur.TmrUtilisateur aUtilisateur;
    }
}
