namespace Dravarix.Habitus.Model.Expressions.Syntax {
// Generated from d:/Code/HabitusModel/Lisp/LispSyntax.g4 by ANTLR 4.6.6
#pragma warning disable 162, 219, 419, 1591, 168

using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public class LispSyntaxParser : Parser {
	public const int
		SIGNED_REAL=1, LPAREN=2, RPAREN=3, WS=4, K_TRUE=5, K_FALSE=6, WORD=7, 
		ANY=8;
	public const int
		RULE_all = 0, RULE_expression = 1;
	public static readonly string[] ruleNames = {
		"all", "expression"
	};

	private static readonly string[] _LiteralNames = {
		null, null, "'('", "')'", null, "'true'", "'false'"
	};
	private static readonly string[] _SymbolicNames = {
		null, "SIGNED_REAL", "LPAREN", "RPAREN", "WS", "K_TRUE", "K_FALSE", "WORD", 
		"ANY"
	};
	public static readonly IVocabulary DefaultVocabulary = new Vocabulary(_LiteralNames, _SymbolicNames);

	[NotNull]
	public override IVocabulary Vocabulary
	{
		get
		{
			return DefaultVocabulary;
		}
	}

	public override string GrammarFileName { get { return "LispSyntax.g4"; } }

	public override string[] RuleNames { get { return ruleNames; } }

	[Obsolete("Use Vocabulary instead.")]
	public static readonly string[] tokenNames = GenerateTokenNames(DefaultVocabulary, _SymbolicNames.Length);
	private static string[] GenerateTokenNames(IVocabulary vocabulary, int length) {
		string[] tokenNames = new string[length];
		for (int i = 0; i < tokenNames.Length; i++) {
			tokenNames[i] = vocabulary.GetLiteralName(i);
			if (tokenNames[i] == null) {
				tokenNames[i] = vocabulary.GetSymbolicName(i);
			}
	
			if (tokenNames[i] == null) {
				tokenNames[i] = "<INVALID>";
			}
		}
	
		return tokenNames;
	}

	[Obsolete("Use IRecognizer.Vocabulary instead.")]
	public override string[] TokenNames
	{
		get {
			return tokenNames;
		}
	}

	public override string SerializedAtn { get { return _serializedATN; } }

	public LispSyntaxParser(ITokenStream input) : base(input) {
		_interp = new ParserATNSimulator(this, _ATN);
	}
	public class AllContext : ParserRuleContext {
		public Expression expr;
		public ExpressionContext e;
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public ITerminalNode Eof() { return GetToken(LispSyntaxParser.Eof, 0); }
		public AllContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_all; } }
		public override void EnterRule(IParseTreeListener listener) {
			ILispSyntaxListener typedListener = listener as ILispSyntaxListener;
			if (typedListener != null) typedListener.EnterAll(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ILispSyntaxListener typedListener = listener as ILispSyntaxListener;
			if (typedListener != null) typedListener.ExitAll(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ILispSyntaxVisitor<TResult> typedVisitor = visitor as ILispSyntaxVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAll(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public AllContext all() {
		AllContext _localctx = new AllContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_all);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4; _localctx.e = expression();
			_localctx.expr = _localctx.e.expr;
			State = 6; Match(Eof);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
	public class ExpressionContext : ParserRuleContext {
		public Expression expr;
		public List<Expression> items;
		public ExpressionContext a;
		public IToken r;
		public IToken s;
		public ITerminalNode LPAREN() { return GetToken(LispSyntaxParser.LPAREN, 0); }
		public ITerminalNode RPAREN() { return GetToken(LispSyntaxParser.RPAREN, 0); }
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		public ITerminalNode SIGNED_REAL() { return GetToken(LispSyntaxParser.SIGNED_REAL, 0); }
		public ITerminalNode K_TRUE() { return GetToken(LispSyntaxParser.K_TRUE, 0); }
		public ITerminalNode K_FALSE() { return GetToken(LispSyntaxParser.K_FALSE, 0); }
		public ITerminalNode WORD() { return GetToken(LispSyntaxParser.WORD, 0); }
		public ExpressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expression; } }
		public override void EnterRule(IParseTreeListener listener) {
			ILispSyntaxListener typedListener = listener as ILispSyntaxListener;
			if (typedListener != null) typedListener.EnterExpression(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ILispSyntaxListener typedListener = listener as ILispSyntaxListener;
			if (typedListener != null) typedListener.ExitExpression(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ILispSyntaxVisitor<TResult> typedVisitor = visitor as ILispSyntaxVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpression(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public ExpressionContext expression() {
		ExpressionContext _localctx = new ExpressionContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_expression);
		int _la;
		try {
			State = 28;
			_errHandler.Sync(this);
			switch (_input.La(1)) {
			case LPAREN:
				EnterOuterAlt(_localctx, 1);
				{
				State = 8; Match(LPAREN);
				_localctx.items =  new List<Expression>();
				State = 15;
				_errHandler.Sync(this);
				_la = _input.La(1);
				while ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << LPAREN) | (1L << SIGNED_REAL) | (1L << K_TRUE) | (1L << K_FALSE) | (1L << WORD))) != 0)) {
					{
					{
					State = 10; _localctx.a = expression();
					_localctx.items.Add(_localctx.a.expr);
					}
					}
					State = 17;
					_errHandler.Sync(this);
					_la = _input.La(1);
				}
				State = 18; Match(RPAREN);
				_localctx.expr =  ExpressionFactory.Make(_localctx.items);
				}
				break;
			case SIGNED_REAL:
				EnterOuterAlt(_localctx, 2);
				{
				State = 20; _localctx.r = Match(SIGNED_REAL);
				_localctx.expr =  ExpressionFactory.ParseReal((_localctx.r!=null?_localctx.r.Text:null));
				}
				break;
			case K_TRUE:
				EnterOuterAlt(_localctx, 3);
				{
				State = 22; Match(K_TRUE);
				_localctx.expr =  ExpressionFactory.Bool(true);
				}
				break;
			case K_FALSE:
				EnterOuterAlt(_localctx, 4);
				{
				State = 24; Match(K_FALSE);
				_localctx.expr =  ExpressionFactory.Bool(false);
				}
				break;
			case WORD:
				EnterOuterAlt(_localctx, 5);
				{
				State = 26; _localctx.s = Match(WORD);
				_localctx.expr =  ExpressionFactory.Text((_localctx.s!=null?_localctx.s.Text:null));
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public static readonly string _serializedATN =
		"\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\n!\x4\x2\t\x2\x4"+
		"\x3\t\x3\x3\x2\x3\x2\x3\x2\x3\x2\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\a\x3\x10"+
		"\n\x3\f\x3\xE\x3\x13\v\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3"+
		"\x3\x3\x3\x3\x3\x5\x3\x1F\n\x3\x3\x3\x2\x2\x2\x4\x2\x2\x4\x2\x2\x2#\x2"+
		"\x6\x3\x2\x2\x2\x4\x1E\x3\x2\x2\x2\x6\a\x5\x4\x3\x2\a\b\b\x2\x1\x2\b\t"+
		"\a\x2\x2\x3\t\x3\x3\x2\x2\x2\n\v\a\x4\x2\x2\v\x11\b\x3\x1\x2\f\r\x5\x4"+
		"\x3\x2\r\xE\b\x3\x1\x2\xE\x10\x3\x2\x2\x2\xF\f\x3\x2\x2\x2\x10\x13\x3"+
		"\x2\x2\x2\x11\xF\x3\x2\x2\x2\x11\x12\x3\x2\x2\x2\x12\x14\x3\x2\x2\x2\x13"+
		"\x11\x3\x2\x2\x2\x14\x15\a\x5\x2\x2\x15\x1F\b\x3\x1\x2\x16\x17\a\x3\x2"+
		"\x2\x17\x1F\b\x3\x1\x2\x18\x19\a\a\x2\x2\x19\x1F\b\x3\x1\x2\x1A\x1B\a"+
		"\b\x2\x2\x1B\x1F\b\x3\x1\x2\x1C\x1D\a\t\x2\x2\x1D\x1F\b\x3\x1\x2\x1E\n"+
		"\x3\x2\x2\x2\x1E\x16\x3\x2\x2\x2\x1E\x18\x3\x2\x2\x2\x1E\x1A\x3\x2\x2"+
		"\x2\x1E\x1C\x3\x2\x2\x2\x1F\x5\x3\x2\x2\x2\x4\x11\x1E";
	public static readonly ATN _ATN =
		new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}
} // namespace Dravarix.Habitus.Model.Expressions.Syntax
