using System;

namespace Dravarix.Base.Addin.Attributes
{
    /// <summary>
    ///     Assigns an element class to a category of the add-in, given by a category type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AddinCategoryAttribute : Attribute
    {
        public AddinCategoryAttribute(Type category)
        {
            Category = category;
        }

        public Type Category { get; }
    }

    /// <summary>
    ///     Category of elements that are defined by their geometry.
    /// </summary>
    public class GeometricalCategory
    {
    }
}
