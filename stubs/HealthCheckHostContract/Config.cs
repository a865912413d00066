// Stand-in for the contract of the health-check host program, which is not available here: just the
// members its plug-ins use.
using System.Collections.Generic;

namespace Config
{
    /// <summary>A plug-in of the host: lists its tests and runs one by name.</summary>
    public interface IChecker
    {
        List<TestInfo> GetTestsInfo();
        TestResult RunTest(string testName);
    }

    public class TestInfo
    {
        public string Name { get; set; }
        public string Suite { get; set; }
        public int PercentOfTotalTime { get; set; }
    }

    public class TestResult
    {
        public string Message { get; set; }
        public ResultCode Code { get; set; }
    }

    public enum ResultCode
    {
        Pass,
        Fail,
        Skip,
    }
}
