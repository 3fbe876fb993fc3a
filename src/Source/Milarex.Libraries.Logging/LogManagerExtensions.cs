using System;
using System.Diagnostics;
using System.Reflection;

namespace Milarex.Libraries.Logging
{
    public static class LogManagerExtensions
    {
        /// <summary>
        /// Used to create a consistent logger within a process. A logger within the same process will produce the same scope.
        /// </summary>
        /// <param name="logManager">The log manager to create the logger from</param>
        /// <returns>A logger scoped to the current process</returns>
        public static ILogger GetProcessLogger(this ILogManager logManager)
        {
            var process = Process.GetCurrentProcess();
            var scope = $"{Assembly.GetEntryAssembly()?.GetName().Version}[{process.Id}].{process.ProcessName}";
            return logManager.GetLogger(scope);
        }
    }
}
