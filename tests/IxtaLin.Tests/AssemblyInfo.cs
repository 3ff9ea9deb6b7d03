// The tests share static state (the program's INI path, the open forms, the simulated modules):
// run them one at a time, in a fixed order (the dialogs and start-up first) rather than one that
// depends on the assembly's path.
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("IxtaLin.Tests.ByName", "IxtaLin.Tests")]
[assembly: TestCaseOrderer("IxtaLin.Tests.ByName", "IxtaLin.Tests")]

namespace IxtaLin.Tests
{
    public class ByName : ITestCollectionOrderer, ITestCaseOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            string[] first = { "DialogTests", "StartupTests", "Database", "Simulator" };
            return collections.OrderBy(c => first.Select((n, i) => c.DisplayName.EndsWith(n) ? i : first.Length).Min())
                .ThenBy(c => c.DisplayName, System.StringComparer.Ordinal);
        }

        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
        {
            return cases.OrderBy(c => c.TestMethod.TestClass.Class.Name + "." + c.TestMethod.Method.Name, System.StringComparer.Ordinal);
        }
    }
}
