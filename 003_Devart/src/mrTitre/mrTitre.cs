namespace mrTitre
{
    // Event: TraiterImageTitre
    public delegate bool TTraiterImageTitre(TmrTitreList aTitreList, bool aIsCharger);
}
