/*
 * Tells empty ownings apart by their None owning type.
 */
namespace Dravarix.Base.Catalog.Owning
{
  public static class OwningExtensions
  {
    public static bool IsEmptyOwning(this IOwning owning)
    {
      return owning.Type == OwningType.None;
    }
  }
}
