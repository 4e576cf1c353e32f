using Xunit;

// The stand-ins keep static state (the Java-side object tables, the machine's connection), so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
