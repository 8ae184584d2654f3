// The tests share one running site and its data (settings, licence store, users file): they run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
