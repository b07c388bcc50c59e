using Xunit;

// CustomContext and Flurl's settings are process-wide, so tests that set them must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
