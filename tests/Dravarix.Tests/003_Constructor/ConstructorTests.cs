/*
 * Exercises the static Constructor: building construction groups from part lists, placing nuts on
 * rods, looking parts up by number, catalogue item or parameters, blacklisting types and parts,
 * and adding debug crosses. Messages are captured through the static LogEvent, which Logged
 * subscribes to only for the duration of one action. Blacklist changes stay on Constructor after
 * their test, since nothing in the class resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRALAVIK.Support.Interface;
using Dravarix.Dralavik.Catalog;
using Dravarix.Dralavik.Constructor;
using Dravarix.Habitus.Model.Catalogs;
using Xunit;

namespace Dravarix.Tests.Constructor003
{
    // One class, so that the tests of the static Constructor and its LogEvent never run side by side.
    public class ConstructorTests
    {
        /// <summary>
        /// The handler is removed in the finally block, so a throwing action does not leave it
        /// subscribed. Events are returned in the order they were raised.
        /// </summary>
        private static List<LogEventArgs> Logged(Action action)
        {
            var logged = new List<LogEventArgs>();
            EventHandler<LogEventArgs> handler = (sender, e) => logged.Add(e);
            Dralavik.Constructor.Constructor.LogEvent += handler;
            try { action(); }
            finally { Dralavik.Constructor.Constructor.LogEvent -= handler; }
            return logged;
        }

        /// <summary>
        /// Only the order number and the Z coordinate are set; X and Y keep their defaults.
        /// </summary>
        private static Part At(string orderNumber, double z) =>
            new Part { OrderPartNo = orderNumber, Position = new Point { Z = z } };

        /// <summary>
        ///     A rod hanger: beam bracket, nut, threaded rod of the given length from 900 down, nut, pipe clamp.
        /// </summary>
        private static Support RodHanger(double rodLength)
        {
            // Index 2 is the threaded rod, whose length is set below via E_Dim.
            var support = new Support
            {
                PartList =
                {
                    At("601200-12", -900), At("630000-12", -850), At("672300-12", -900),
                    At("630000-12", -40), At("621200-114", 0),
                },
            };
            ((Part)support.PartList[2]).E_Dim = rodLength;
            return support;
        }

        [Fact]
        public void SupportIsBuiltAndItsNutsAreMovedOntoTheRequestedPlacesOnTheRod()
        {
            ConstructionGroup group = null;

            // The cast to ConstructionGroup holds for a whole support.
            var logged = Logged(() => group = (ConstructionGroup)Dralavik.Constructor.Constructor.GetConstructionFor(RodHanger(900)));

            // A correct hanger logs only information.
            Assert.DoesNotContain(logged, e => e.Severity != Severity.Information);
            var parts = group.Members.Cast<ConstructionPart>().ToList();
            // The members keep the order of the part list.
            Assert.Equal(new[] { "601200-12", "630000-12", "672300-12", "630000-12", "621200-114" }, parts.Select(p => p.Name));
            // The bracket asks for a nut 15 below its top (840), the clamp for one 90 above its body
            // (-60); each nut takes the nearest request and sits half its height off it.
            Assert.Equal(new[] { 840.0, 820, 900, 35, -60 }, parts.Select(p => p.Position.Z));
            // The rod is the constructor's own tube, as long as the part says, its diameter the rod's.
            Assert.Equal(12, parts[2].DesignParameters[1]);
            // The spine's length equals the 900 given, to six decimal places.
            Assert.Equal(900, (parts[2].DesignSpine.End - parts[2].DesignSpine.Start).Length, 6);
        }

        [Fact]
        public void ANutBelowTheEndOfItsRodIsWarned()
        {
            // The rod runs from 900 down to 100; the lower nut sits at 35.
            var logged = Logged(() => Dralavik.Constructor.Constructor.GetConstructionFor(RodHanger(800)));

            // Exactly one warning, for the lower nut at 35.
            var warning = Assert.Single(logged, e => e.Severity == Severity.Warning);
            Assert.StartsWith("Warning: No rod available for nut /DRALAVIK3.0/630000-12 with size M12 at position 0,0,35", warning.Message);
        }

        [Fact]
        public void APartWithoutNumberOrWithASizelessGNumberIsLoggedAndTheSupportIsBuiltWithoutIt()
        {
            var support = RodHanger(900);
            support.PartList.Add(new Part { PartNo = null });
            support.PartList.Add(At("561200G2", 0));
            ConstructionGroup group = null;

            var logged = Logged(() => group = (ConstructionGroup)Dralavik.Constructor.Constructor.GetConstructionFor(support));

            // The two bad parts are left out, so the group keeps the hanger's five members.
            Assert.Equal(5, group.Members.Count());
            // One error is logged per bad part.
            Assert.Equal(2, logged.Count(e => e.Severity == Severity.Error));
        }

        [Fact]
        public void PartWithParametersTakesTheSmallestShapeThatFitsAndTheGivenWidth()
        {
            var shoe = Dralavik.Constructor.Constructor.AllTypes.Single(t => t.Caption == "Type 46").Parts.Single();
            var width = shoe.Parameters.Single();
            // The width parameter may range from 300 to 500.
            Assert.Equal((300, 500), (width.Min, width.Max));

            // A width of 400 gives the 461200-500 shape and is also stored as design parameter 3.
            var part = Dralavik.Constructor.Constructor.GetConstructionFor(shoe, new[] { width.CloneWith(400) });

            Assert.Equal("/DRALAVIK3.0/461200-500", part.Template.Name);
            Assert.Equal(400, part.DesignParameters[3]);
            // 600 is above the maximum, so no item fits and GetItemFor throws.
            Assert.Throws<InvalidOperationException>(() => shoe.GetItemFor(new[] { width.CloneWith(600) }));
        }

        [Theory]
        [InlineData("621200-114", "621200-114")]
        [InlineData("621200-140", "621200-168")]
        public void PartNumberIsLookedUpOrTakesTheNextLargerSize(string partNo, string expected)
        {
            // 621200-140 is not in the catalogue, so the next larger size, 621200-168, serves as
            // the template. The part keeps the requested number as its name.
            var part = Dralavik.Constructor.Constructor.GetConstructionFor(partNo);

            Assert.Equal("/DRALAVIK3.0/" + expected, part.Template.Name);
            Assert.Equal(partNo, part.Name);
        }

        [Fact]
        public void CatalogItemGetsItsDefaultDesignParameters()
        {
            var part = Dralavik.Constructor.Constructor.GetConstructionFor(DralavikCatalog.GetItem("461200-300"));

            // Without given parameters, the item's own size, 300, becomes design parameter 3.
            Assert.Equal(300, part.DesignParameters[3]);
        }

        [Fact]
        public void UnknownPartNumberIsLoggedAndGivesNothing()
        {
            ConstructionPart part = null;

            var logged = Logged(() => part = Dralavik.Constructor.Constructor.GetConstructionFor("999999-1"));

            // An unknown number gives null rather than an exception.
            Assert.Null(part);
            Assert.Contains(logged, e => e.Severity == Severity.Error && e.Message.Contains("999999-1"));
        }

        [Fact]
        public void BlacklistedTypeAndPartAreLeftOut()
        {
            var logged = Logged(() =>
            {
                Dralavik.Constructor.Constructor.SetTypeOnBlacklist("Type 62");
                Dralavik.Constructor.Constructor.SetTypeOnBlacklist("Type 999");
                // Type 999 does not exist and logs the error; logParts adds the information
                // message.
                Dralavik.Constructor.Constructor.SetPartOnBlacklist("^630000$", logParts: true);
            });

            // Types drops a blacklisted type while AllTypes still lists it.
            Assert.DoesNotContain(Dralavik.Constructor.Constructor.Types, t => t.Caption == "Type 62");
            Assert.Contains(Dralavik.Constructor.Constructor.AllTypes, t => t.Caption == "Type 62");
            Assert.Empty(Dralavik.Constructor.Constructor.AllTypes.Single(t => t.Caption == "Type 63").Parts);
            Assert.Equal(new[] { Severity.Error, Severity.Information }, logged.Select(e => e.Severity).ToArray());
        }

        [Fact]
        public void DebugCrossesAreAddedAtAPointAndAtThePointsOfEachPart()
        {
            var group = new ConstructionGroup();
            // Without the Z axis, only the x and y crosses are added at Z 1500.
            ConstructorDev.AddCrossAt(group, 1500, "top", withZAxis: false);
            Assert.Equal(new[] { "(debug) cross x at (0, 0, 1500) for top", "(debug) cross y at (0, 0, 1500) for top" }, group.Members.Select(m => m.Name));

            var nut = Dralavik.Constructor.Constructor.GetConstructionFor(DralavikCatalog.GetItem("630000-12"));
            nut.Position = new System.Windows.Media.Media3D.Point3D(0, 0, 850);
            group = new ConstructionGroup { nut };
            ConstructorDev.AddPPointCrosses(group);

            // Seven members are the nut plus six added crosses. Point 2 lies at 840, 10 below the
            // nut's 850.
            Assert.Equal(7, group.Count);
            Assert.Contains(group.Members, m => m.Name == "(debug) cross z at (0, 0, 840) for point 2 of /DRALAVIK3.0/630000-12");
        }
    }
}
