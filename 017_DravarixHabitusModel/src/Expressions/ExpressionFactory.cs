/*
 * Builds Expression nodes by name from three registries, one per arity, which the static
 * constructor fills with numeric and geometric operations and with lookups that read design data,
 * parameters and point axes from the evaluation context. Both the public builders and Make, which
 * turns a parsed list into a node, resolve names through these registries, so a name works only
 * with the arity it is registered under. Angles are in degrees: the trigonometric functions
 * convert their input to radians and the inverse ones convert their result back.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Expressions
{
    public static class ExpressionFactory
    {
        #region Predefined expression

        /// <summary>
        /// get-desp-at must stay equal to the literal ExpressionExtensions matches, or
        /// design-parameter expressions built here are no longer recognised.
        /// </summary>
        internal const string GetDespAtName = "get-desp-at";
        const string GetParamAtName = "get-param-at";
        const string GetDesignDataName = "get-design-data";
        const string GetRproName = "get-rpro";
        const string GetPposName = "get-ppos";
        const string GetPdirName = "get-pdir";

        /// <summary>
        /// Keyed by head name; each delegate builds a node from its argument expressions. Assigned
        /// once in the static constructor and not changed afterwards.
        /// </summary>
        static readonly Dictionary<string, Func<Expression, Expression>>
        SingleArgumentFunctions;

        static readonly Dictionary<string, Func<Expression, Expression, Expression>>
        TwoArgumentFunctions;

        static readonly Dictionary<string, Func<Expression, Expression, Expression, Expression>>
        ThreeArgumentFunctions;

        /// <summary>
        /// The index expression is read as a double when evaluated and must lie within 1e-05 of an
        /// integer, as WithInt enforces.
        /// </summary>
        public static Expression GetParamAt(Expression index)
        {
            return SingleArgumentFunctions[GetParamAtName](index);
        }

        public static Expression GetDespAt(Expression index)
        {
            return SingleArgumentFunctions[GetDespAtName](index);
        }

        /// <summary>
        /// The name is wrapped as a string constant, so which design-data entry is read is fixed
        /// when the node is built.
        /// </summary>
        public static Expression GetDesignData(string name)
        {
            return SingleArgumentFunctions[GetDesignDataName](Text(name));
        }

        public static Expression GetDesignAngle()
        {
            return GetDesignData("angle");
        }

        public static Expression GetDesignHeight()
        {
            return GetDesignData("height");
        }

        public static Expression GetDesignRadius()
        {
            return GetDesignData("radius");
        }

        public static Expression GetReal(string name)
        {
            return SingleArgumentFunctions[GetRproName](Text(name));
        }

        /// <summary>
        /// The int goes in as a real constant because the point lookups take a double argument and
        /// convert it back through WithInt.
        /// </summary>
        public static Expression GetPPos(int index)
        {
            return SingleArgumentFunctions[GetPposName](Real(index));
        }

        public static Expression GetPDir(int index)
        {
            return SingleArgumentFunctions[GetPdirName](Real(index));
        }

        /// <summary>
        /// Pairs the position and direction lookups of the same point index into one axis
        /// expression.
        /// </summary>
        public static Expression PAxis(int index)
        {
            return PosAndDir(GetPPos(index), GetPDir(index));
        }

        #endregion

        #region Parsing

        public static Expression Parse(string text)
        {
            return ExpressionParser.Parse(text);
        }

        /// <summary>
        /// Falls back to an UnknownExpression, holding the items as given, when the list is empty,
        /// the head is not a string constant, or no operation of that name takes that many
        /// arguments.
        /// </summary>
        public static Expression Make(IList<Expression> items)
        {
            if (items.Count > 0 && items[0] is Constant<string> headExpr)
            {
                var known = FindKnownExpression(headExpr.Value, items);
                if (known != null)
                {
                    return known;
                }
            }
            return new UnknownExpression(items);
        }

        /// <summary>
        /// The list includes the head, so its count is one more than the arity: ["sqrt", x] has 2
        /// items and uses the single-argument table, ["+", a, b] has 3 and uses the two-argument
        /// table. A registered name with the wrong number of arguments, such as ["sqrt", a, b],
        /// finds no entry and returns null.
        /// </summary>
        internal static Expression? FindKnownExpression(string head, IList<Expression> headAndArguments)
        {
            switch (headAndArguments.Count)
            {
                case 2:
                    if (SingleArgumentFunctions.TryGetValue(head, out var func1))
                    {
                        return func1(headAndArguments[1]);
                    }
                    break;
                case 3:
                    if (TwoArgumentFunctions.TryGetValue(head, out var func2))
                    {
                        return func2(headAndArguments[1], headAndArguments[2]);
                    }
                    break;
                case 4:
                    if (ThreeArgumentFunctions.TryGetValue(head, out var func3))
                    {
                        return func3(headAndArguments[1], headAndArguments[2], headAndArguments[3]);
                    }
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Dictionary implements the ICollection&lt;KeyValuePair&gt; Add explicitly, so this
        /// extension is what lets the registries take the pairs built below in one call; a
        /// duplicate name makes that Add throw ArgumentException, which would fail type
        /// initialisation.
        /// </summary>
        static void Add<T>(this ICollection<T> coll, T entry)
        {
            coll.Add(entry);
        }

        static KeyValuePair<string, Func<Expression, Expression>> Pair(string key, Func<Expression, Expression> value)
        {
            return new KeyValuePair<string, Func<Expression, Expression>>(key, value);
        }

        static KeyValuePair<string, Func<Expression, Expression, Expression>> Pair(string key, Func<Expression, Expression, Expression> value)
        {
            return new KeyValuePair<string, Func<Expression, Expression, Expression>>(key, value);
        }

        static KeyValuePair<string, Func<Expression, Expression, Expression, Expression>> Pair(string key, Func<Expression, Expression, Expression, Expression> value)
        {
            return new KeyValuePair<string, Func<Expression, Expression, Expression, Expression>>(key, value);
        }

        /// <summary>
        /// The delegate works on typed argument values A and produces R; SimpleOperation receives
        /// it together with the head name and the argument expressions.
        /// </summary>
        static KeyValuePair<string, Func<Expression, Expression>> MakeSimple<A, R>(string name, Func<A, R> func)
        {
            return Pair(name, (Expression arg) => new SimpleOperation<A, R>(name, arg, func));
        }

        static KeyValuePair<string, Func<Expression, Expression, Expression>> MakeSimple<A1, A2, R>(string name, Func<A1, A2, R> func)
        {
            return Pair(name, (Expression arg1, Expression arg2) => new SimpleOperation<A1, A2, R>(name, arg1, arg2, func));
        }

        static KeyValuePair<string, Func<Expression, Expression, Expression, Expression>> MakeSimple<A1, A2, A3, R>(string name, Func<A1, A2, A3, R> func)
        {
            return Pair(name, (Expression arg1, Expression arg2, Expression arg3) => new SimpleOperation<A1, A2, A3, R>(name, arg1, arg2, arg3, func));
        }

        /// <summary>
        /// Integer-indexed lookups are registered as operations over a double argument, with
        /// WithInt converting that double to the int the lookup expects.
        /// </summary>
        static KeyValuePair<string, Func<Expression, Expression>> MakeContextual<R>(string name, Func<IEvaluationContext, int, R?> func) where R : struct
        {
            return MakeContextual<double, R>(name, WithInt(func));
        }

        /// <summary>
        /// String-keyed lookups need no conversion and receive their argument as a string.
        /// </summary>
        static KeyValuePair<string, Func<Expression, Expression>> MakeContextual<R>(string name, Func<IEvaluationContext, string, R?> func) where R : struct
        {
            return MakeContextual<string, R>(name, func);
        }

        /// <summary>
        /// The nullable result lets a lookup return null when the context holds no value for the
        /// argument.
        /// </summary>
        static KeyValuePair<string, Func<Expression, Expression>> MakeContextual<A, R>(string name, Func<IEvaluationContext, A, R?> func) where R : struct
        {
            return Pair(name, (Expression arg) => new ContextualOperation<A, R>(name, arg, func));
        }

        /// <summary>
        /// Rounds to the nearest integer and accepts it only within 1e-05: 2.000001 becomes 2,
        /// whereas 2.5 rounds to 2 under Math.Round's default round-half-to-even, differs by 0.5,
        /// is reported through IntegerConversionError and yields null.
        /// </summary>
        static Func<IEvaluationContext, double, R?> WithInt<R>(Func<IEvaluationContext, int, R?> func) where R : struct
        {
            return delegate (IEvaluationContext context, double realIndex)
            {
                int index = (int)Math.Round(realIndex);
                if (Math.Abs(realIndex - index) > 1e-05)
                {
                    context.IntegerConversionError(null, realIndex);
                    return default;
                }
                // A null inner delegate also yields null rather than throwing.
                return func?.Invoke(context, index);
            };
        }

        #region Position, Direction, frames

        public static Expression PosAndDir(Expression position, Expression direction)
        {
            return TwoArgumentFunctions["pos-and-dir"](position, direction);
        }

        /// <summary>
        /// When the argument is already a PosAndDirExpr its stored Position is returned directly,
        /// with no extra node; any other axis expression is wrapped in pos-of so the position is
        /// extracted later.
        /// </summary>
        public static Expression PositionOf(Expression paxis)
        {
            if (paxis is PosAndDirExpr pdExpr)
            {
                return pdExpr.Position;
            }
            else
            {
                return SingleArgumentFunctions["pos-of"](paxis);
            }
        }

        /// <summary>
        /// Mirrors PositionOf for the direction part.
        /// </summary>
        public static Expression DirectionOf(Expression paxis)
        {
            if (paxis is PosAndDirExpr pdExpr)
            {
                return pdExpr.Direction;
            }
            else
            {
                return SingleArgumentFunctions["dir-of"](paxis);
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Each builder looks its operation up by head name, so it yields the same node Make
        /// produces for a list headed by that name, such as ["*", left, right].
        /// </summary>
        public static Expression Multiplication(Expression left, Expression right)
        {
            return TwoArgumentFunctions["*"](left, right);
        }

        public static Expression Division(Expression left, Expression right)
        {
            return TwoArgumentFunctions["/"](left, right);
        }

        public static Expression Addition(Expression left, Expression right)
        {
            return TwoArgumentFunctions["+"](left, right);
        }

        public static Expression Subtraction(Expression left, Expression right)
        {
            return TwoArgumentFunctions["-"](left, right);
        }

        public static Expression Pow(Expression baseExpr, Expression exponent)
        {
            return TwoArgumentFunctions["pow"](baseExpr, exponent);
        }

        public static Expression Sqrt(Expression expr)
        {
            return SingleArgumentFunctions["sqrt"](expr);
        }

        public static Expression Log(Expression expr)
        {
            return SingleArgumentFunctions["log"](expr);
        }

        public static Expression Exp(Expression expr)
        {
            return SingleArgumentFunctions["exp"](expr);
        }

        public static Expression Abs(Expression expr)
        {
            return SingleArgumentFunctions["abs"](expr);
        }

        /// <summary>
        /// The inverse functions give degrees: ACos of 0 evaluates to 90.
        /// </summary>
        public static Expression ACos(Expression expr)
        {
            return SingleArgumentFunctions["acos"](expr);
        }

        public static Expression ASin(Expression expr)
        {
            return SingleArgumentFunctions["asin"](expr);
        }

        public static Expression ATan(Expression expr)
        {
            return SingleArgumentFunctions["atan"](expr);
        }

        /// <summary>
        /// The order is y then x, as in Math.Atan2: ATan2(1, 1) evaluates to 45 and ATan2(1, -1) to
        /// 135.
        /// </summary>
        public static Expression ATan2(Expression yexpr, Expression xexpr)
        {
            return TwoArgumentFunctions["atan2"](yexpr, xexpr);
        }

        /// <summary>
        /// Cos, Sin and Tan take degrees: Sin of 90 evaluates to 1.
        /// </summary>
        public static Expression Cos(Expression expr)
        {
            return SingleArgumentFunctions["cos"](expr);
        }

        public static Expression Sin(Expression expr)
        {
            return SingleArgumentFunctions["sin"](expr);
        }

        public static Expression Tan(Expression expr)
        {
            return SingleArgumentFunctions["tan"](expr);
        }

        public static Expression Min(Expression aexpr, Expression bexpr)
        {
            return TwoArgumentFunctions["min"](aexpr, bexpr);
        }

        public static Expression Max(Expression aexpr, Expression bexpr)
        {
            return TwoArgumentFunctions["max"](aexpr, bexpr);
        }

        /// <summary>
        /// angleInDegrees is in degrees, unlike the radians most vector rotation code uses.
        /// </summary>
        public static Expression RotateTowards(Expression from, Expression angleInDegrees, Expression to)
        {
            return ThreeArgumentFunctions["rotate-towards"](from, angleInDegrees, to);
        }

        public static Expression Real(double value)
        {
            return new Constant<double>(value);
        }

        public static Expression ParseReal(string value)
        {
            return Real(ParseDouble(value));
        }

        /// <summary>
        /// Accepts an optional leading sign, a decimal point and an exponent under the invariant
        /// culture, so "-1.5e3" gives -1500 on any machine locale; surrounding whitespace,
        /// thousands separators or a comma as decimal mark make double.Parse throw FormatException.
        /// </summary>
        public static double ParseDouble(string text)
        {
            return double.Parse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);
        }

        public static Expression Bool(bool value)
        {
            return new Constant<bool>(value);
        }

        public static Expression Text(string value)
        {
            return new Constant<string>(value);
        }

        public static Expression Direction(Vector3D dir)
        {
            return new Constant<Vector3D>(dir);
        }

        public static Expression Direction(Expression x, Expression y, Expression z)
        {
            return ThreeArgumentFunctions["dir"](x, y, z);
        }

        public static Expression Position(Point3D pos)
        {
            return new Constant<Point3D>(pos);
        }

        public static Expression Position(Expression x, Expression y, Expression z)
        {
            return ThreeArgumentFunctions["pos"](x, y, z);
        }

        /// <summary>
        /// Calls OppositeExpr.Constructor directly, the same delegate the single-argument table
        /// registers as "opposite".
        /// </summary>
        public static Expression Opposite(Expression dirOrAxis)
        {
            return OppositeExpr.Constructor(dirOrAxis);
        }

        public static Expression OffsetPositionBy(Expression pos, Expression dir, Expression dist)
        {
            return ThreeArgumentFunctions["offset-pos-by"](pos, dir, dist);
        }

        /// <summary>
        /// The condition must evaluate to a bool, such as one of the comparisons below, and both
        /// branches to doubles.
        /// </summary>
        public static Expression IfTrue(Expression cond, Expression trueValue, Expression falseValue)
        {
            return ThreeArgumentFunctions["if-then-else"](cond, trueValue, falseValue);
        }

        /// <summary>
        /// The comparisons take doubles and produce a bool, which is what IfTrue expects as its
        /// condition.
        /// </summary>
        public static Expression GreaterEqual(Expression left, Expression right)
        {
            return TwoArgumentFunctions["greater-equal"](left, right);
        }

        public static Expression GreaterThan(Expression left, Expression right)
        {
            return TwoArgumentFunctions["greater-than"](left, right);
        }

        public static Expression LessEqual(Expression left, Expression right)
        {
            return TwoArgumentFunctions["less-equal"](left, right);
        }

        public static Expression LessThan(Expression left, Expression right)
        {
            return TwoArgumentFunctions["less-than"](left, right);
        }
        /// <summary>
        /// Example: RadToDeg(Math.PI) is 180 and DegToRad(90) is Math.PI / 2.
        /// </summary>
        internal static double RadToDeg(double rad)
        {
            return rad * 180.0 / Math.PI;
        }

        internal static double DegToRad(double deg)
        {
            return deg * Math.PI / 180.0;
        }

        #endregion

        /// <summary>
        /// Builds the node that ExpressionExtensions.IsGetOrFallback recognises; GetOrFallbackExpr
        /// decides during simplification which side is used.
        /// </summary>
        public static Expression GetOrFallback(Expression primary, Expression fallback)
        {
            return TwoArgumentFunctions["get-or-fallback"](primary, fallback);
        }

        #endregion

        #region Static init

        /// <summary>
        /// Runs before the first use of any member, so every builder sees complete tables; each
        /// table is filled in a local and only then stored in its readonly field. The indexer
        /// lookups in the builders above throw KeyNotFoundException for any name not registered
        /// here.
        /// </summary>
        static ExpressionFactory()
        {
            var single = new Dictionary<string, Func<Expression, Expression>>();
            // Plain numeric functions; the lambdas follow IEEE double rules, so Sqrt or Log of a
            // negative gives NaN rather than throwing.
            single.Add(MakeSimple<double, double>("sqrt", x => Math.Sqrt(x)));
            single.Add(MakeSimple<double, double>("log", x => Math.Log(x)));
            single.Add(MakeSimple<double, double>("exp", x => Math.Exp(x)));
            single.Add(MakeSimple<double, double>("abs", x => Math.Abs(x)));
            single.Add(MakeSimple<double, double>("acos", y => RadToDeg(Math.Acos(y))));
            single.Add(MakeSimple<double, double>("asin", y => RadToDeg(Math.Asin(y))));
            single.Add(MakeSimple<double, double>("atan", y => RadToDeg(Math.Atan(y))));
            // Forward functions convert degrees to radians on input, inverse functions radians to
            // degrees on output.
            single.Add(MakeSimple<double, double>("cos", x => Math.Cos(DegToRad(x))));
            single.Add(MakeSimple<double, double>("sin", x => Math.Sin(DegToRad(x))));
            single.Add(MakeSimple<double, double>("tan", x => Math.Tan(DegToRad(x))));
            // As GetReal and GetPPos show, get-rpro is keyed by a string name, while the point
            // lookups and both parameter lookups are keyed by an index passed through WithInt.
            single.Add(MakeContextual<double>(GetRproName, EvaluationContextExtensions.TryGetRealData));
            single.Add(MakeContextual<Vector3D>(GetPdirName, EvaluationContextExtensions.TryGetPointDirectionValue));
            single.Add(MakeContextual<Point3D>(GetPposName, EvaluationContextExtensions.TryGetPointPositionValue));
            single.Add(MakeContextual<double>(GetParamAtName, (ctx, index) => ctx.TryGetCatalogParameterAt(index)));
            single.Add(MakeContextual<double>(GetDespAtName, (ctx, index) => ctx.TryGetDesignParameterAt(index)));
            // The named design data is evaluated with the same context; a missing entry yields
            // null through the null-conditional.
            single.Add(MakeContextual<double>(GetDesignDataName, (ctx, name) => ctx.GetDesignData(name)?.EvaluateToOptional(ctx)));
            // These build dedicated node types instead of SimpleOperation.
            single.Add(Pair("pos-of", PosOfPairExpr.Constructor));
            single.Add(Pair("dir-of", DirOfPairExpr.Constructor));
            single.Add(Pair("opposite", OppositeExpr.Constructor));
            SingleArgumentFunctions = single;

            var two = new Dictionary<string, Func<Expression, Expression, Expression>>();
            // The division lambda follows IEEE rules too: 1 / 0 gives positive infinity and 0 / 0
            // gives NaN.
            two.Add(MakeSimple<double, double, double>("+", (l, r) => l + r));
            two.Add(MakeSimple<double, double, double>("-", (l, r) => l - r));
            two.Add(MakeSimple<double, double, double>("*", (l, r) => l * r));
            two.Add(MakeSimple<double, double, double>("/", (l, r) => l / r));
            two.Add(MakeSimple<double, double, double>("pow", (x, y) => Math.Pow(x, y)));
            two.Add(MakeSimple<double, double, double>("atan2", (y, x) => RadToDeg(Math.Atan2(y, x))));
            two.Add(MakeSimple<double, double, double>("min", (x, y) => Math.Min(x, y)));
            two.Add(MakeSimple<double, double, double>("max", (x, y) => Math.Max(x, y)));
            // Comparison results are bool, unlike the other two-argument entries, which return
            // double.
            two.Add(MakeSimple<double, double, bool>("greater-equal", (l, r) => l >= r));
            two.Add(MakeSimple<double, double, bool>("greater-than", (l, r) => l > r));
            two.Add(MakeSimple<double, double, bool>("less-equal", (l, r) => l <= r));
            two.Add(MakeSimple<double, double, bool>("less-than", (l, r) => l < r));
            // Dedicated node types rather than SimpleOperation; PositionOf and DirectionOf check
            // for the PosAndDirExpr type.
            two.Add(Pair("get-or-fallback", GetOrFallbackExpr.Constructor));
            two.Add(Pair("pos-and-dir", PosAndDirExpr.Constructor));
            TwoArgumentFunctions = two;

            var three = new Dictionary<string, Func<Expression, Expression, Expression, Expression>>();
            three.Add(MakeSimple<double, double, double, Vector3D>("dir", (x, y, z) => new Vector3D(x, y, z)));
            three.Add(MakeSimple<double, double, double, Point3D>("pos", (x, y, z) => new Point3D(x, y, z)));
            three.Add(MakeSimple<Point3D, Vector3D, double, Point3D>("offset-pos-by", (pos, dir, dist) => pos.OffsetBy(dir, dist)));
            // The ref refers to the lambda's own parameter, so any change RotateTowards makes to
            // it stays inside this call.
            three.Add(MakeSimple<Vector3D, double, Vector3D, Vector3D>("rotate-towards", (from, angleInDegrees, to) => from.RotateTowards(angleInDegrees, ref to)));
            // The delegate only picks between two double values already computed; it does not
            // touch the expressions themselves.
            three.Add(MakeSimple<bool, double, double, double>("if-then-else", (cond, trueValue, falseValue) => cond ? trueValue : falseValue));
            ThreeArgumentFunctions = three;
        }

        #endregion
    }
}
