/*
 * Builds packages from a delegate and calls Finish on each one before returning it. Callers
 * therefore always receive packages whose identifier, requirements and validity are already
 * computed. One factory takes a typed brick row; the other takes a plain brick sequence.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Combination
{
    public class PackageFactory<TBrickRow> : IPackageFactory<TBrickRow> where TBrickRow : IBrickRow
    {
        private readonly Func<TBrickRow, IPackage> _packageFactoryFunc;
        
        public PackageFactory(Func<TBrickRow, IPackage> packageFactoryFunc)
        {
            _packageFactoryFunc = packageFactoryFunc;
        }

        public IPackage CreatePackage(TBrickRow row)
        {
            // The delegate must return a package that is not null; Finish is called on its result
            // straight away.
            var package = _packageFactoryFunc.Invoke(row);
            package.Finish();
            return package;
        }
    }

    public class SimplePackageFactory
    {
        private readonly Func<IEnumerable<IBrick>, IPackage> _packageFactoryFunc;

        public SimplePackageFactory(Func<IEnumerable<IBrick>, IPackage> packageFactoryFunc)
        {
            _packageFactoryFunc = packageFactoryFunc;
        }

        public IPackage CreatePackage(IEnumerable<IBrick> bricks)
        {
            var package = _packageFactoryFunc.Invoke(bricks);
            package.Finish();
            return package;
        }
    }
}
