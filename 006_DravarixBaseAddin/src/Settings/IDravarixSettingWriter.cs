/*
 * A writer of settings, with calls to prepare, write one setting, and finish.
 */
namespace Dravarix.Base.Addin.Settings
{
    public interface IDravarixSettingWriter
    {
        void PrepareWriting();

        void Write(IDravarixSetting setting);

        void FinishWriting();
    }
}
