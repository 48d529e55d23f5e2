/*
 * The LISP-like expression syntax read by ExpressionParser. The C# files beside it are generated
 * from it by the ANTLR 4.6.6 tool (NuGet Antlr4.CodeGenerator 4.6.6):
 *   java -jar antlr4-csharp-4.6.6-complete.jar -Dlanguage=CSharp_v4_5
 *        -package Dravarix.Habitus.Model.Expressions.Syntax -visitor -listener LispSyntax.g4
 */
grammar LispSyntax;

all returns [Expression expr]
    : e=expression {$expr=$e.expr;} EOF
    ;

expression returns [Expression expr]
    locals [List<Expression> items]
    : LPAREN {$items = new List<Expression>();} ( a=expression {$items.Add($a.expr);} )* RPAREN {$expr = ExpressionFactory.Make($items);}
    | r=SIGNED_REAL {$expr = ExpressionFactory.ParseReal($r.text);}
    | K_TRUE {$expr = ExpressionFactory.Bool(true);}
    | K_FALSE {$expr = ExpressionFactory.Bool(false);}
    | s=WORD {$expr = ExpressionFactory.Text($s.text);}
    ;

// ExpressionFactory.ParseDouble reads a leading sign, a decimal point and an exponent.
SIGNED_REAL : [+-]? ( [0-9]+ ( '.' [0-9]* )? | '.' [0-9]+ ) ( [eE] [+-]? [0-9]+ )? ;
LPAREN : '(' ;
RPAREN : ')' ;
WS : [ \t\r\n]+ -> skip ;
K_TRUE : 'true' ;
K_FALSE : 'false' ;
// Names of operations and data, such as get-desp-at, + or less-than.
WORD : [a-zA-Z_+*/<>=!?\-] [a-zA-Z0-9_+*/<>=!?.\-]* ;
// Any other character reaches the parser, which reports it as a syntax error.
ANY : . ;
