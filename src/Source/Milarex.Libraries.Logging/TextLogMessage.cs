using System;
using System.Linq;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     A simple log message with text information provided.
    /// </summary>
    [Serializable()]
    public class TextLogMessage : BaseLogMessage
    {
        #region Private Implementation

        /// <summary>
        /// Raw text and arguments are not serialized; only _textCached is. Text must be read before
        /// serializing, or a deserialized copy returns null text.
        /// </summary>
        [NonSerialized()]
        private string _rawText;

        [NonSerialized()]
        private object[] _rawTextArgs;

        private string _textCached;

        #endregion

        #region Public Interfaces

        /// <summary>
        ///     Contains the formatted text portion of the log message
        /// </summary>
        public override string Text
        {
            get {
                // Formatting runs once on first read and is then cached; assigning Text replaces
                // the cached result.
                if (_textCached == null) {
                    // If there's no formatting args specified, simply return the raw text as is
                    if (_rawTextArgs == null || !_rawTextArgs.Any()) {
                        // With no arguments the text is used as is, so literal braces survive, and
                        // null text stays null.
                        _textCached = _rawText;
                    } else {
                        try {
                            _textCached = string.Format(_rawText, _rawTextArgs);
                        } catch (FormatException) {
                            // Only FormatException is caught; the fallback keeps the unformatted
                            // string so the entry still carries its information.
                            _textCached = "ErrorLog exception! String.FormatText threw a FormatException! Original format string: " +
                                          _rawText;
                        }
                    }
                }

                return _textCached;
            }
            set {
                _textCached = value;
            }
        }

        /// <summary>
        ///     Constructs a simple text log message
        /// </summary>
        /// <param name="text">The text to be set as the log message</param>
        public TextLogMessage(string text)
        {
            _rawText = text;
        }

        /// <summary>
        ///     Constructs a simple test log message
        /// </summary>
        /// <param name="text">The text to be set as the log message</param>
        /// <param name="textArgs">The arguments potentially used by the formatting directives within the text parameter</param>
        public TextLogMessage(string text, params object[] textArgs)
        {
            _rawText = text;
            _rawTextArgs = textArgs;
        }

        /// <summary>
        ///     Returns a version of this log message that is serializable
        /// </summary>
        /// <returns>A serializable log message</returns>
        public TextLogMessage GenerateSerializableTextLogMessage()
        {
            // Reading Text here fills the cache, and the copy has no raw arguments, so only the
            // final formatted text travels.
            var serializableMessage = new TextLogMessage(string.Empty) {
                Text = Text
            };
            // Keeps the original creation time, thread and domain instead of the time of
            // conversion.
            serializableMessage.CopyBaseAttributesFromMessage(this);

            return serializableMessage;
        }

        #endregion
    }
}
