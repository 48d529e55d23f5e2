/*
 * Holds a property group's caption, set once at construction.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public class PropertyGroup : IPropertyGroup
    {
        public string Caption { get; }

        public PropertyGroup(string caption)
        {
            Caption = caption;
        }
    }
}
