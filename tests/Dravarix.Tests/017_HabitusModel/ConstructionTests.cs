/*
 * These tests check that construction parts and groups paint a catalog template through a
 * ConstPrimitivePainter, and that the painted fields come out as constants. A shared catalog holds
 * one "SHOE" template. Its dataset length, cylinder geometry and template parameter refer to
 * design parameters and template parameters through parsed expressions. Each test paints or builds
 * a context, then evaluates the results against an empty EvaluationContext. That only succeeds
 * once every reference to a parameter has been resolved.
 */
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions;
using Dravarix.Habitus.Model.Primitives;
using Dravarix.Habitus.Model.Util;
using Xunit;

namespace Dravarix.Tests.HabitusModel
{
    public class ConstructionTests
    {
        private static Catalog CatalogWithPipeShoe()
        {
            var item = new CatalogItem { Name = "SHOE", SurfaceMapName = "Dralavik" };
            // When design parameter 1 is absent, length falls back to 150. The design-data test
            // depends on this fallback.
            item.Dataset["length"] = new DataField<double>(ExpressionFactory.Parse("(get-or-fallback (get-desp-at 1) 150)"));
            // The cylinder's bottom Z reads template parameter 1 and its height reads the
            // dataset's length. Its diameter is twice design parameter 2.
            item.Geometry.Add(new Cylinder(
                new DataField<Point3D>(ExpressionFactory.Parse("(pos 0 0 (get-param-at 1))")),
                new DataField<Vector3D>(ExpressionFactory.Parse("(dir 0 0 1)")),
                new DataField<double>(ExpressionFactory.Parse("(get-rpro length)")),
                new DataField<double>(ExpressionFactory.Parse("(* 2 (get-desp-at 2))"))));
            // The array starts at index 1, so (get-param-at 1) reads 25.
            item.Parameters = new SparseArray<double>(1, new[] { 25.0 });
            var catalog = new Catalog();
            catalog.Templates[item.Name] = item;
            return catalog;
        }

        [Fact]
        public void ConstructionPartPaintsItsTemplateWithItsDesignParametersThroughASubPainter()
        {
            // The design parameters start at index 1, giving parameter 1 = 300 and parameter 2 =
            // 40.
            var part = new ConstructionPart
            {
                Name = "shoe 1",
                Template = CatalogWithPipeShoe().Templates["SHOE"],
                Position = new Point3D(1000, 0, 0),
                DesignParameters = new SparseArray<double>(1, new[] { 300.0, 40.0 }),
            };
            var painter = new ConstPrimitivePainter { SurfaceMapName = "outer" };

            part.Paint(painter);

            // The part paints as exactly one PrimitiveGroup placed at the part's Position, and the
            // template's cylinder is inside it.
            var group = Assert.IsType<PrimitiveGroup>(Assert.Single(painter.Primitives));
            Assert.True(group.Position.Evaluate(new EvaluationContext(), out var origin));
            Assert.Equal(1000.0, origin.X);
            var cylinder = Assert.IsType<Cylinder>(Assert.Single(group.Items));
            // The context is empty, so evaluation only succeeds if painting replaced every
            // parameter reference with a constant.
            var constants = new EvaluationContext();
            Assert.True(cylinder.Height.Evaluate(constants, out var height));
            Assert.True(cylinder.Diameter.Evaluate(constants, out var diameter));
            Assert.True(cylinder.BottomCenter.Evaluate(constants, out var bottom));
            // Traced: height = length = design parameter 1 = 300, diameter = 2 × 40 = 80, and
            // bottom Z = template parameter 1 = 25.
            Assert.Equal(new[] { 300.0, 80.0, 25.0 }, new[] { height, diameter, bottom.Z });
            // After painting, the outer painter still has its own surface map name, not the
            // template's "Dralavik".
            Assert.Equal("outer", painter.SurfaceMapName);
        }

        [Fact]
        public void GroupOfConstructionsNestsEachMemberInItsOwnSubPainter()
        {
            var template = CatalogWithPipeShoe().Templates["SHOE"];
            var group = new ConstructionGroup { Name = "support" };
            group.Add(new ConstructionPart { Template = template, DesignParameters = new SparseArray<double>(1, new[] { 100.0, 10.0 }) });
            // This member has design parameter 1 = 0, so its cylinder has zero height. It is still
            // expected to paint a cylinder.
            group.Add(new ConstructionPart { Template = template, DesignParameters = new SparseArray<double>(1, new[] { 0.0, 10.0 }) });
            var painter = new ConstPrimitivePainter();

            group.Paint(painter);

            // The group paints one outer PrimitiveGroup, and each member is nested in its own
            // PrimitiveGroup inside it.
            var outer = Assert.IsType<PrimitiveGroup>(Assert.Single(painter.Primitives));
            Assert.Equal(2, outer.Items.Count);
            Assert.All(outer.Items, member => Assert.IsType<Cylinder>(Assert.Single(((PrimitiveGroup)member).Items)));
        }

        [Fact]
        public void DesignDataFallsBackWhenTheDesignParameterIsMissing()
        {
            var part = new ConstructionPart { Template = CatalogWithPipeShoe().Templates["SHOE"] };
            // Only design parameter 2 is set, so parameter 1 stays missing.
            part.DesignParameters.Add(2, 5.0);
            var context = part.CreateContext();

            // Because design parameter 1 is missing, the dataset's length takes its fallback of
            // 150.
            Assert.True(new DataField<double>(ExpressionFactory.GetReal("length")).Evaluate(context, out var length));
            Assert.Equal(150.0, length);
            Assert.True(new DataField<double>(ExpressionFactory.GetDesignHeight()).Evaluate(context, out var height));
            Assert.Equal(part.DesignHeight, height);
            // The defaulted design parameter 1 comes out as 150, the same value as the fallback in
            // the template's length expression.
            Assert.Equal(150.0, context.EvaluateDefaultDesignParameters()[1]);
        }

        [Fact]
        public void ExtrusionWithANegativeHeightIsPaintedBelowItsOrigin()
        {
            // These local helpers parse text into typed fields to keep the extrusion set-up short.
            DataField<T> Field<T>(string text) => new DataField<T>(ExpressionFactory.Parse(text));
            LoopVertex Corner(string x, string y) => new LoopVertex(Field<double>(x), Field<double>(y), Field<double>("0"));
            // The corners give a right triangle. The Z argument is 5 and the height is -3.
            var extrusion = new Extrusion(Field<Point3D>("(pos 0 0 0)"), Field<Vector3D>("(dir 1 0 0)"), Field<Vector3D>("(dir 0 1 0)"),
                Field<double>("0"), Field<double>("0"), Field<double>("5"), Field<double>("-3"), new[] { Corner("0", "0"), Corner("2", "0"), Corner("2", "1") });
            var painter = new ConstPrimitivePainter();

            extrusion.Paint(new EvaluationContext(), painter);

            var painted = Assert.IsType<Extrusion>(Assert.Single(painter.Primitives));
            var constants = new EvaluationContext();
            Assert.True(painted.Z.Evaluate(constants, out var z));
            Assert.True(painted.Height.Evaluate(constants, out var height));
            // A height of -3 from Z = 5 becomes Z = 5 + (-3) = 2 with height 3, so the solid sits
            // below its origin.
            Assert.Equal(new[] { 2.0, 3.0 }, new[] { z, height });
        }
    }
}
