using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.Passing;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    /// <summary>
    /// Factory for the base types of brick declarations.
    /// </summary>
    public class ReconstructorFactoryRegistry
    {
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static ReconstructorFactoryRegistry Instance { get; } = new ReconstructorFactoryRegistry();

        private readonly List<IReconstructorFactory> _reconstructorFactories = new List<IReconstructorFactory>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ReconstructorFactoryRegistry"/> class.
        /// </summary>
        public ReconstructorFactoryRegistry()
        {
            AddFactory<IBuildablePipeBrick>(SimpleReconstructor.ForPipework);
            AddFactory<IBuildableSteelBrick>(SimpleReconstructor.ForSteelwork);

            AddFactory<IPositionedPipeworkBrick>(AttaReconstructor.Create);
            AddFactory<IBuildableSteelBrick>(FittingReconstructor.Create);
            AddFactory<IOrientablePassingSteelBrick>(OrientablePassingReconstructor.ForOrientable);
        }

        private void AddFactory<TBrick>(Func<IBlueprint, IReconstructionRegistry<TBrick>> factory)
            where TBrick : IDataBrick
        {
            var newRegistry = new ReconstructorFactory<TBrick>(factory);

            _reconstructorFactories.Insert(0, newRegistry);
        }

        /// <summary>
        /// Tries the create a reconstructor factory for the specified type.
        /// </summary>
        /// <typeparam name="TBrick">The type of the brick.</typeparam>
        /// <param name="blueprint">The blueprint of the element maybe linked with.</param>
        /// <param name="reconstructor">The reconstructor.</param>
        /// <returns><c>true</c> if a relating factory is registered, otherwise <c>false</c></returns>
        public bool TryCreateReconstructor<TBrick>(IBlueprint blueprint, out IReconstructionRegistry<TBrick> reconstructor)
            where TBrick : IDataBrick
        {
            var factory = _reconstructorFactories.FirstOrDefault(f => f.Matches(typeof(TBrick)));
            if (factory != null)
            {
                reconstructor = (IReconstructionRegistry<TBrick>)factory.CreateReconstructor(blueprint);
                return true;
            }

            reconstructor = null;
            return false;
        }

        private interface IReconstructorFactory
        {
            bool Matches(Type brickType);

            IReconstructor CreateReconstructor(IBlueprint blueprint);
        }

        private class ReconstructorFactory<TBrick> : IReconstructorFactory
            where TBrick : IDataBrick
        {
            private readonly Type _brickBaseType;
            private readonly Func<IBlueprint, IReconstructionRegistry<TBrick>> _factory;

            public ReconstructorFactory(Func<IBlueprint, IReconstructionRegistry<TBrick>> factory)
            {
                _brickBaseType = typeof(TBrick);
                _factory = factory;
            }

            public bool Matches(Type brickType)
            {
                return _brickBaseType.IsAssignableFrom(brickType);
            }

            public IReconstructor CreateReconstructor(IBlueprint blueprint)
            {
                return _factory(blueprint);
            }
        }

    }
}
