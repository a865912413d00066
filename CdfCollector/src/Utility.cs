using System;
using System.IO;
using System.Reflection;


namespace CdfCollector
{
    public class Utility
    {
        public static string GetLogmanAppPath()
        {
            // If the variable is unset the placeholder comes back unchanged rather than empty, so
            // that case passes this check.
            string systemRoot = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%");
            if (String.IsNullOrEmpty(systemRoot))
            {
                TraceError(MethodInfo.GetCurrentMethod().Name, "Error: Expanding environment variable SYSTEMROOT");
                return String.Empty;
            }
            else
            {
                return Path.Combine(systemRoot, @"system32\logman.exe");
            }
        }

        /// <summary>
        /// Parses a guid string value ({xxxx-xxx-x-x-x}) and returns a guid object.
        /// Valid format is {xxxx,xxx,x,x,x} or {xxxx-xxx-x-x-x}
        /// </summary>
        /// <param name="guidStr"></param>
        /// <returns></returns>
        public static Guid ParseGuid(string guidStr)
        {
            try
            {
                if (String.IsNullOrEmpty(guidStr))
                {
                    return Guid.Empty;
                }
                // Lets the comma form from the summary parse as a normal hyphenated GUID.
                guidStr = guidStr.Replace(',', '-');
                Guid guid = new Guid(guidStr);
                return guid;
            }
            catch (FormatException ex)
            {
                // Only FormatException is caught; other parse errors reach the caller, where
                // ReadCtxCtlFile catches ArgumentException.
                TraceError(MethodInfo.GetCurrentMethod().Name, "{0} can not be converted to a guid object. Error: {1}", guidStr, ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Writes trace entries to the console
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="formatDescription"></param>
        /// <param name="parameters"></param>
        public static void TraceLine(string functionName, string formatDescription, params object[] parameters)
        {
            // The message is used as a format string, so braces in it, such as a GUID in an error
            // text, throw FormatException.
            Console.WriteLine(functionName + ": " + formatDescription, parameters);
        }

        /// <summary>
        /// Logs error trace entries
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="formatDescription"></param>
        /// <param name="parameters"></param>
        public static void TraceError(string functionName, string formatDescription, params object[] parameters)
        {
            TextWriter errorWriter = Console.Error;
            errorWriter.WriteLine(functionName + ": " + formatDescription, parameters);
        }
    }
}
