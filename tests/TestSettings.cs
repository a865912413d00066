using Xunit;

// Tests change process-wide state (the registry, environment variables, the working folder), so
// they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
