/*
 * Returns the counterpart of each of the four profile sides: Tos and Bos map to each other, and so
 * do Nar and Nal. Any other value throws ArgumentOutOfRangeException.
 */
using System;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public static class ProfileSideExtensions
    {
        public static ProfileSide Opposite(this ProfileSide side)
        {
            switch (side)
            {
                case ProfileSide.Tos: return ProfileSide.Bos;
                case ProfileSide.Bos: return ProfileSide.Tos;
                case ProfileSide.Nar: return ProfileSide.Nal;
                case ProfileSide.Nal: return ProfileSide.Nar;
                default: throw new ArgumentOutOfRangeException(nameof(side), side, null);
            }
        }
    }
}
