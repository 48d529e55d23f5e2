namespace Dravarix.Base.Utils
{
    /// <summary>
    /// generic class to store elements and look them up by an key
    /// 
    /// for example:
    /// ICollectionRegistry<string, FileInfo>
    /// =>
    /// id-registry: <string, FileInfo> - e.g. "*.cs" -> CSharpFile
    /// </summary>
    public interface ICollectionRegistry <TU, T> : IReadonlyCollectionRegistry <TU, T>  where TU : class where T: class
    {
        void Register(T item);
        void RegisterByIndex(TU index, T item);
    }
}
