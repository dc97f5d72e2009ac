// The game keeps static state (events, singletons, the engine stand-in), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
