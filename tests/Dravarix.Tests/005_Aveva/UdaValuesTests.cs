/*
 * Checks how support elements read their loads, movements and steel values from user-defined
 * attributes. Each test opens the zone folder "dravarix-uda-values", defines the attributes it
 * needs and creates elements that carry chosen values. The first test wraps an attachment under a
 * pipe branch and a restraint in the zone in UdaValues and compares every value read. The second
 * test reads the Udas accessors from one restraint with values set and one without, to show that
 * null and zero stay apart.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Dralavik.DravaBex.Infrastructure;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.DralavikAveva
{
    public class UdaValuesTests
    {
        /// <summary>
        ///     An attachment takes its static load from :USTSTATLOAD, a restraint from element 2 of :USTFORCES; both
        ///     read the dynamic loads and movements by index, an unset or short array reading as zero.
        /// </summary>
        [Fact]
        public void AttachmentAndRestraintReadTheirLoadsAndMovements()
        {
            var zone = CoreProject.OpenWithZone("dravarix-uda-values");
            var statLoad = HostProject.DefineAttribute(":USTSTATLOAD");
            var forces = HostProject.DefineAttribute(":USTFORCES");
            var testLoad = HostProject.DefineAttribute(":USTTESTLOAD");
            var dynLoads = HostProject.DefineAttribute(":USTDYNLOADS");
            var movement = HostProject.DefineAttribute(":USTMOVEMENT");
            HostProject.DefineAttribute(":USTSTEELELEV");
            HostProject.DefineAttribute(":USTDISTROD");
            var branch = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.PIPE, "/P1"), DbElementTypeInstance.BRANCH, "/P1/B1");
            // The dynamic loads hold only two entries, so a third index has nothing to read; the
            // movements hold five, one for each movement read.
            HostProject.Create(branch, DbElementTypeInstance.ATTACHMENT, "/A1",
                (statLoad, 12.5), (forces, new[] { 1.0, 2.0, 3.0 }), (testLoad, 20.0), (dynLoads, new[] { 4.0, 5.0 }), (movement, new[] { 6.0, 7.0, 8.0, 9.0, 10.0 }));
            // The restraint gets only the static load and the forces array, so everything else it
            // reads comes from unset attributes.
            HostProject.Create(zone, DbElementTypeInstance.RESTRAINT, "/R1",
                (statLoad, 12.5), (forces, new[] { 1.0, 2.0, 3.0 }));

            var atta = new UdaValues(Assert.IsAssignableFrom<IAttachmentPoint>(ElementFactory.GetOrNull("/A1")));
            var restraint = new UdaValues(Assert.IsAssignableFrom<IRestraint>(ElementFactory.GetOrNull("/R1")));

            // In this trace, 12.5 comes from :USTSTATLOAD and 20 from :USTTESTLOAD. The dynamic
            // loads give 4 and 5, and then 0 for the missing third entry. The movements give 6 to
            // 10 in order.
            Assert.Equal(new[] { 12.5, 20, 4, 5, 0, 6, 7, 8, 9, 10 }, new[] { atta.StaticLoad, atta.StaticLoadHydro, atta.DynamicLoadH,
                atta.DynamicLoadHZ, atta.DynamicLoadHS, atta.MovementLateral, atta.MovementHorizontal, atta.MovementVertical,
                atta.MovementPositive, atta.MovementNegative });
            // The restraint's static load is 3.0, which is element 2 (zero-based) of { 1, 2, 3 }
            // and not the 12.5 set on :USTSTATLOAD. Its unset hydro, dynamic and movement values
            // read 0.
            Assert.Equal(new[] { 3.0, 0, 0, 0 }, new[] { restraint.StaticLoad, restraint.StaticLoadHydro, restraint.DynamicLoadH, restraint.MovementNegative });
        }

        /// <summary>The steel elevations and the rod distance tell an unset value (null) from a zero.</summary>
        [Fact]
        public void SteelValuesTellUnsetFromZero()
        {
            var zone = CoreProject.OpenWithZone("dravarix-uda-values");
            var elevations = HostProject.DefineAttribute(":USTSTEELELEV");
            var distance = HostProject.DefineAttribute(":USTDISTROD");
            // /R1 gets an elevation array with a single 0 and a rod distance of 0; /R2 gets
            // neither.
            HostProject.Create(zone, DbElementTypeInstance.RESTRAINT, "/R1", (elevations, new[] { 0.0 }), (distance, 0.0));
            HostProject.Create(zone, DbElementTypeInstance.RESTRAINT, "/R2");
            var set = ElementFactory.GetOrNull("/R1");
            var unset = ElementFactory.GetOrNull("/R2");

            // The single-entry array gives a first elevation of 0 and no second one (null). The
            // distance set to 0 reads as 0, not null.
            Assert.Equal(new double?[] { 0, null, 0 }, new[] { Udas.FirstSteelElevation.GetFrom(set), Udas.SecondSteelElevation.GetFrom(set), Udas.SteelWidth.GetFrom(set) });
            Assert.Equal(new double?[] { null, null, null }, new[] { Udas.FirstSteelElevation.GetFrom(unset), Udas.SecondSteelElevation.GetFrom(unset), Udas.SteelWidth.GetFrom(unset) });
        }
    }
}
