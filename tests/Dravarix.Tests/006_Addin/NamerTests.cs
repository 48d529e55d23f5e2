/*
 * Tests Namer.TryName with a stub element whose Name setter keeps a shared name set in step, so
 * any name it assigns counts as taken. AddinConfiguration.ElementNameExists is pointed at that
 * set, which lets the namer's free-name search see the two existing names and every name assigned
 * since. SupportNamer serves as both namers given to Namer.InitNaming. It proposes the first free
 * prefixed number and accepts only names that start with "SUPP-".
 */
using System.Collections.Generic;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Xunit;

namespace Dravarix.Tests.Addin
{
    [Collection("006 Addin")]
    public class NamerTests
    {
        /// <summary>
        ///     The element names of the model.
        /// </summary>
        private readonly HashSet<string> _names = new HashSet<string> { "SUPP-001", "SUPP-002" };

        private class Element : IAddinElement
        {
            private readonly HashSet<string> _names;
            private string _name;

            public Element(HashSet<string> names, string name = null)
            {
                _names = names;
                Name = name;
            }

            public IElementIdentifier ElementIdentifier => null;

            public string Name
            {
                get => _name;
                set
                {
                    // The old name is removed from the set, with null mapped to "", and the new
                    // one added, so a rename frees the old name and Delete frees it entirely.
                    _names.Remove(_name ?? "");
                    _name = value;
                    if (value != null)
                    {
                        _names.Add(value);
                    }
                }
            }

            public bool IsNamed => Name != null;
            public bool IsValid => true;
            public bool IsWritable => true;
            public void Delete() => Name = null;
            public bool Equals(IAddinElement other) => ReferenceEquals(this, other);
        }

        /// <summary>
        ///     Names supports with the numbering scheme of the product.
        /// </summary>
        private class SupportNamer : IAutoNamer, IGeneralNamer
        {
            public string Prefix { get; set; } = "SUPP-";

            public bool NeedsRenaming(IAddinElement element) => !element.IsNamed;

            public string GetNameOrNull(IAddinElement element, out string error)
            {
                error = null;
                // With SUPP-001 and SUPP-002 taken, the first call yields SUPP-003. Because the
                // setter then adds that name to the set, the next call yields SUPP-004.
                return Namer.GetFirstFreeName(Prefix + Namer.NumberPlaceholder, 3);
            }

            public bool IsValidFullName(string name, out string error)
            {
                error = name.StartsWith("SUPP-") ? null : "Not a support name";
                return error == null;
            }

            /// <summary>
            /// A name is usable only if it passes the prefix check and no element with that name
            /// exists.
            /// </summary>
            public bool IsValidUnusedName(string name, out string error) => IsValidFullName(name, out error) && !ElementProvider.Exists(name);
        }

        [Fact]
        public void TryNameNamesUnnamedElementsWithTheFreeNamesOfTheNamerThatIsSet()
        {
            AddinConfiguration.ElementNameExists = _names.Contains;
            var namer = new SupportNamer();
            Namer.InitNaming(namer, namer);
            var first = new Element(_names);
            var second = new Element(_names);
            var named = new Element(_names, "SUPP-007");

            Assert.True(Namer.TryName(first));
            Assert.True(Namer.TryName(second));
            // With the default options an already named element is left alone, so TryName returns
            // false and SUPP-007 stays.
            Assert.False(Namer.TryName(named));

            Assert.Equal("SUPP-003", first.Name);
            Assert.Equal("SUPP-004", second.Name);
            Assert.Equal("SUPP-007", named.Name);
        }

        [Fact]
        public void TryNameKeepsTheOldNameWhenTheNamerProposesAnInvalidName()
        {
            AddinConfiguration.ElementNameExists = _names.Contains;
            // With the prefix "PIPE-", every proposal fails IsValidFullName, which requires
            // "SUPP-".
            var namer = new SupportNamer { Prefix = "PIPE-" };
            Namer.InitNaming(namer, namer);
            var named = new Element(_names, "SUPP-007");

            // onlyIfUnnamed: false forces a naming attempt even though the element is named. The
            // invalid proposal is refused, TryName returns false and the old name stays.
            Assert.False(Namer.TryName(named, onlyIfUnnamed: false));
            Assert.Equal("SUPP-007", named.Name);
        }
    }
}
