// Generated from LispSyntax.g4 by ANTLR 4.6.6
#pragma warning disable 168, 219, 162, 628, 1591
namespace Dravarix.Habitus.Model.Expressions.Syntax {
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public interface ILispSyntaxListener : IParseTreeListener {
	void EnterAll([NotNull] LispSyntaxParser.AllContext context);
	void ExitAll([NotNull] LispSyntaxParser.AllContext context);
	void EnterExpression([NotNull] LispSyntaxParser.ExpressionContext context);
	void ExitExpression([NotNull] LispSyntaxParser.ExpressionContext context);
}

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public interface ILispSyntaxVisitor<Result> : IParseTreeVisitor<Result> {
	Result VisitAll([NotNull] LispSyntaxParser.AllContext context);
	Result VisitExpression([NotNull] LispSyntaxParser.ExpressionContext context);
}
} // namespace Dravarix.Habitus.Model.Expressions.Syntax
