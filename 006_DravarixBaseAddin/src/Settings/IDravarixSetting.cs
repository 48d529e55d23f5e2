using System.Runtime.CompilerServices;

namespace Dravarix.Base.Addin.Settings
{
    public interface IDravarixSetting : IDravarixSettingContainer
    {
        bool IsDefault();
        void ResetToDefault();

        bool TryGetNonDefaultValueString(out string valueString);

        bool TrySetValue(string valueString);
    }
}
