/*
 * Turns source text into an Expression with the ANTLR-generated Lisp lexer and parser, reading the
 * expr attribute of the top-level all rule. Syntax errors stop parsing through an exception that
 * shows the failing line with a marker at the error column.
 */
namespace Dravarix.Habitus.Model.Expressions.Syntax
{
    static class ExpressionParser
    {
        public static Expression Parse(string text)
        {
            var inputStream = new Antlr4.Runtime.AntlrInputStream(text);
            var lexer = new LispSyntaxLexer(inputStream);
            var commonTokenStream = new Antlr4.Runtime.CommonTokenStream(lexer);
            var parser = new LispSyntaxParser(commonTokenStream);
            // The listener throws on the first syntax error, so parsing does not continue past it.
            parser.AddErrorListener(new ThrowingErrorListener(text));
            var expression = parser.all().expr;
            // Rejects the result if the parser still recorded syntax errors.
            if (parser.NumberOfSyntaxErrors > 0) throw new System.Exception("Syntax error");
            return expression;
        }





        /// <summary>
        /// Keeps the full source text so an error message can quote the line that failed.
        /// </summary>
        private class ThrowingErrorListener : Antlr4.Runtime.BaseErrorListener
        {
            private readonly string Text;
            public ThrowingErrorListener(string text) { Text = text; }
            public override void SyntaxError
                ( Antlr4.Runtime.IRecognizer recognizer
                , Antlr4.Runtime.IToken offendingSymbol
                , int line
                , int charPositionInLine
                , string msg
                , Antlr4.Runtime.RecognitionException e)
            {
                string context = "";
                var lines = Text.Split('\n');
                // ANTLR lines are 1-based and columns 0-based; out-of-range positions leave the
                // context empty.
                if (1 <= line && line <= lines.Length)
                {
                    context = lines[line - 1].TrimEnd('\r');
                    if (0 <= charPositionInLine && charPositionInLine <= context.Length)
                    {
                        // Inserts "^^" before the offending column, e.g. line " b)" at column 1
                        // becomes " ^^b)".
                        context = context.Substring(0, charPositionInLine) + "^^" + context.Substring(charPositionInLine);
                    }
                }
                throw new System.Exception(
                    $"{context}{System.Environment.NewLine}line {line}:{charPositionInLine} {msg}", e);
            }
        }
    }
}
