/*
 * A container that creates or returns child containers keyed by an enumerator string.
 */
namespace Dravarix.Base.Addin.Settings
{
    public interface IFlexibleDravarixSettingContainer : IDravarixSettingContainer
    {
        string GetId(string enumerator = "");
        IDravarixSettingContainer CreateOrGetChild(string enumerator);
    }
}
