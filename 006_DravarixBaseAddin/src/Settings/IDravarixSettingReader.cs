/*
 * Reads settings and flexible containers, with separate steps before and after reading.
 */
namespace Dravarix.Base.Addin.Settings
{
    public interface IDravarixSettingReader
    {
        void PrepareReading();

        void Read(IDravarixSetting setting);

        void Read(IFlexibleDravarixSettingContainer container);

        void FinishReading();
    }
}
