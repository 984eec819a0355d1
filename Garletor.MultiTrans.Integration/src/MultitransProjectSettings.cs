using Garletor.Core.Settings;

namespace Garletor.MultiTrans.Integration
{
    /// <summary>
    /// Settings group of a project made from a MultiTrans package; TaskId is the workflow task the
    /// return package belongs to.
    /// </summary>
    public class MultitransProjectSettings : SettingsGroup
    {
        public const string TaskIdId = "TaskId";

        public Setting<string> TaskId => GetSetting<string>(TaskIdId);
    }
}
