/*
 * Writes one setting or deletes a container straight away.
 */
namespace Dravarix.Base.Addin.Settings
{
    public interface IDravarixSettingInstantWriter
    {
        void WriteNow(IDravarixSetting setting);

        void DeleteNow(IDravarixSettingContainer container);
    }
}
