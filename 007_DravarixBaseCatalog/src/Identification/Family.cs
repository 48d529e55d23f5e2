/*
 * Holds a family: an id, a caption, a picture source and a growing list of identifiers added
 * through Add. Equality and hashing use DravarixId only, so caption and members never affect
 * whether two families are equal.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Identification
{
    internal class Family : IFamily, IPictured
    {
        private readonly IList<IIdentifier> _identifiers = new List<IIdentifier>();

        public Family(string dravarixId, string caption, Func<System.Drawing.Bitmap> getPic)
        {
            DravarixId = dravarixId;
            Caption = caption;
            // Without a given picture source, one is generated from the id.
            GetPic = getPic ?? Picturing.GenerateGetPic(dravarixId);
        }

        public string DravarixId { get; }
        public string Caption { get; }
        public Func<System.Drawing.Bitmap> GetPic { get; }
        /// <summary>
        /// Returns the internal list itself as a sequence, so identifiers added later through Add
        /// show up through this property.
        /// </summary>
        public IEnumerable<IIdentifier> Identifiers => _identifiers;

        public void Add(IIdentifier identifier)
        {
            _identifiers.Add(identifier);
        }

        public override bool Equals(object obj)
        {
            return obj is Family o && DravarixId.Equals(o.DravarixId);
        }

        public bool Equals(Family obj)
        {
            return DravarixId.Equals(obj?.DravarixId);
        }

        public override int GetHashCode()
        {
            return DravarixId.GetHashCode();
        }

        public override string ToString()
        {
            return DravarixId;
        }
    }
}
