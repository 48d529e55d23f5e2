/*
 * These tests check how ExpressionFactory parses prefix expressions and how the resulting fields
 * evaluate against an EvaluationContext. They cover literals, arithmetic, conditionals and
 * fallbacks. They also check that an unknown call survives simplification and that a missing
 * design parameter makes evaluation fail. A failing dataset field must keep failing, and a syntax
 * error must report its position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions;
using Xunit;

namespace Dravarix.Tests.HabitusModel
{
    public class ExpressionTests
    {
        /// <summary>
        /// The first value becomes design parameter 1. With the values 10 and 2.5 used below,
        /// (get-desp-at 1) reads 10 and (get-desp-at 2) reads 2.5.
        /// </summary>
        private static EvaluationContext ContextWithDesignParameters(params double[] values)
        {
            var context = new EvaluationContext();
            context.SetDesignParameters(values);
            return context;
        }

        [Theory]
        [InlineData("42", 42.0)]
        [InlineData("-1.5e3", -1500.0)]
        [InlineData("(+ 1 (* 2 3))", 7.0)]
        [InlineData("(+ (get-desp-at 1) (get-desp-at 2))", 12.5)]
        [InlineData("(if-then-else (less-than (get-desp-at 2) 10) (get-desp-at 1) 0)", 10.0)]
        [InlineData("(get-or-fallback (get-desp-at 7) (max 3 (cos 60)))", 3.0)]
        public void ParsedExpressionEvaluatesAgainstDesignParameters(string text, double expected)
        {
            var field = new DataField<double>(ExpressionFactory.Parse(text));

            Assert.True(field.Evaluate(ContextWithDesignParameters(10, 2.5), out var value));
            // The values are compared to 9 decimal places.
            Assert.Equal(expected, value, 9);
        }

        [Fact]
        public void WordsAndBooleansBecomeConstantsAndUnknownCallsAreKept()
        {
            Assert.True(((Constant<bool>)ExpressionFactory.Parse("true")).Value);
            Assert.False(((Constant<bool>)ExpressionFactory.Parse(" false ")).Value);
            // A bare word parses to a string constant, even when it names a known function.
            Assert.Equal("get-desp-at", ((Constant<string>)ExpressionFactory.Parse("get-desp-at")).Value);

            var unknown = ExpressionFactory.Parse("(frobnicate 1 (pos 0 0 1))");
            // Simplifying keeps the unknown call as a list. Element 0 is its name and element 2 is
            // the evaluated point.
            var simplified = unknown.Simplify(new EvaluationContext());
            Assert.True(simplified[0].IsString("frobnicate"));
            Assert.Equal(1.0, ((Constant<Point3D>)simplified[2]).Value.Z);
        }

        [Fact]
        public void MissingDesignParameterLeavesTheFieldUnevaluated()
        {
            var field = new DataField<double>(ExpressionFactory.Parse("(* 2 (get-desp-at 3))"));

            // Only one design parameter is set, so (get-desp-at 3) has no value and Evaluate
            // returns false.
            Assert.False(field.Evaluate(ContextWithDesignParameters(1), out _));
        }

        [Fact]
        public void ADatasetFieldThatFailsFailsAgainWhenAskedAgain()
        {
            var context = ContextWithDesignParameters(1);
            context.SetDataset(new Dictionary<string, DataField<double>> { ["A"] = new DataField<double>(ExpressionFactory.Parse("(* 2 (get-desp-at 3))")) });
            var field = context.TryGetRealDataField("A");

            Assert.False(field.Evaluate(context, out _));
            // The second call must fail too. A failed dataset field never turns into a cached
            // value.
            Assert.False(field.Evaluate(context, out _));
        }

        [Theory]
        [InlineData("(+ 1 2", "line 1:6")]
        [InlineData("(+ 1 #)", "line 1:5")]
        [InlineData("1 2", "line 1:2")]
        public void MalformedExpressionReportsWhereTheSyntaxErrorIs(string text, string position)
        {
            // Each case expects the message to give the line:column of the error and a "^^"
            // marker.
            var error = Assert.ThrowsAny<Exception>(() => ExpressionFactory.Parse(text));

            Assert.Contains(position, error.Message);
            Assert.Contains("^^", error.Message);
        }
    }
}
