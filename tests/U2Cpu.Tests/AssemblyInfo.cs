using Xunit;

// The presenters keep instrument-wide state in statics (focus, trigger state, the apps' defaults)
// and the windows share the process-wide language: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
