/*
 * A setting is itself a setting container. It can be reset to its default value and set from a
 * string.
 */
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

    public interface IDravarixSetting<T> : IDravarixSetting
    {
        T Value { get; }
    }
}
