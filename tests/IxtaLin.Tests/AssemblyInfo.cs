// The tests share static state (the program's INI path, the open forms): run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
