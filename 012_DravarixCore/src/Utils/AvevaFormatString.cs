namespace Dravarix.Core.Utils
{
    /// <summary>
    /// The text of a drawing element in the host's format, in which '#' starts a code.
    /// <see cref="Raw"/> keeps the codes, <see cref="Escape"/> makes plain text show as given.
    /// </summary>
    public class AvevaFormatString
    {
        private AvevaFormatString(string formatted)
        {
            String = formatted ?? "";
        }

        public string String { get; }

        public static AvevaFormatString Raw(string formatted) => new AvevaFormatString(formatted);

        public static AvevaFormatString Escape(string text) => new AvevaFormatString(text?.Replace("#", "##"));

        public static explicit operator AvevaFormatString(string formatted) => Raw(formatted);

        public override string ToString() => String;
    }
}
