using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Catalog;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.DataContext
{
    /// <summary>
    /// The catalogue data of the current project: its material table holds the material texts named
    /// /&lt;SHORTCUT&gt;/MAT/&lt;material number&gt;.
    /// </summary>
    public class DataContextDataSource
    {
        public static DataContextDataSource Current { get; } = new DataContextDataSource();

        public IMaterialTable MaterialTable { get; } = new NamedMaterialTable();

        private class NamedMaterialTable : IMaterialTable
        {
            public IMaterialText GetMaterial(int number) =>
                ElementProvider.GetOrNullWithWarning<IMaterialText>("/" + DravarixAddin.Shortcut.ToUpperInvariant() + "/MAT/" + number);
        }
    }
}
