using System;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;

namespace Dravarix.Core.Filters;

/// <summary>
/// A filter of element types that checks the catalogues of the elements.
/// It checks the type of an element if the element has a CATREF, else not.
/// </summary>
internal class CatrefTypeFilter : BaseFilter
{
    public CatrefTypeFilter(DbElementType ownerType)
    {
        CatrefFilter = new TypeFilter(ownerType);
    }

    // Wir machen den Konstruktor unsichtbar, weil er nicht stimmt. Aveva macht ja jetzt eine Kopie,
    // so daß es eigentlich diesen Konstruktor hier gar nicht geben muß.
    private CatrefTypeFilter(TypeFilter filter)
    {
        CatrefFilter = filter;
    }

    public TypeFilter CatrefFilter { get; }

    public override object Clone() => new CatrefTypeFilter(new TypeFilter(CatrefFilter.types));

    public override bool Valid(DbElement ele)
    {
        if (!ele.IsAttributeValid(DbAttributeInstance.CATR)) return false;
        var catalogue = ele.GetElement(DbAttributeInstance.CATR);
        if (catalogue.IsNull) return false;
        return CatrefFilter.Valid(catalogue);
    }

    public override bool ScanBelow(DbElement element)
    {
        return true;
    }


    public override bool Equals(object o)
        => o is not null
        && o.GetType() == typeof(CatrefTypeFilter)
        && CatrefFilter.Equals(((CatrefTypeFilter)o).CatrefFilter);

    public override int GetHashCode() => CatrefFilter.GetHashCode();
}
