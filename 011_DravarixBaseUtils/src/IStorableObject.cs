namespace Dravarix.Base.Utils
{
    /// <summary>
    /// an object that a setting stores by its id
    /// </summary>
    public interface IStorableObject
    {
        string Id { get; }
    }
}
