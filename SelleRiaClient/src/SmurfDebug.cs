using System;

namespace SelleRia.Client
{
    /// <summary>
    /// The transport's log, on standard output.
    /// </summary>
    public static class SmurfDebug
    {
        public static void DebugFormat(string format, params object[] args)
        {
            _Write(string.Format(format, args));
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            _Write("Error : " + string.Format(format, args));
        }

        /// <summary>
        /// Logs the exception; it is not rethrown.
        /// </summary>
        public static void Throw(Exception ex)
        {
            _Write("Exception : " + ex);
        }

        static void _Write(string text)
        {
            Console.WriteLine(text);
        }
    }
}
