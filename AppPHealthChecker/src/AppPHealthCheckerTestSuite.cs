/*
 * Names a group of test cases; the params array is kept as Tests, so the cases stay in the order
 * they were passed.
 */
using System.Collections.Generic;

namespace AppPHealthChecker
{
    class AppPHealthCheckerTestSuite
    {
        public string Name { get; }
        public IEnumerable<AppPHealthCheckerTestCase> Tests { get; }

        public AppPHealthCheckerTestSuite(string name, params AppPHealthCheckerTestCase[] tests)
        {
            Name = name;
            Tests = tests;
        }
    }
}
