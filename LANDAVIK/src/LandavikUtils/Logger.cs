/*
 * Sets up log4net once per process. The static constructor reads the DEBUG property from the
 * config file, attaches a trace appender and a size-rolling file appender to the root logger, and
 * sets the root level. Create is a static member, so calling it first runs the static constructor,
 * and the setup is in place before any message is logged.
 */
using System.Diagnostics;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;

namespace LANDAVIK.LandavikUtils
{
    public class Logger
    {
        /// <summary>
        /// Writes the date, the thread, the level padded to five characters, the message and a
        /// newline.
        /// </summary>
        private const string LOG_PATTERN = "%d [%t] %-5p %m%n";

        public string DefaultPattern
        {
            get { return LOG_PATTERN; }
        }
        private PatternLayout _layout = new PatternLayout();
        private bool _debugEnabled = false;
        
        public Logger(bool debugEnabled)
        {
            _layout.ConversionPattern = DefaultPattern;
            _layout.ActivateOptions();
            _debugEnabled = debugEnabled;
        }

        public PatternLayout DefaultLayout
        {
            get { return _layout; }
        }

        /// <summary>
        /// Adds the appender to the root of the default repository, so it receives messages from
        /// every logger, including "uploader".
        /// </summary>
        public void AddAppender(IAppender appender)
        {
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Root.AddAppender(appender);
        }

        static Logger()
        {
            bool IsDebugMode = false;
            bool IsValueExisting = true;
            string strDebugModeStatus = LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("DEBUG", "FALSE", ref IsValueExisting);
            // Only the exact text TRUE turns on Debug level. A missing property, an unreadable
            // file or lower-case "true" all leave the level at Info.
            if (strDebugModeStatus == "TRUE")
            {
                IsDebugMode = true;
            }
            else
            {
                IsDebugMode = false;
            }
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();

            TraceAppender traceAppender = new TraceAppender();
            PatternLayout patternLayout = new PatternLayout();
            patternLayout.ConversionPattern = LOG_PATTERN;
            patternLayout.ActivateOptions();

            traceAppender.Layout = patternLayout;
            traceAppender.ActivateOptions();
            hierarchy.Root.AddAppender(traceAppender);

            RollingFileAppender roller = new RollingFileAppender();
            roller.Layout = patternLayout;
            roller.AppendToFile = true;
            roller.RollingStyle = RollingFileAppender.RollingMode.Size;
            // The file rolls once it passes 100KB and four backups are kept, so at most five files
            // of this log exist at a time.
            roller.MaxSizeRollBackups = 4;
            // MinimalLock opens the file only while each message is written, so another process
            // can also write to it.
            roller.LockingModel = new FileAppender.MinimalLock();
            roller.MaximumFileSize = "100KB";
            roller.StaticLogFileName = true;

            roller.File = @"c:\landavik\bin\uploader.log";

            roller.ActivateOptions();
            hierarchy.Root.AddAppender(roller);

            if (!IsDebugMode)
                hierarchy.Root.Level = Level.Info;
            else if (IsDebugMode)
                hierarchy.Root.Level = Level.Debug;

            hierarchy.Configured = true;
        }

        public static void setToInfoLevel()
        {
        }
        public static log4net.ILog Create()
        {
            return LogManager.GetLogger("uploader");
        }
    }//class Logger
}
