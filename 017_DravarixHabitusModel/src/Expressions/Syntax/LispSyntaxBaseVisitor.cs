namespace Dravarix.Habitus.Model.Expressions.Syntax {
// Generated from d:/Code/HabitusModel/Lisp/LispSyntax.g4 by ANTLR 4.6.6
#pragma warning disable 162, 219, 419, 1591, 168

using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This class provides an empty implementation of <see cref="ILispSyntaxVisitor{Result}"/>,
/// which can be extended to create a visitor which only needs to handle a subset
/// of the available methods.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public class LispSyntaxBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, ILispSyntaxVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by <see cref="LispSyntaxParser.all"/>.
	/// <para>
	/// The default implementation returns the result of calling
	/// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/> on <paramref name="context"/>.
	/// </para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	public virtual Result VisitAll([NotNull] LispSyntaxParser.AllContext context) { return VisitChildren(context); }
	/// <summary>
	/// Visit a parse tree produced by <see cref="LispSyntaxParser.expression"/>.
	/// <para>
	/// The default implementation returns the result of calling
	/// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/> on <paramref name="context"/>.
	/// </para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	public virtual Result VisitExpression([NotNull] LispSyntaxParser.ExpressionContext context) { return VisitChildren(context); }
}
} // namespace Dravarix.Habitus.Model.Expressions.Syntax
