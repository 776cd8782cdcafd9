using Xunit;

// The game's managers are single instances, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
