namespace mrReporting
{
    /// <summary>
    /// The condition whose type changed, shared by ChangerTypeCondition and AffecterConditionFiltre.
    /// </summary>
    struct ConditionContext
    {
        public mrReport.TmrReport aCondition;
    }
}
