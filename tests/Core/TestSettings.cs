using Xunit;

// Tests share process-wide settings (serializer options, licence files, environment): run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
