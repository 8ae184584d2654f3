// The test classes run one after the other: the data-access providers build their option lists
// on first use without a lock (as the code always did), so two classes opening their first
// connections at the same moment can leave a provider's list broken for the rest of the run.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
