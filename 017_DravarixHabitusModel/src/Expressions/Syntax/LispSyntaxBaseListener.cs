namespace Dravarix.Habitus.Model.Expressions.Syntax {
// Generated from d:/Code/HabitusModel/Lisp/LispSyntax.g4 by ANTLR 4.6.6
#pragma warning disable 162, 219, 419, 1591, 168

using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This class provides an empty implementation of <see cref="ILispSyntaxListener"/>,
/// which can be extended to create a listener which only needs to handle a subset
/// of the available methods.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public class LispSyntaxBaseListener : ILispSyntaxListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="LispSyntaxParser.all"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAll([NotNull] LispSyntaxParser.AllContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="LispSyntaxParser.all"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAll([NotNull] LispSyntaxParser.AllContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="LispSyntaxParser.expression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExpression([NotNull] LispSyntaxParser.ExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="LispSyntaxParser.expression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExpression([NotNull] LispSyntaxParser.ExpressionContext context) { }

	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
} // namespace Dravarix.Habitus.Model.Expressions.Syntax
