using Dravarix.Base.Geometry;

namespace Dravarix.Base.Addin
{
    /// <summary>
    /// Main view interface that provides methods to refresh it and change the displayed rotation almost arbitrarily.
    /// </summary>
    public interface IMainView
    {
        void Refresh();

        void SetRotationThrough(IPosition position);
    }
}
