/*
 * Runs a fixed set of health checks on a Windows machine for the product: whether MSI lists it as
 * installed, whether the device-install log shows errors for its three drivers, whether its
 * service and drivers are running, whether a reboot is pending for its files, and which filter
 * drivers are set on one device class. The constructor builds three named suites from
 * ListTestSuites and indexes every test case by name. Callers ask GetTestsInfo for the names and
 * time shares, then call RunTest with each name. Each case wraps a static check, or a closure,
 * that returns a status and message, and RunTest maps that status to the shared result code.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using Config;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace AppPHealthChecker
{
    public class AppPHealthCheckerPlugin : IChecker
    {

        /// <summary>
        /// Both filter-driver checks open this class key under HKLM and read LowerFilters or
        /// UpperFilters from it.
        /// </summary>
        private const string UsbClassRegistryKeyPath = @"SYSTEM\CurrentControlSet\Control\Class\{36fc9e60-c465-11cf-8056-444553540000}";
        private const string CtxApUsbFilterDriverName = "ctxapusbfilter";
        private const string CtxApDriverName = "ctxapdriver";
        private const string CtxApInjectDriverName = "ctxapinject";

        /// <summary>
        /// Filled once by the constructor and only read afterwards; GetTestsInfo walks it to list
        /// tests in suite order.
        /// </summary>
        private List<AppPHealthCheckerTestSuite> testSuites;

        /// <summary>
        /// Enumerates products that share an upgrade code, one product per index;
        /// CheckAppPInstalled calls it with rising indexes.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        private static extern int MsiEnumRelatedProducts(
        string lpUpgradeCode,
        int dwReserved,
        int iProductIndex,
        StringBuilder lpProductBuf);

        /// <summary>
        /// Maps each test name to its case for RunTest; if a name were repeated, only the last case
        /// added would be kept.
        /// </summary>
        Dictionary<string, AppPHealthCheckerTestCase> nameToTestDict = new();
        /// <summary>
        /// Holds the latest result per test name; RunTest overwrites an entry on every run and
        /// GetTestsInfo empties it.
        /// </summary>
        Dictionary<string, AppPHealthCheckerTestResult> resultCache = new();

        public AppPHealthCheckerPlugin()
        {
            // Initialize test suites and test cases
            testSuites = ListTestSuites();

            foreach (AppPHealthCheckerTestSuite suite in testSuites)
            {
                foreach (AppPHealthCheckerTestCase test in suite.Tests)
                {
                    nameToTestDict[test.Name] = test;
                }
            }
        }

        /// <summary>
        /// Copies the suites into a list in argument order, which sets the order GetTestsInfo
        /// reports them in.
        /// </summary>
        static List<AppPHealthCheckerTestSuite> TestSuitesList(params AppPHealthCheckerTestSuite[] suites)
        {
            return new List<AppPHealthCheckerTestSuite>(suites);
        }

        /// <summary>
        /// All three suites are built in a single TestSuitesList call.
        /// </summary>
        static List<AppPHealthCheckerTestSuite> ListTestSuites()
        {
            // Every case is given 100 ms, so in GetTestsInfo each of the nine tests weighs the
            // same.
            return TestSuitesList(
                new AppPHealthCheckerTestSuite(
                    "Installation_Status",
                    new AppPHealthCheckerTestCase(
                        "Is_Product_Installed",
                        CheckAppPInstalled,
                        TimeSpan.FromMilliseconds(100)),
                    new AppPHealthCheckerTestCase(
                        "Are_Drivers_Installed",
                        ParseSetupApiLog,
                        TimeSpan.FromMilliseconds(100))),
                new AppPHealthCheckerTestSuite(
                    "Service_Status",
                    new AppPHealthCheckerTestCase(
                        "Is_AppPService_Running",
                        CheckServiceRunningStatus("appprotectionsvc"),
                        TimeSpan.FromMilliseconds(100)),
                    new AppPHealthCheckerTestCase(
                        "Is_CtxApDriver_Running",
                        CheckServiceRunningStatus(CtxApDriverName),
                        TimeSpan.FromMilliseconds(100)),
                    new AppPHealthCheckerTestCase(
                        "Is_CtxApInject_Running",
                        CheckServiceRunningStatus(CtxApInjectDriverName),
                        TimeSpan.FromMilliseconds(100)),
                    new AppPHealthCheckerTestCase(
                        "Is_UsbFilter_Running",
                        CheckServiceRunningStatus(CtxApUsbFilterDriverName),
                        TimeSpan.FromMilliseconds(100))),
                new AppPHealthCheckerTestSuite(
                    "System_Status",
                    new AppPHealthCheckerTestCase(
                        "AppProtection_Requires_Reboot",
                        CheckSystemRequiresReboot,
                        TimeSpan.FromMilliseconds(100)),
                    new AppPHealthCheckerTestCase(
                        "Is_Lower_Filter_Driver_Configured",
                        CheckLowerFilterDriver,
                        TimeSpan.FromMilliseconds(100)),
                    new AppPHealthCheckerTestCase(
                        "Is_Upper_Filter_Driver_Configured",
                        CheckUpperFilterDriver,
                        TimeSpan.FromMilliseconds(100)))
            );
        }

        public List<TestInfo> GetTestsInfo()
        {
            // Starts a fresh listing by dropping results from earlier runs.
            this.resultCache.Clear();

            // add up the total time for all tests and then calculate the percent time each test takes
            TimeSpan totalTime = TimeSpan.Zero;
            foreach (var suite in this.testSuites)
            {
                foreach (AppPHealthCheckerTestCase test in suite.Tests)
                {
                    totalTime += test.EstimatedDuration;
                }
            }

            List<TestInfo> testsInfo = new List<TestInfo>();

            foreach (var suite in this.testSuites)
            {
                foreach (AppPHealthCheckerTestCase test in suite.Tests)
                {
                    TestInfo info = new TestInfo();
                    info.Name = test.Name;
                    info.Suite = suite.Name;
                    // Casting to int drops the fraction, so the shares can sum to less than 100;
                    // with nine 100 ms tests each gets 100*100/900 = 11, and the shares sum to 99.
                    info.PercentOfTotalTime = (int)(test.EstimatedDuration.TotalMilliseconds * 100 / totalTime.TotalMilliseconds);
                    testsInfo.Add(info);
                }
            }

            if (testsInfo.Count > 0)
            {
                int percentSum = 0;
                foreach (TestInfo info in testsInfo)
                {
                    percentSum += info.PercentOfTotalTime;
                }
                int firstTestP = testsInfo[0].PercentOfTotalTime;

                // The first test absorbs the rounding shortfall so the shares total exactly 100;
                // in the nine-test case it becomes 100 - 99 + 11 = 12.
                testsInfo[0].PercentOfTotalTime = 100 - percentSum + firstTestP;
            }

            return testsInfo;
        }

        public TestResult RunTest(string testName)
        {
            // An unknown name yields null from the lookup rather than throwing.
            AppPHealthCheckerTestCase? test = Utils.GetValueOrDefault(this.nameToTestDict, testName);
            if (test == null)
            {
                // Unknown names are reported as failures, not skips.
                return new TestResult { Message = $"unknown test", Code = ResultCode.Fail };
            }

            AppPHealthCheckerTestResult result = this.RunTest(test);
            // Blocked and PassedWithIssues both come out as Skip here, so a pending reboot or an
            // extra filter driver neither passes nor fails the run.
            return new TestResult
            {
                Code = AppPHealthCheckerTestResult.StatusToCode(result.Status),
                Message = result.Message
            };
        }

        private AppPHealthCheckerTestResult RunTest(AppPHealthCheckerTestCase test)
        {
            var result = test.Execute();

            // Storing by name replaces any earlier result for the same test.
            this.resultCache[test.Name] = result;

            return result;
        }

        /// <summary>
        /// Passes as soon as MSI reports any product under the upgrade code. It fails on the first
        /// error code other than success or no-more-items. It fails as not installed when
        /// enumeration ends with nothing found, including at index 0.
        /// </summary>
        private static AppPHealthCheckerTestResult CheckAppPInstalled()
        {
            const string upgradeCode = "{06cc0e67-bfd9-4ee0-8ba5-942229955e56}";
            int iProductIndex = 0;
            StringBuilder productCode = new StringBuilder(39); // GUIDs are 38 characters long + 1 for null terminator

            while (true)
            {
                int result = MsiEnumRelatedProducts(upgradeCode, 0, iProductIndex, productCode);
                if (result == 259) // ERROR_NO_MORE_ITEMS
                {
                    break;
                }
                else if (result != 0) // ERROR_SUCCESS
                {
                    return AppPHealthCheckerTestResult.Failed($"Error querying MSI database. Error code: {result}");
                }

                // If the buffer is empty after a successful call, the next index is tried.
                if (!string.IsNullOrEmpty(productCode.ToString()))
                {
                    return AppPHealthCheckerTestResult.Passed($"AppProtection is installed");
                }

                iProductIndex++;
            }

            return AppPHealthCheckerTestResult.Failed($"AppProtection is not installed");
        }

        /// <summary>
        /// Scans the device-install log for lines naming any of the three drivers and collects
        /// error-like lines, either inside a driver section or standing alone. Any collected error
        /// fails the test. With no errors it passes, even if the drivers never appear in the log.
        /// </summary>
        private static AppPHealthCheckerTestResult ParseSetupApiLog()
        {
            List<Dictionary<string, string>> errorsList = new List<Dictionary<string, string>>();
            bool currentlyLoggingSection = false;
            List<string> currentSectionLines = new List<string>();
            // All matching against these names below is case-insensitive and by substring.
            List<string> driversToCheck = new List<string> { CtxApDriverName, CtxApInjectDriverName, CtxApUsbFilterDriverName };
            string logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "INF", "setupapi.dev.log");

            try
            {
                // The true argument lets a byte-order mark at the start of the file override the
                // UTF-8 default.
                using (var reader = new StreamReader(logFilePath, System.Text.Encoding.UTF8, true))
                {
                    string? line;
                    // At end of file a section that is still open ends as if at a --- line, so
                    // its lines are scanned too.
                    while ((line = reader.ReadLine() ?? (currentlyLoggingSection ? "---" : null)) != null)
                    {
                        line = line.Trim();

                        bool isAppPRelatedLine = driversToCheck.Any(driverName => line.ToLowerInvariant().Contains(driverName.ToLowerInvariant()));

                        // A driver line that also contains dvi: opens a section, or extends one
                        // already open without closing it. Such a line is not error-checked until
                        // its section closes.
                        if (isAppPRelatedLine && line.ToLowerInvariant().Contains("dvi:"))
                        {
                            currentlyLoggingSection = true;
                            currentSectionLines.Add(line);
                            continue;
                        }

                        if (currentlyLoggingSection)
                        {
                            currentSectionLines.Add(line);

                            // A section ends at a line containing ---, or at a new bracketed
                            // header that names none of the drivers.
                            if (line.Contains("---") || (
                                line.StartsWith("[", StringComparison.Ordinal) &&
                                !driversToCheck.Any(driverName => line.ToLowerInvariant().Contains(driverName.ToLowerInvariant()))
                                ))
                            {
                                // The closing line was already added, so it is scanned for errors
                                // with the rest. After the end-of-file --- line, this flag being
                                // false makes the next read end the loop.
                                currentlyLoggingSection = false;

                                foreach (var sectionLine in currentSectionLines)
                                {
                                    // Each matching line becomes its own entry, so one section can
                                    // add several errors that share the same timestamp and driver.
                                    if (Regex.IsMatch(sectionLine, @"(error|fail(ed)?|cmerr|spapi_error)", RegexOptions.IgnoreCase))
                                    {
                                        // The timestamp is the first whitespace-separated token of
                                        // the section's opening line. The driver is the first name
                                        // in driversToCheck, in list order, that appears anywhere
                                        // in the section.
                                        var errorEntry = new Dictionary<string, string>
                                        {
                                            { "timestamp", currentSectionLines.Count > 0 && currentSectionLines[0].Split().Length > 0 ? currentSectionLines[0].Split()[0] : "N/A" },
                                            { "driver", driversToCheck.FirstOrDefault(name => currentSectionLines.Any(l => l.Contains(name, StringComparison.OrdinalIgnoreCase))) ?? "Unknown" },
                                            { "log_entry", sectionLine.Trim() }
                                        };
                                        errorsList.Add(errorEntry);
                                    }
                                }
                                // Clearing here keeps the lines of one section out of the next.
                                currentSectionLines.Clear();
                            }
                        }
                        else if (isAppPRelatedLine && Regex.IsMatch(line.ToLowerInvariant(), @"(error|fail(ed)?|cmerr|spapi_error)"))
                        {
                            var errorEntry = new Dictionary<string, string>
                            {
                                { "timestamp", line.Split().Length > 0 ? line.Split()[0] : "N/A" },
                                { "driver", driversToCheck.FirstOrDefault(name => line.ToLowerInvariant().Contains(name.ToLowerInvariant())) ?? "Unknown" },
                                { "log_entry", line.Trim() }
                            };
                            errorsList.Add(errorEntry);
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // A missing log fails the test rather than passing it.
                return AppPHealthCheckerTestResult.Failed($"Error: Log file not found at {logFilePath}");
            }
            catch (Exception e)
            {
                return AppPHealthCheckerTestResult.Failed($"An error occurred while reading the log file: {e.Message}");
            }

            // One line per error, in the order found in the log.
            if (errorsList.Count > 0)
            {
                // Format the errors into a string to be returned
                var sb = new StringBuilder("Errors found in the log file:\n");
                foreach (var error in errorsList)
                {
                    sb.AppendLine($"Timestamp: {error["timestamp"]}, Driver: {error["driver"]}, Log Entry: {error["log_entry"]}");
                }
                return AppPHealthCheckerTestResult.Failed(sb.ToString());
            }
            else
            {
                return AppPHealthCheckerTestResult.Passed("Drivers installed correctly.");
            }
        }

        /// <summary>
        /// Returns a closure that captures the service name, so each run opens a new controller and
        /// reads the current status.
        /// </summary>
        private static Func<AppPHealthCheckerTestResult> CheckServiceRunningStatus(string serviceName)
        {
            return () =>
            {
                try
                {
                    using (ServiceController sc = new ServiceController(serviceName))
                    {
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            return AppPHealthCheckerTestResult.Passed($"{serviceName} is running.");
                        }
                        else
                        {
                            // Any other state, such as stopped, paused or start pending, fails.
                            return AppPHealthCheckerTestResult.Failed($"{serviceName} is not running.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If the service is not installed, reading Status throws, and the test fails
                    // here.
                    return AppPHealthCheckerTestResult.Failed($"Error checking {serviceName} status: {ex.Message}");
                }
            };
        }

        /// <summary>
        /// Looks for any of the listed file names in the pending rename list, which Windows applies
        /// at restart; a match blocks the test.
        /// </summary>
        private static AppPHealthCheckerTestResult CheckSystemRequiresReboot()
        {
            string[] driversToCheck = { "ctxapclient32.dll", "ctxapclient64.dll", "ctxapdriver.sys", "ctxapinject.sys", "ctxapusbfilter.sys" };
            string keyPath = @"SYSTEM\CurrentControlSet\Control\Session Manager";

            try
            {
                using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        object? pendingValue = key.GetValue("PendingFileRenameOperations");
                        if (pendingValue != null)
                        {
                            // The value is normally a multi-string and arrives as string[].
                            // Joining the entries with newlines lets one case-insensitive
                            // substring check cover every entry.
                            string pendingText = pendingValue is string[] pendingEntries
                                ? string.Join("\n", pendingEntries)
                                : pendingValue.ToString() ?? string.Empty;
                            foreach (string driver in driversToCheck)
                            {
                                if (pendingText.Contains(driver, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Only the first file name found, in array order, is reported.
                                    return AppPHealthCheckerTestResult.Blocked($"Reboot is required due to pending file rename operations for {driver}.");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return AppPHealthCheckerTestResult.Failed($"Error checking reboot status: {ex.Message}");
            }

            // A missing key or value also counts as no reboot needed.
            return AppPHealthCheckerTestResult.Passed("No reboot required.");
        }

        /// <summary>
        /// Reports issues when LowerFilters lists any driver other than ctxapusbfilter. The test
        /// passes when ctxapusbfilter is the only entry, when the list is empty, or when the key or
        /// value is missing.
        /// </summary>
        private static AppPHealthCheckerTestResult CheckLowerFilterDriver()
        {
            string keyPath = UsbClassRegistryKeyPath;
            string valueName = "LowerFilters";

            try
            {
                using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        object? value = key.GetValue(valueName);
                        if (value != null)
                        {
                            string[] driverNames;
                            if (value is string[] stringArray)
                            {
                                driverNames = stringArray;
                            }
                            else if (value is string singleString)
                            {
                                // A plain string is split on commas, so "a,ctxapusbfilter" yields
                                // two names.
                                driverNames = singleString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            }
                            else
                            {
                                // Other value types are treated as an empty list and pass.
                                driverNames = Array.Empty<string>();
                            }

                            foreach (string driverName in driverNames)
                            {
                                // Each entry is trimmed and lowercased before the comparison, so "
                                // CtxApUsbFilter " counts as the expected driver; only the first
                                // other name is reported.
                                if (!string.IsNullOrEmpty(driverName) && driverName.Trim().ToLowerInvariant() != CtxApUsbFilterDriverName)
                                {
                                    return AppPHealthCheckerTestResult.PassedWithIssues($"Lower filter driver is configured. Found: {driverName}");
                                }
                            }
                        }
                    }
                    return AppPHealthCheckerTestResult.Passed("Lower filter driver is not configured.");
                }
            }
            catch (Exception ex)
            {
                return AppPHealthCheckerTestResult.Failed($"Error checking lower filter driver: {ex.Message}");
            }
        }

        /// <summary>
        /// Unlike the lower check, any UpperFilters value at all, even an empty list, yields
        /// PassedWithIssues; the contents are not read.
        /// </summary>
        private static AppPHealthCheckerTestResult CheckUpperFilterDriver()
        {
            var keyPath = UsbClassRegistryKeyPath;
            string valueName = "UpperFilters";

            try
            {
                using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        object? value = key.GetValue(valueName);
                        if (value != null)
                        {
                            return AppPHealthCheckerTestResult.PassedWithIssues("Upper filter driver is configured.");
                        }
                    }
                }
                return AppPHealthCheckerTestResult.Passed("Upper filter driver is not configured.");
            }
            catch (Exception ex)
            {
                return AppPHealthCheckerTestResult.Failed($"Error checking upper filter driver: {ex.Message}");
            }
        }

    }
}
