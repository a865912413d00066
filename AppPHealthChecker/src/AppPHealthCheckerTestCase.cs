/*
 * Pairs a test name with the delegate that performs the check, plus an estimated duration that
 * GetTestsInfo uses to weigh each test's share of time.
 */
using System;
using Config;

namespace AppPHealthChecker
{
    class AppPHealthCheckerTestCase
    {
        public string Name;
        public TimeSpan EstimatedDuration;
        public Func<AppPHealthCheckerTestResult> Execute;

        public AppPHealthCheckerTestCase(string name, Func<AppPHealthCheckerTestResult> execute, TimeSpan estimatedDuration)
        {
            Name = name;
            Execute = execute;
            EstimatedDuration = estimatedDuration;
        }
    }
}
