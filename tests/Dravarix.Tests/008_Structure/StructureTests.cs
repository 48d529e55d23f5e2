using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Catalog.Structure.Profiles;
using Dravarix.Base.Catalog.Structure.UserInterface;
using Dravarix.Base.Geometry.Geometry2D;
using Dravarix.Base.Tools.WindowsForms;
using Dravarix.Base.Utils.App;
using Xunit;

namespace Dravarix.Tests.Structure
{
    [CollectionDefinition("008 Structure", DisableParallelization = true)]
    public class StructureCollection
    {
    }

    [Collection("008 Structure")]
    public class StructureTests
    {
        public StructureTests()
        {
            // what the add-in's catalogue start (012 AvevaCatalog) sets before the norms are read
            CatalogConfiguration.GetStringIdentifier ??= id => "/LIS/CAT/" + id;
            CatalogConfiguration.GetBlueprint ??= id => new BaseBlueprint(CatalogConfiguration.GetStringIdentifier(id));
            // the norms may be read (001's collectors) before the option tree is built
            Startup.LoadStaticConstructors(typeof(NormData));
            _ = ProfileHierarchy.Root;
        }

        private static double DistanceToOutline(AbstractProfile profile, double x, double y)
        {
            var position = R2.CreatePosition(x, y);
            return profile.ProfileParts.Min(p => p.Distance(position, x, y));
        }

        [Theory]
        // outer corner, web centre (half the web thickness off), a point of the web-flange fillet at 45 degrees
        [InlineData("HEB200", -100, -100, 0)]
        [InlineData("HEB200", 0, 0, 4.5)]
        [InlineData("HEB200", -9.772, -79.728, 0)]
        // back of the web, flange tip, fillet of the upper flange
        [InlineData("UPN200", -37.5, 0, 0)]
        [InlineData("UPN200", 37.5, -100, 0)]
        [InlineData("UPN200", -25.632, -85.132, 0)]
        // corner of the legs and the end of the long leg
        [InlineData("60x40x5", -20, -30, 0)]
        [InlineData("60x40x5", 20, 30, 0)]
        // top of the flange, foot of the web
        [InlineData("1/2HEA200", 0, -47.5, 0)]
        [InlineData("1/2HEA200", 0, 47.5, 0)]
        // a point of the web-flange fillet at 45 degrees
        [InlineData("TR178x28.3", -7.971, -72.329, 0)]
        // outer and inner wall, rounded-off outer corner
        [InlineData("SHS100x100x5", 0, -50, 0)]
        [InlineData("SHS100x100x5", 0, -45, 0)]
        [InlineData("SHS100x100x5", -50, -50, 4.142)]
        public void ProfileFromItsNormIsDrawnAsItsOutline(string caption, double x, double y, double distance)
        {
            var profile = (AbstractProfile)NormData.GetProfile(caption);

            Assert.Equal(distance, DistanceToOutline(profile, x, y), 2);
        }

        [Fact]
        public void NormProfilesAreKnownByTheirBlueprint()
        {
            // the catalogue id the profile was made with: other tests set the catalogue configuration anew
            var catalogId = ((AbstractProfile)NormData.GetProfile("HEB200")).CatalogId;
            Assert.True(NormData.ContainsProfile(new BaseBlueprint(catalogId)));
            Assert.False(NormData.ContainsProfile(new BaseBlueprint(catalogId + "X")));
            Assert.False(NormData.ContainsProfile(null));
        }

        [Fact]
        public void ADisallowedRegionTakesItsProfilesOutOfTheAvailableOnes()
        {
            var region = Regions.GetOrNull("Ru");
            try
            {
                region.OptionNode.IsEnabled.Value = false;
                NormData.UpdateAvailableProfiles();
                Assert.DoesNotContain(region, NormData.AvailableRegions);
                Assert.DoesNotContain(NormData.AvailableProfiles, p => p.Norm.Region.Equals(region));
                Assert.Contains(NormData.AvailableProfiles, p => p.Caption == "HEB200");
            }
            finally
            {
                region.OptionNode.IsEnabled.Value = true;
                NormData.UpdateAvailableProfiles();
            }
        }

        [Fact]
        public void SettingsScreensShowTheProfileOptions()
        {
            var available = new AvailableProfilesControl();
            var norms = new NormProfileSettingsControl();
            using var form = new Form();
            form.Controls.Add(available);
            form.Controls.Add(norms);
            form.Show();

            available.InitializeProfiles(ProfileHierarchy.Root, new HashSet<NormProfileType> { NormProfileType.L });
            norms.InitNodes(ProfileHierarchy.Root);

            var shapes = available.Controls.Find("ShapeBox", false)[0].Controls.OfType<CheckBox>().ToList();
            Assert.False(shapes.Single(c => c.Name == "LShape").Enabled);
            Assert.All(shapes.Where(c => c.Name != "LShape"), c => Assert.True(c.Checked));
            var tree = (TreeHierarchyControl)available.Controls.Find("Profiles", false)[0];
            Assert.Equal(ProfileHierarchy.Root.Count, tree.Nodes.Count);
            Assert.Equal(ProfileHierarchy.Root.Count, norms.Nodes.Count);

            var region = Regions.GetOrNull("Jp");
            var treeNode = norms.OptionDict[region.OptionNode].First();
            try
            {
                treeNode.Checked = !treeNode.Checked;
                Assert.False(region.OptionNode.IsEnabled.Value);
            }
            finally
            {
                region.OptionNode.IsEnabled.Value = true;
            }
        }
    }
}
