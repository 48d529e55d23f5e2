namespace Dravarix.Habitus.Model.Expressions.Syntax
{
// Generated from LispSyntax.g4 by ANTLR 4.6.6
#pragma warning disable 21, 162

using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public class LispSyntaxLexer : Lexer {
	public const int
		SIGNED_REAL=1, LPAREN=2, RPAREN=3, WS=4, K_TRUE=5, K_FALSE=6, WORD=7, 
		ANY=8;
	public static string[] modeNames = {
		"DEFAULT_MODE"
	};

	public static readonly string[] ruleNames = {
		"SIGNED_REAL", "LPAREN", "RPAREN", "WS", "K_TRUE", "K_FALSE", "WORD", 
		"ANY"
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
	public override string[] TokenNames {
		get {
			return tokenNames;
		}
	}

	public override string GrammarFileName { get { return "LispSyntax.g4"; } }

	public override string[] RuleNames { get { return ruleNames; } }

	public override string[] ModeNames { get { return modeNames; } }

	public override string SerializedAtn { get { return _serializedATN; } }

	public LispSyntaxLexer(ICharStream input)
			: base(input) {
		_interp = new LexerATNSimulator(this,_ATN);
	}

	public static readonly string _serializedATN = "";
	public static readonly ATN _ATN =
		new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}
} // namespace Dravarix.Habitus.Model.Expressions.Syntax
