// Stand-in for WPF's System.Windows.Media.Media3D.Vector3DCollection (PresentationCore, which Mono lacks):
// a plain list of vectors (Add, Count, indexer are what this program calls).
using System.Collections.ObjectModel;

namespace System.Windows.Media.Media3D
{
    public sealed class Vector3DCollection : Collection<Vector3D>
    {
    }
}
