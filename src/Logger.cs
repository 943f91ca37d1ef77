using System;
using System.IO;

namespace CancerCDAValidationTool
{
    /// <summary>
    /// Appends dated lines to a log file, creating its folder when it is missing.
    /// </summary>
    public static class Logger
    {
        public static void Write(string path, string message)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
