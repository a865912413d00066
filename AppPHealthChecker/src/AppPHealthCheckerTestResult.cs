/*
 * Holds the outcome of one check as a status and a message. The private constructor means results
 * come only from the four factory methods, and StatusToCode folds the five statuses into the
 * result codes the plugin reports.
 */
using Config;

namespace AppPHealthChecker
{
    public enum AppPHealthCheckerTestStatus
    {
        /// <summary>
        /// No factory produces NotRun; it is only the zero default of the enum.
        /// </summary>
        NotRun = 0,
        Blocked,
        Passed,
        PassedWithIssues,
        Failed,
    }

    class AppPHealthCheckerTestResult
    {
        public AppPHealthCheckerTestStatus Status;
        public string Message;

        private AppPHealthCheckerTestResult(AppPHealthCheckerTestStatus status, string message)
        {
            Status = status;
            Message = message;
        }
        public static AppPHealthCheckerTestResult Blocked(string message)
        {
            return new AppPHealthCheckerTestResult(AppPHealthCheckerTestStatus.Blocked, message);
        }

        public static AppPHealthCheckerTestResult Passed(string message)
        {
            return new AppPHealthCheckerTestResult(AppPHealthCheckerTestStatus.Passed, message);
        }
        public static AppPHealthCheckerTestResult PassedWithIssues(string message)
        {
            return new AppPHealthCheckerTestResult(AppPHealthCheckerTestStatus.PassedWithIssues, message);
        }

        public static AppPHealthCheckerTestResult Failed(string message)
        {
            return new AppPHealthCheckerTestResult(AppPHealthCheckerTestStatus.Failed, message);
        }

        public static ResultCode StatusToCode(AppPHealthCheckerTestStatus status)
        {
            switch (status)
            {
                case AppPHealthCheckerTestStatus.NotRun:
                    return ResultCode.Skip;
                // A Blocked result, such as a pending reboot, is reported as skipped rather than
                // failed.
                case AppPHealthCheckerTestStatus.Blocked:
                    return ResultCode.Skip;
                case AppPHealthCheckerTestStatus.Passed:
                    return ResultCode.Pass;
                case AppPHealthCheckerTestStatus.PassedWithIssues:
                    // PassedWithIssues is also reported as Skip, not Pass, so an extra filter
                    // driver does not count as a clean pass.
                    return ResultCode.Skip;
                case AppPHealthCheckerTestStatus.Failed:
                    return ResultCode.Fail;
                default:
                    return ResultCode.Skip; // Default to Skip if status is not recognized
            }
        }
    }
}
