// Stand-in for the Garletor Studio host API (the host is absent): settings bundles made of groups
// keyed by their type name, each holding named settings with defaults.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace Garletor.Core.Settings
{
    public interface ISettingsBundle
    {
        bool ContainsSettingsGroup(string groupId);
        T GetSettingsGroup<T>() where T : SettingsGroup, new();
        SettingsGroup GetSettingsGroup(string groupId);
    }

    /// <summary>
    /// Groups by id; a group asked for and not there is created with its defaults. Values read
    /// back from a saved project arrive as JSON and are converted when first read.
    /// </summary>
    public class SettingsBundle : ISettingsBundle
    {
        [JsonProperty]
        private readonly Dictionary<string, Dictionary<string, JToken>> _saved =
            new Dictionary<string, Dictionary<string, JToken>>();

        private readonly Dictionary<string, SettingsGroup> _groups = new Dictionary<string, SettingsGroup>();

        public bool ContainsSettingsGroup(string groupId)
        {
            return _groups.ContainsKey(groupId) || _saved.ContainsKey(groupId);
        }

        public T GetSettingsGroup<T>() where T : SettingsGroup, new()
        {
            return (T)GetGroup(typeof(T).Name, () => new T());
        }

        public SettingsGroup GetSettingsGroup(string groupId)
        {
            return GetGroup(groupId, () => new SettingsGroup());
        }

        private SettingsGroup GetGroup(string groupId, Func<SettingsGroup> create)
        {
            if (!_groups.TryGetValue(groupId, out var group))
            {
                group = create();
                group.Attach(this, _saved.TryGetValue(groupId, out var saved) ? saved : null);
                _groups[groupId] = group;
            }
            return group;
        }

        [OnSerializing]
        internal void OnSerializing(StreamingContext context)
        {
            foreach (var group in _groups)
            {
                _saved[group.Key] = group.Value.ToJson();
            }
        }
    }

    public class SettingsGroup
    {
        private Dictionary<string, object> _values = new Dictionary<string, object>();
        private Dictionary<string, object> _editCopy;

        [JsonIgnore]
        public ISettingsBundle SettingsBundle { get; private set; }

        internal void Attach(ISettingsBundle bundle, Dictionary<string, JToken> saved)
        {
            SettingsBundle = bundle;
            if (saved != null)
            {
                foreach (var value in saved)
                {
                    _values[value.Key] = value.Value;
                }
            }
        }

        internal Dictionary<string, JToken> ToJson()
        {
            var json = new Dictionary<string, JToken>();
            foreach (var value in _values)
            {
                json[value.Key] = value.Value == null ? JValue.CreateNull() : JToken.FromObject(value.Value);
            }
            return json;
        }

        public Setting<T> GetSetting<T>(string settingId)
        {
            return new Setting<T>(this, settingId, () => (T)Convert(GetDefaultValue(settingId), typeof(T)));
        }

        public Setting<T> GetSetting<T>(string settingId, T defaultValue)
        {
            return new Setting<T>(this, settingId, () => defaultValue);
        }

        protected virtual object GetDefaultValue(string settingId)
        {
            return null;
        }

        internal bool TryGetValue<T>(string settingId, out T value)
        {
            value = default(T);
            if (!_values.TryGetValue(settingId, out var stored))
            {
                return false;
            }
            if (stored is JToken token)
            {
                stored = token.ToObject<T>();
                _values[settingId] = stored;
            }
            value = (T)stored;
            return true;
        }

        internal void SetValue(string settingId, object value)
        {
            _values[settingId] = value;
        }

        public void Reset()
        {
            _values.Clear();
        }

        public void BeginEdit()
        {
            _editCopy = new Dictionary<string, object>(_values);
        }

        public void EndEdit()
        {
            _editCopy = null;
        }

        public void CancelEdit()
        {
            if (_editCopy != null)
            {
                _values = _editCopy;
                _editCopy = null;
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            return type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
        }
    }

    /// <summary>
    /// One named setting of a group; reading a value never set gives the group's default.
    /// </summary>
    public class Setting<T>
    {
        private readonly SettingsGroup _group;
        private readonly string _id;
        private readonly Func<T> _default;

        internal Setting(SettingsGroup group, string id, Func<T> defaultValue)
        {
            _group = group;
            _id = id;
            _default = defaultValue;
        }

        public T Value
        {
            get
            {
                if (!_group.TryGetValue<T>(_id, out var value))
                {
                    value = _default();
                    _group.SetValue(_id, value);
                }
                return value;
            }
            set => _group.SetValue(_id, value);
        }

        public static implicit operator T(Setting<T> setting) => setting.Value;

        public override string ToString() => Value?.ToString();
    }
}
