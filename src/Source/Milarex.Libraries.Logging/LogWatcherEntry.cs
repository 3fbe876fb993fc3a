using System;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     A class representing one entry in the log watcher. This class is serializable
    /// </summary>
    [Serializable()]
    public class LogWatcherEntry
    {
        /// <summary>
        ///     The formatted text of the log message, as returned by the log formatter in use
        /// </summary>
        public string FormattedText
        {
            get;
            set;
        }

        /// <summary>
        ///     An ILogMessage representing the log message which caused this log watcher entry
        /// </summary>
        public ILogMessage Message
        {
            // Serializing an entry succeeds only if the message assigned here is itself
            // serializable, since the property is typed as an interface.
            get;
            set;
        }

        /// <summary>
        ///     The severity of the action causing this log message
        /// </summary>
        public Severity Severity
        {
            get;
            set;
        }

        /// <summary>
        ///     Which scope supplied the message causing this log
        /// </summary>
        public string Scope
        {
            get;
            set;
        }

        /// <summary>
        /// Parameterless so entries can be filled through object initializers and created by
        /// serializers.
        /// </summary>
        public LogWatcherEntry()
        {
        }
    }
}
