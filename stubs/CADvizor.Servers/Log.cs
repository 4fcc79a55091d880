// Stand-in for the Auth, Middleware and CVL servers (not the real servers): the console log of
// the server program.
using System;
using System.Globalization;

namespace CADvizor.Servers
{
    /// <summary>Writes one timestamped line per event to the console.</summary>
    internal static class Log
    {
        private static readonly object Sync = new object();

        public static void Info(string format, params object[] args)
        {
            Write(Console.Out, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            Write(Console.Error, format, args);
        }

        private static void Write(System.IO.TextWriter writer, string format, object[] args)
        {
            string text = args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
            string time = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            lock (Sync)
            {
                writer.WriteLine(time + "Z " + text);
                writer.Flush();
            }
        }
    }
}
