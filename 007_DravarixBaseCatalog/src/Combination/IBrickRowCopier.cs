/*
 * Supplies the copy operation as a delegate that maps one package to another.
 */
using System;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IBrickRowCopier
    {
        Func<IPackage, IPackage> Copy { get; }
    }
}
