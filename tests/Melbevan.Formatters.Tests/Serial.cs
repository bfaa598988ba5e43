// Each Islander window rebuilds the graph shapes it shares with the others (IslanderGraphConstants):
// two windows built at once by tests of two classes race on them.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
