namespace mrRangeWeb
{
    /// <summary>The mask of the web tableur; its factory is declared with the class's other part.</summary>
    public partial class TmrMasqueWeb
    {
        public TmrMasqueWeb(string aMasqueNatif, string aMasqueLocal) : base(aMasqueNatif, aMasqueLocal)
        {
        }

        public override mrMasque.TmrMasque Clone()
        {
            return new TmrMasqueWeb(FMasqueNatif, FMasqueLocal);
        }
    }
}
