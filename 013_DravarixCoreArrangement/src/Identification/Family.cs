/*
 * Groups identifiers under one shortcut, description and optional picture factory; each Identifier
 * adds itself here through Add when it is constructed, so Identifiers lists them in creation
 * order. Equality, hashing and ToString use only Shortcut, so two families with the same shortcut
 * count as equal whatever their descriptions or members.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Dravarix.Core.Arrangement.Identification
{
    internal class Family : IFamily
    {
        public string Shortcut { get; }
        public string Description { get; }
        public System.Func<Image> GetPic { get; }

        private readonly IList<IIdentifier> _identifiers = new List<IIdentifier>();
        public IEnumerable<IIdentifier> Identifiers => _identifiers;

        public Family(string shortcut, string description, System.Func<Image> getPic)
        {
            Shortcut = shortcut;
            Description = description;
            GetPic = getPic;
        }

        public void Add(IIdentifier identifier)
        {
            _identifiers.Add(identifier);
        }

        #region IEquatable, <see cref="IIdentifier"> for explanations.

        public override bool Equals(object obj)
        {
            return obj is Family rowIdentifier ? Equals(rowIdentifier) : false;
        }

        /// <summary>
        /// A null argument gives false because obj?.Shortcut is null; Shortcut itself must be
        /// non-null, which AddFamily enforces.
        /// </summary>
        public bool Equals(Family obj) => Shortcut.Equals(obj?.Shortcut);

        public override int GetHashCode() => Shortcut.GetHashCode();

        public override string ToString() => Shortcut;

        #endregion
    }
}
