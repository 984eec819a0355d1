/*
 * Declares the provider's settings: a settings group that exposes the text base and team server id
 * lists by key, and a plain state object that carries the same kinds of ids as arrays.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.MultiTrans.TranslationProvider.Model
{
    public class MultiTransTranslationProviderSettings : SettingsGroup
    {
        /// <summary>
        /// These constants are passed to GetSetting, so the two properties read distinct settings
        /// only while the keys differ.
        /// </summary>
        public const string TextBasesId = "TextBases";
        public const string TeamServersId = "TeamServers";

        public Setting<List<int>> TextBases
        {
            get { return GetSetting<List<int>>(TextBasesId); }
        }

        public Setting<List<int>> TeamServers
        {
            get { return GetSetting<List<int>>(TeamServersId); }
        }
    }

    public class TranslationProviderState
    {
        /// <summary>
        /// Both arrays stay null until assigned.
        /// </summary>
        private int[] _textBaseIds;
        private int[] _teamServerIds;

        public int[] TextBaseIds
        {
            get { return _textBaseIds; }
            set { _textBaseIds = value; }
        }

        public int[] TeamServerIds
        {
            get { return _teamServerIds; }
            set { _teamServerIds = value; }
        }
    }
}
