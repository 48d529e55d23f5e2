namespace Dravarix.Base.Utils.Registration.Api
{
    /// <summary>
    /// a registry that items are added to, each under the key the registry takes from it
    /// </summary>
    public interface IRegistry<TIndex, TItem> : IReadonlyRegistry<TIndex, TItem>
    {
        void Register(TItem item);

        void RegisterByIndex(TIndex index, TItem item);
    }
}
