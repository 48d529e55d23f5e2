using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Core.Elements;
using Dravarix.Dralavik.Aveva;
using Dravarix.Tests.Addin;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.DralavikAveva
{
    /// <summary>The material management's pseudo-attributes and the catalogue code (DralavikMaterial's state is static: one project).</summary>
    public class DralavikMaterialTests
    {
        /// <summary>
        ///     A catalogue project: material texts /LIS/MAT/C (the component's MATX), E and U (its EUR and UNC texts), the
        ///     components' weights; a section in the zone, and three restraints (function UNC, none, GUIDE) each with a hanger
        ///     holding a pipe clamp and a 500 mm rod. The pseudo-attributes are registered as the start does behind the check.
        /// </summary>
        private static readonly System.Lazy<Dictionary<string, DbElement>> Project = new System.Lazy<Dictionary<string, DbElement>>(() =>
        {
            var zone = CoreProject.OpenWithZone("dravarix-lis-material");
            AddinConfiguration.GetElementOrNull = ElementFactory.GetOrNull;
            foreach (var name in new[] { ":lisXText", ":lisYText", ":lisZText", ":lisWeight", ":lisMeterWeight", ":lisCalcWeight" })
                HostProject.DefineAttribute(name, pseudo: true);
            var eur = HostProject.DefineAttribute(":lisEurMaterial");
            var unc = HostProject.DefineAttribute(":lisUncMaterial");
            var weights = HostProject.DefineAttribute(":lisWeights");
            var lexicon = HostProject.AddDatabase(7002, DbType.LEXI, "LIS/LEX");
            HostProject.Create(lexicon, DbElementTypeInstance.UDA, "/LIS/LEX/XText");
            HostProject.Create(lexicon, DbElementTypeInstance.UDA, "/LIS/LEX/CalcWeight");
            var catalogue = HostProject.AddDatabase(7001, DbType.CATA, "LIS/CATA");
            DbElement Text(string name) => HostProject.Create(catalogue, DbElementTypeInstance.SMTEXT, "/LIS/MAT/" + name,
                (DbAttributeInstance.XTEX, name + " x"), (DbAttributeInstance.YTEX, name + " y"), (DbAttributeInstance.ZTEX, name + " z"));
            var (c, e, u) = (Text("C"), Text("E"), Text("U"));
            var spec = HostProject.Create(HostProject.Create(catalogue, DbElementTypeInstance.SPWLD), DbElementTypeInstance.SPECIFICATION, "/SPEC");
            DbElement Component(string name, double weight) => HostProject.Create(spec, DbElementTypeInstance.SPCOMPONENT, name,
                (DbAttributeInstance.MATX, c), (eur, e), (unc, u), (weights, new[] { weight }));
            var (sectionSpco, clampSpco, rodSpco) = (Component("/SPEC/SCTN", 12.5), Component("/SPEC/CLAMP", 3.5), Component("/SPEC/ROD", 2.0));

            var elements = new Dictionary<string, DbElement> { ["SPCO"] = sectionSpco };
            elements["SCTN"] = HostProject.Create(zone, DbElementTypeInstance.SCTN, "/S", (DbAttributeInstance.SPRE, sectionSpco));
            foreach (var function in new[] { "UNC", "", "GUIDE" })
            {
                var restraint = HostProject.Create(zone, DbElementTypeInstance.RESTRAINT, "/R" + function, (DbAttributeInstance.FUNC, function));
                var hanger = HostProject.Create(restraint, DbElementTypeInstance.HANGER);
                elements["REST" + function] = restraint;
                elements["CLAMP" + function] = HostProject.Create(hanger, DbElementTypeInstance.PCLAMP, null, (DbAttributeInstance.SPRE, clampSpco));
                elements["ROD" + function] = HostProject.Create(hanger, DbElementTypeInstance.TUBING, null, (DbAttributeInstance.SPRE, rodSpco), (DbAttributeInstance.ITLE, 500.0));
            }

            DralavikMaterial.LoadMaterialManagement();
            return elements;
        });

        private static string Text(string element, string attribute) => Project.Value[element].GetString(DbAttribute.GetDbAttribute(attribute));

        private static double Number(string element, string attribute) => Project.Value[element].GetDouble(DbAttribute.GetDbAttribute(attribute));

        /// <summary>
        ///     The material texts: a component's and a design element's outside a restraint are its MATX text; inside a
        ///     restraint the restraint's function (UNC) chooses the component's UNC text. The weights: a design element's
        ///     is its component's, a rod's per metre a thousandth of it, a restraint's the sum of its parts, a rod's by its length.
        /// </summary>
        [Fact]
        public void PseudoAttributesAnswerMaterialTextsAndWeights()
        {
            Assert.Equal(new[] { "C x", "C x", "U x", "U y", "U z" }, new[] { Text("SPCO", ":lisXText"), Text("SCTN", ":lisXText"),
                Text("CLAMPUNC", ":lisXText"), Text("CLAMPUNC", ":lisYText"), Text("RODUNC", ":lisZText") });
            Assert.Equal(new[] { 12.5, 0.002, 3.5 + 2.0 / 1e3 * 500 }, new[] { Number("SCTN", ":lisWeight"), Number("RODUNC", ":lisMeterWeight"),
                Number("RESTUNC", ":lisCalcWeight") });
        }

        /// <summary>
        ///     A restraint whose function is no catalogue code takes the text of the catalogue code set, with no message.
        /// </summary>
        [Fact]
        public void ARestraintWhoseFunctionIsNoCatalogCodeTakesTheTextOfTheCatalogCode()
        {
            new LisAddin().SetCatalogCode("UNC");
            var captions = new List<string>();
            string text;
            using (var closer = new Timer { Interval = 50 })
            {
                closer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(box =>
                {
                    captions.Add(box.Text);
                    box.Close();
                });
                closer.Start();
                text = Text("CLAMPGUIDE", ":lisXText");
            }

            Assert.Equal(("U x", 0), (text, captions.Count));
        }

        /// <summary>
        ///     The catalogue code (trimmed, upper-cased) chooses the material text inside a restraint without function; an
        ///     unknown code is refused with its message, and the next text asked for tells the user EUR is taken.
        /// </summary>
        [Fact]
        public void TheCatalogCodeChoosesTheTextOfARestraintWithoutFunction()
        {
            var addin = new LisAddin();
            var captions = new List<string>();
            void CloseNextBox() => WinForms.WhenShown(box =>
            {
                captions.Add(box.Text);
                box.Close();
            });

            addin.SetCatalogCode(" unc ");
            var unc = Text("CLAMP", ":lisXText");
            addin.SetCatalogCode("eur");
            var eur = Text("CLAMP", ":lisXText");
            CloseNextBox();
            addin.SetCatalogCode("XYZ");
            CloseNextBox();
            var unset = Text("CLAMP", ":lisXText");

            Assert.Equal(new[] { "U x", "E x", "E x" }, new[] { unc, eur, unset });
            Assert.Equal(new[] { "Invalid Catalog Code", "Unset Catalog Code" }, captions);
        }
    }
}
