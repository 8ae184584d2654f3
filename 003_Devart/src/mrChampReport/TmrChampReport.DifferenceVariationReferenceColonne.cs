/*
 * Sets which report field serves as the reference column for this field's difference-variation
 * settings.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace mrChampReport
{
    [TUnitName("mrChampReport")]
    public partial class TmrChampReport : mrChampBI.TmrChampBI
    {
        public void SetDifferenceVariationReferenceColonne(TmrChampReport aChpColonne)
        {
            // aChpColonne is stored as given, with no null check.
            FDifferenceVariation.ReferenceColonne = aChpColonne;
        }
    }
}
