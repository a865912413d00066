// Stand-in for the Windows service manager, which this machine lacks (Mono's ServiceController.Status
// throws NotImplementedException): a service counts as Running while a process of its name runs.
using System;
using System.Diagnostics;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7,
    }

    public class ServiceController : IDisposable
    {
        readonly string serviceName;

        public ServiceController(string name)
        {
            serviceName = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                Process[] processes = Process.GetProcessesByName(serviceName);
                foreach (Process process in processes)
                {
                    process.Dispose();
                }
                return processes.Length > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public void Dispose()
        {
        }
    }
}
