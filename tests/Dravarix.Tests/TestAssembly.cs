using Xunit;

// The host stand-in and the add-in's configuration are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
