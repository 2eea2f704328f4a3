using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;

namespace Google.Play.Games.Logging
{
    public sealed class Logger
    {
        private readonly string _name;

        private Logger(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Meant for a static field initializer: the logger takes the name of the type whose
        /// static constructor calls it. Not inlined, so the caller's frame is the one above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger ForEnclosingType() =>
            new Logger(new StackFrame(1).GetMethod()?.DeclaringType?.Name ?? "?");

        public void Warn(LogMessage message, string details) =>
            Console.Error.WriteLine($"WARN {_name}: {message.ToString()} {details}");
    }

    /// <summary>
    /// Builds a log message from an interpolated string. A bool hole with a format
    /// "whenTrue|whenFalse" writes the text on the side that matches the value.
    /// </summary>
    [InterpolatedStringHandler]
    public ref struct LogMessage
    {
        private readonly StringBuilder _text;

        public LogMessage(int literalLength, int formattedCount)
        {
            _text = new StringBuilder(literalLength);
        }

        public void AppendLiteral(string value) => _text.Append(value);

        public void AppendFormatted(bool value, string format)
        {
            int bar = format.IndexOf('|');
            _text.Append(value ? format.Substring(0, bar) : format.Substring(bar + 1));
        }

        public override string ToString() => _text.ToString();
    }
}
