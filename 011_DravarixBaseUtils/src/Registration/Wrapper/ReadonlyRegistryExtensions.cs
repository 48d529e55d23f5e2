/*
 * Provides two AsReadonly overloads: a single-item registry gets a ReadonlyRegistryWrapper, and a
 * list-valued one gets a ReadonlyGathererWrapper. TOutput appears only in the return type, so
 * callers must name all three type arguments.
 */
namespace Dravarix.Base.Utils.Registration.Wrapper
{
    public static class ReadonlyRegistryExtensions
    {
        public static Api.IReadonlyRegistry<TIndex, TOutput> AsReadonly<TIndex, TItem, TOutput>(this Api.IReadonlyRegistry<TIndex, TItem> registry) where TItem: class, TOutput where TIndex: class where TOutput: class
        {
            return new ReadonlyRegistryWrapper<TIndex, TItem, TOutput>(registry);
        }

        public static Api.IReadonlyRegistry<TIndex, IDravarixReadOnlyList<TOutput>> AsReadonly<TIndex, TItem, TOutput>(this Api.IReadonlyRegistry<TIndex, IDravarixReadOnlyList<TItem>> registry)
            where TItem : class, TOutput where TIndex : class where TOutput : class
        {
            return new ReadonlyGathererWrapper<TIndex, TItem, TOutput>(registry);
        }
    }
}
