namespace Dravarix.Core.Utils
{
    /// <summary>
    /// A host expression kept as its text, such as the criteria of a draw-list entry.
    /// </summary>
    public class ExpressionString
    {
        public ExpressionString(string expression)
        {
            String = expression ?? "";
        }

        public string String { get; }

        public override string ToString() => String;
    }
}
