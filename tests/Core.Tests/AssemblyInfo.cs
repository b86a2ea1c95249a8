using Xunit;

// The presenters keep instrument-wide state in statics (focus, trigger mode and state) and the
// main window uses the process-wide style manager and language: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
