// Stand-in for the commercial logging library Gurock.SmartInspect, which no registry serves.
// It holds only the members the program calls and writes each log call as one line to standard
// error while logging is enabled.
using System;
using System.Collections;
using System.Linq;

namespace Gurock.SmartInspect
{
    public static class SiAuto
    {
        public static readonly SiApplication Si = new SiApplication();
        public static readonly SiSession Main = new SiSession(Si);
    }

    public class SiApplication
    {
        public string AppName { get; set; }
        public bool Enabled { get; set; }
    }

    public class SiSession
    {
        private readonly SiApplication application;

        public SiSession(SiApplication application)
        {
            this.application = application;
        }

        public void LogMessage(string message)
        {
            Write("Message", message);
        }

        public void LogException(Exception ex)
        {
            Write("Exception", ex.GetType().Name + ": " + ex.Message);
        }

        public void LogArray(string title, IEnumerable items)
        {
            Write("Array", title + " = [" + string.Join(", ", items.Cast<object>()) + "]");
        }

        private void Write(string kind, string text)
        {
            if (application.Enabled)
                Console.Error.WriteLine("[{0}] {1}: {2}", application.AppName, kind, text.Replace("\n", " "));
        }
    }
}
