using System;
using System.Linq;
using System.Reflection;
using Config;

// A short host: loads a plug-in assembly from a path, lists and runs every test of each IChecker in
// it, then runs a name the plug-in does not know.
class Program
{
    static void Main(string[] args)
    {
        Assembly plugin = Assembly.LoadFrom(args[0]);
        foreach (Type type in plugin.GetTypes().Where(t => typeof(IChecker).IsAssignableFrom(t) && !t.IsAbstract))
        {
            IChecker checker = (IChecker)Activator.CreateInstance(type);
            var tests = checker.GetTestsInfo();
            foreach (TestInfo test in tests)
                Console.WriteLine($"{test.Suite} / {test.Name}: {test.PercentOfTotalTime}%");
            foreach (TestInfo test in tests)
            {
                TestResult result = checker.RunTest(test.Name);
                Console.WriteLine($"{test.Name}: {result.Code}: {result.Message}");
            }
            TestResult unknown = checker.RunTest("No_Such_Test");
            Console.WriteLine($"No_Such_Test: {unknown.Code}: {unknown.Message}");
        }
    }
}
