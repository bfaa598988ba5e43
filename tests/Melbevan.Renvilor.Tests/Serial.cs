// Mono 6.8 can crash in native code when one test starts a process while another test runs.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
