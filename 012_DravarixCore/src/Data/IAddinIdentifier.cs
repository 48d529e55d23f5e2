/*
 * Extends IBlueprint with two read-only catalogue specification members. One is typed
 * ICachedCatSpec and the other ICatSpec, so callers can take whichever form they need.
 */
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog;
using Dravarix.Base.Utils;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Core.Caching;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements;
using System;

namespace Dravarix.Core.Data
{
    /// <summary>
    ///     The role of <see cref="AvevaDataIdentifier"/>, with the members it offers.
    /// </summary>
    public interface IAddinIdentifier : IBlueprint
    {
        ICachedCatSpec CachedCatSpec { get; }
        ICatSpec CatSpec { get; }
    }
}
