/*
 * Draws items of type T and their tooltips at a fixed item size; because T is contravariant, a
 * provider for a base type also serves derived types.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
    public interface IDetailProvider<in T>
    {
        Size GetItemSize();

        void DrawItem(T obj, DrawItemEventArgs e);

        void PrintTooltip(T obj, DrawToolTipEventArgs e);

        bool TryGetTooltipSize(T obj, out Size size);
    }
}
