/*
 * Collects name, previous and current triples in insertion order and writes them out as a single
 * compact JSON array. Create returns an empty instance. Each Append adds one entry and returns the
 * same instance, so calls can be chained. Duplicate names are kept. Json serializes every entry
 * with the keys name, previous and current.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BridaVel.Services.Directory.Contracts.Audit
{
    public class AuditDetails
    {
        private readonly List<DetailProperty> _properties;

        private AuditDetails()
        {
            _properties = new List<DetailProperty>();
        }

        public static AuditDetails Create()
        {
            return new AuditDetails();
        }

        public AuditDetails Append<T>(string name, T value)
        {
            // The previous value is recorded as default(T): null for reference types, 0 for int,
            // false for bool. So Append("x", 5) stores previous 0, which looks the same as a real
            // change from 0 to 5.
            return Append(name, default(T), value);
        }

        public AuditDetails Append<T>(string name, T prev, T current)
        {
            _properties.Add(new DetailProperty
            {
                Name = name,
                Previous = prev,
                Current = current,
            });
            return this;
        }

        public int Count
        {
            get
            {
                return _properties.Count;
            }
        }

        public string Json()
        {
            return JsonConvert.SerializeObject(_properties, Formatting.None);
        }

        private class DetailProperty
        {
            [JsonProperty(PropertyName = "name")]
            public string Name { get; set; }

            [JsonProperty(PropertyName = "previous")]
            public object Previous { get; set; }

            [JsonProperty(PropertyName = "current")]
            public object Current { get; set; }
        }
    }
}
