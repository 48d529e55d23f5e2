/*
 * Holds one keyed identifier of a family, and constructing it appends it to that family's
 * identifier list.
 */
using System;
using System.Drawing;

namespace Dravarix.Core.Arrangement.Identification
{
    internal class Identifier : IIdentifier
    {
        public string Key { get; }
        public string Description { get; }
        public Func<Image> GetPic { get; }
        public IFamily Family { get; }

        public Identifier(string key, string description, IFamily family, Func<Image> getPic)
        {
            Key = key;
            Description = description;
            // Without its own picture factory the family's is used, which may itself be null.
            GetPic = getPic ?? family.GetPic;
            Family = family;
            family.Add(this);
        }
    }
}
