/*
 * Holds one StateSet shared by the StateStorage objects that subclasses register, and resets or
 * updates all of them together; collectors linked by FilterStateManager are kept in
 * ConnectedCollectors.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;


namespace Dravarix.Base.Catalog.Configuration
{
    public class GuiStatesProvider : IGuiStatesProvider
    {
        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        public GuiStatesProvider()
        {
            // The cast picks the IEnumerable<IState> constructor overload for the null argument.
            States = new StateSet((IEnumerable<IState>)null);
            StateStorages = new List<StateStorage>();
        }

        public StateSet States { get; }
        private ICollection<StateStorage> StateStorages { get; }

        protected StateStorage RegisterAndGet(IPropertyGroup group, IPresentState defaultState = null)
        {
            // Every storage writes into the same States instance, each covering one group.
            var storage = new StateStorage(States, group, defaultState);
            StateStorages.Add(storage);
            return storage;
        }

        public virtual void Reset()
        {
            foreach (var s in StateStorages)
            {
                s.Reset();
            }
        }

        /// <summary>
        /// A null package changes nothing; otherwise each storage adopts the package's states for
        /// its group, or keeps its own when the package has none.
        /// </summary>
        public virtual void UpdateWith(IAddinAttaElement element, IPackage package)
        {
            if (package == null)
            {
                return;
            }

            foreach (var storage in StateStorages)
            {
                storage.SetOrLeave(package);
            }
        }
    }
}
