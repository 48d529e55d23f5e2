/*
 * Defines expression nodes that rewrite themselves through Simplify: a position-and-direction pair
 * with accessors for each half, a direction negation, generic one- to three-argument operations
 * that fold constant arguments through a delegate, and a generic list whose head may name a known
 * expression. The fixed-shape nodes return their head text at index 0 and their arguments from
 * index 1, with Count giving only the argument count; the generic list indexes and counts its
 * stored items directly. Simplify works bottom-up: each node simplifies its children, collapses
 * patterns it recognises, returns itself when no child changed and otherwise builds a new node, so
 * no existing tree is altered.
 */
using System;
using System.Linq;
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Expressions
{
    #region Remembered two vectors form a pair
    /// <summary>
    /// Pairs a position expression with a direction expression; the pos-of, dir-of and opposite
    /// nodes below recognise this type and take it apart during simplification.
    /// </summary>
    public class PosAndDirExpr : Expression
    {
        public const string Head = "pos-and-dir";
        public Expression Position { get; }
        public Expression Direction { get; }
        /// <summary>
        /// Counts the arguments only, so valid indexes run from 0 (the head text) up to and
        /// including Count.
        /// </summary>
        public override int Count => 2;
        public override Expression this[int index]
        {
            get
            {
                switch (index) {
                case 0: return ExpressionFactory.Text(Head);
                case 1: return Position;
                case 2: return Direction;
                default: throw new IndexOutOfRangeException();
                }
            }
        }
        public PosAndDirExpr(Expression position, Expression direction)
        {
            // Both halves are required, because the accessor nodes read them without checks.
            Position = position ?? throw new ArgumentNullException(nameof(position));
            Direction = direction ?? throw new ArgumentNullException(nameof(direction));
        }

        internal static Expression Constructor(Expression position, Expression direction) => new PosAndDirExpr(position, direction);

        public override Expression Simplify(IEvaluationContext context)
        {
            Expression position = Position.Simplify(context);
            Expression direction = Direction.Simplify(context);
            // Returning this when neither half changed lets callers detect "nothing simplified" by
            // comparing the result with the original.
            if (position == Position && direction == Direction) return this;
            return new PosAndDirExpr(position, direction);
        }

        /// <summary>
        /// Renders in the prefix list form, e.g. "(pos-and-dir p d)".
        /// </summary>
        public override string ToString() => "("+Head+" "+Position+" "+Direction+")";
    }

    /// <summary>
    /// Extracts the position half of a pair, or passes a point constant through unchanged.
    /// </summary>
    internal class PosOfPairExpr : Expression
    {
        public const string Head = "pos-of";
        public Expression Argument { get; }
        public override int Count => 1;
        public override Expression this[int index]
        {
            get
            {
                switch (index) {
                case 0: return ExpressionFactory.Text(Head);
                case 1: return Argument;
                default: throw new IndexOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Instances are created only through Constructor or by Simplify itself.
        /// </summary>
        private PosOfPairExpr(Expression argument)
        {
            Argument = argument;
        }

        internal static Expression Constructor(Expression argument) => new PosOfPairExpr(argument);



        public override Expression Simplify(IEvaluationContext context)
        {
            // Checks the unsimplified argument first, so a literal pair only has its position
            // simplified and its direction is skipped.
            if (Argument is PosAndDirExpr pad) return pad.Position.Simplify(context);
            var a = Argument.Simplify(context);
            // The pair returned by the argument's Simplify already holds a simplified position, so
            // it is returned without another pass.
            if (a is PosAndDirExpr pad1) return pad1.Position;
            // A point constant is taken as its own position.
            if (a is Constant<System.Windows.Media.Media3D.Point3D> c) return c;
            if (a == Argument) return this;
            // The argument changed but is not yet a pair or point, so the node is rebuilt around
            // the simplified argument for a later pass.
            return new PosOfPairExpr(a);
        }

        public override string ToString() => "("+Head+" "+Argument+")";
    }

    /// <summary>
    /// Mirror of the position accessor: extracts the direction half of a pair, or passes a vector
    /// constant through unchanged.
    /// </summary>
    internal class DirOfPairExpr : Expression
    {
        public const string Head = "dir-of";
        public Expression Argument { get; }
        public override int Count => 1;
        public override Expression this[int index]
        {
            get
            {
                switch (index) {
                case 0: return ExpressionFactory.Text(Head);
                case 1: return Argument;
                default: throw new IndexOutOfRangeException();
                }
            }
        }
        private DirOfPairExpr(Expression argument)
        {
            Argument = argument;
        }

        internal static Expression Constructor(Expression argument) => new DirOfPairExpr(argument);



        public override Expression Simplify(IEvaluationContext context)
        {
            // Only the direction half of a literal pair is simplified; its position is dropped.
            if (Argument is PosAndDirExpr pad) return pad.Direction.Simplify(context);
            var a = Argument.Simplify(context);
            if (a is PosAndDirExpr pad1) return pad1.Direction;
            // A vector constant is taken as its own direction.
            if (a is Constant<System.Windows.Media.Media3D.Vector3D> c) return c;
            if (a == Argument) return this;
            return new DirOfPairExpr(a);
        }

        public override string ToString() => "("+Head+" "+Argument+")";
    }
    #endregion

    #region Opposite of a direction
    /// <summary>
    /// Negates a direction, either inside a position-and-direction pair or on a vector constant.
    /// </summary>
    internal class OppositeExpr : Expression
    {
        public const string Head = "opposite";
        public Expression Argument { get; }
        public override int Count => 1;
        public override Expression this[int index]
        {
            get
            {
                switch (index) {
                case 0: return ExpressionFactory.Text(Head);
                case 1: return Argument;
                default: throw new IndexOutOfRangeException();
                }
            }
        }
        private OppositeExpr(Expression argument)
        {
            Argument = argument ?? throw new ArgumentNullException(nameof(argument));
        }

        internal static Expression Constructor(Expression argument) => new OppositeExpr(argument);

        public override Expression Simplify(IEvaluationContext context)
        {
            var argument = Argument.Simplify(context);
            // For a pair the position is kept and only the direction is negated, by simplifying a
            // fresh opposite node around it; a constant direction in there folds at once.
            if (argument is PosAndDirExpr pd)
            {
                var position = pd.Position;
                var direction = ExpressionFactory.Opposite(pd.Direction).Simplify(context);
                return new PosAndDirExpr(position, direction);
            }
            // Negates the vector componentwise, e.g. (1, 0, -2) becomes (-1, 0, 2), and wraps it
            // through the factory's Direction.
            if (argument is Constant<System.Windows.Media.Media3D.Vector3D> c) return ExpressionFactory.Direction(-c.Value);
            if (argument == Argument) return this;
            // The argument changed but could not be folded, so a new opposite node is made through
            // the factory around the simplified argument.
            return ExpressionFactory.Opposite(argument);
        }

        public override string ToString() => "("+Head+" "+Argument+")";
    }
    #endregion


    #region Operations with simple results
    /// <summary>
    /// Wraps a one-argument delegate so it runs during simplification once its argument is a
    /// Constant of type A1; Name serves only as the head text and in ToString.
    /// </summary>
    internal class SimpleOperation<A1, R> : Expression
    {
        public Expression Arg1 { get; }
        private string Name { get; }
        private Func<A1, R> Operation { get; }
        public override int Count => 1;
        public override Expression this[int index]
        {
            get
            {
                switch (index) {
                case 0: return ExpressionFactory.Text(Name);
                case 1: return Arg1;
                default: throw new IndexOutOfRangeException();
                }
            }
        }
        internal SimpleOperation(string name, Expression arg1, Func<A1, R> operation)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Arg1 = arg1 ?? throw new ArgumentNullException(nameof(arg1));
            Operation = operation ?? throw new ArgumentNullException(nameof(operation));
        }



        public override Expression Simplify(IEvaluationContext context)
        {
            var a = Arg1.Simplify(context);
            // Folding needs the simplified argument to be a Constant of exactly A1; otherwise the
            // node stays symbolic.
            if (a is Constant<A1> c1) return new Constant<R>(Operation(c1.Value));
            if (a == Arg1) return this;
            // The rebuilt node keeps the same name and delegate, so it can still fold on a later
            // pass.
            return new SimpleOperation<A1, R>(Name, a, Operation);
        }

        public override string ToString() => "("+Name+" "+Arg1+")";
    }

    /// <summary>
    /// Two-argument form: both arguments are simplified before folding is attempted.
    /// </summary>
    internal class SimpleOperation<A1, A2, R> : Expression
    {
        public Expression Arg1 { get; }
        public Expression Arg2 { get; }
        private string Name { get; }
        private Func<A1, A2, R> Operation { get; }
        public override int Count => 2;
        public override Expression this[int index]
        {
            get
            {
                switch (index) {
                case 0: return ExpressionFactory.Text(Name);
                case 1: return Arg1;
                case 2: return Arg2;
                default: throw new IndexOutOfRangeException();
                }
            }
        }

        internal SimpleOperation(string name, Expression arg1, Expression arg2, Func<A1, A2, R> operation)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Arg1 = arg1 ?? throw new ArgumentNullException(nameof(arg1));
            Arg2 = arg2 ?? throw new ArgumentNullException(nameof(arg2));
            Operation = operation ?? throw new ArgumentNullException(nameof(operation));
        }



        public override Expression Simplify(IEvaluationContext context)
        {
            var t1 = Arg1.Simplify(context);
            var t2 = Arg2.Simplify(context);
            // Folds only when both results are constants of the expected types, e.g. with an
            // adding delegate on doubles, constants 2 and 3 become Constant<double> 5; one
            // constant and one symbolic argument leaves the node symbolic.
            if (t1 is Constant<A1> c1 && t2 is Constant<A2> c2) return new Constant<R>(Operation(c1.Value, c2.Value));
            if (t1 == Arg1 && t2 == Arg2) return this;
            return new SimpleOperation<A1, A2, R>(Name, t1, t2, Operation);
        }
        public override string ToString() => "("+Name+" "+Arg1+" "+Arg2+")";
    }

    /// <summary>
    /// Three-argument form with the same rule: all three simplified arguments must be constants of
    /// their types before the delegate runs.
    /// </summary>
    internal class SimpleOperation<A1, A2, A3, R> : Expression
    {
        public Expression Arg1 { get; }
        public Expression Arg2 { get; }
        public Expression Arg3 { get; }
        private string Name { get; }
        private Func<A1, A2, A3, R> Operation { get; }
        public override int Count => 3;
        public override Expression this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return ExpressionFactory.Text(Name);
                    case 1: return Arg1;
                    case 2: return Arg2;
                    case 3: return Arg3;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        internal SimpleOperation(string name, Expression arg1, Expression arg2, Expression arg3, Func<A1, A2, A3, R> operation)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Arg1 = arg1 ?? throw new ArgumentNullException(nameof(arg1));
            Arg2 = arg2 ?? throw new ArgumentNullException(nameof(arg2));
            Arg3 = arg3 ?? throw new ArgumentNullException(nameof(arg3));
            Operation = operation ?? throw new ArgumentNullException(nameof(operation));
        }

        public override Expression Simplify(IEvaluationContext context)
        {
            var t1 = Arg1.Simplify(context);
            var t2 = Arg2.Simplify(context);
            var t3 = Arg3.Simplify(context);
            if (t1 is Constant<A1> c1 && t2 is Constant<A2> c2 && t3 is Constant<A3> c3) return new Constant<R>(Operation(c1.Value, c2.Value, c3.Value));
            // Returns this only when no argument changed, matching the identity convention of the
            // other nodes.
            if (t1 == Arg1 && t2 == Arg2 && t3 == Arg3) return this;
            return new SimpleOperation<A1, A2, A3, R>(Name, t1, t2, t3, Operation);
        }
        public override string ToString() => "("+Name+" "+Arg1+" "+Arg2+" "+Arg3+")";
    }
    #endregion


    #region Unknown
    /// <summary>
    /// Holds a list whose head was not matched to a known node; the head sits at index 0 and counts
    /// toward Count, unlike the fixed-shape nodes.
    /// </summary>
    internal class UnknownExpression : Expression
    {
        private readonly System.Collections.Generic.IList<Expression> Items;
        public override int Count => Items.Count;
        public override Expression this[int index] => Items[index];

        /// <summary>
        /// The public constructor copies the sequence with ToList, so later changes to the caller's
        /// collection do not reach this node.
        /// </summary>
        public UnknownExpression(System.Collections.Generic.IEnumerable<Expression> items)
            : this((System.Collections.Generic.IList<Expression>)items.ToList())
        { }
        /// <summary>
        /// The private constructor keeps the given list as is; Simplify passes it a list it has
        /// just built.
        /// </summary>
        private UnknownExpression(System.Collections.Generic.IList<Expression> items)
        {
            Items = items ?? throw new ArgumentNullException(nameof(items));
            foreach (var item in items)
            {
                if (item == null) throw new ArgumentNullException(nameof(item));
            }
        }

        public override Expression Simplify(IEvaluationContext context)
        {
            // An empty list has no head to resolve and nothing to simplify.
            if (Items.Count == 0) return this;
            var head = Items[0];
            var h = head.Simplify(context);
            // If the simplified head is a string constant, it may name a known expression kind.
            if ((h as Constant<string>) is Constant<string> k)
            {
                // The lookup is given the name and the unsimplified items; a non-null result is
                // simplified and replaces this node entirely.
                var f = ExpressionFactory.FindKnownExpression(k.Value, Items);
                if (f != null) return f.Simplify(context);
            }
            // The new list stays null until the first item changes, so an unchanged list allocates
            // nothing and returns this.
            System.Collections.Generic.IList<Expression> items = null;
            // A changed head starts the new list at once, and every later item is then appended.
            if (head != h)
            {
                items = new System.Collections.Generic.List<Expression>();
                items.Add(h);
            }
            for (int i = 1; i < Items.Count; i++)
            {
                var item = Items[i];
                var s = item.Simplify(context);
                // On the first changed item the earlier, unchanged items are copied over: for [h,
                // x, y] with only y changed, the list gets h and x at i = 2, then the new y.
                if (item != s && items == null)
                {
                    items = new System.Collections.Generic.List<Expression>();
                    for (int j = 0; j < i; ++j)
                        items.Add(Items[j]);
                }
                if (items != null) items.Add(s);
            }
            if (items == null) return this;
            return new UnknownExpression(items);
        }

        /// <summary>
        /// Writes the items space-separated inside parentheses, so an empty list prints "()".
        /// </summary>
        public override string ToString()
        {
            var text = new System.Text.StringBuilder();
            text.Append("(");
            var space = "";
            foreach (var item in Items) { text.Append(space); text.Append(item); space = " "; }
            text.Append(")");
            return text.ToString();
        }
    }
    #endregion
}
