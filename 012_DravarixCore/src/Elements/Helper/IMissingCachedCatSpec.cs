using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog;
using Dravarix.Base.Utils;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Core.Caching;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="MissingCachedCatSpec"/>, with the members it offers.
    /// </summary>
    public interface IMissingCachedCatSpec
    {
        string CatSpecName { get; }
        ICatSpec CatSpec { get; }
        IReferenceProperties ReferenceProperties { get; set; }
    }
}
