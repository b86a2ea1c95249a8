using Xunit;

// The presenters keep instrument-wide state in statics (Program.Oscilloscope, focus, trigger type
// and state) and the plots draw on forms: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
