/*
 * Data contracts for a user's directory record. UserId is the only required member; names, role,
 * email, telephone, group names and a list of name/value UserProperty entries may be absent.
 * Neither class sets defaults, so Groups and Properties stay null unless filled.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts
{
    [DataContract(Name = "UserDetails", Namespace = "BridaVel.Services.Directory.Contracts")]
    public class UserDetails
    {
        [DataMember(Name = "UserId", IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(Name = "FirstName", IsRequired = false)]
        public string FirstName { get; set; }

        [DataMember(Name = "LastName", IsRequired = false)]
        public string LastName { get; set; }

        [DataMember(Name = "Role", IsRequired = false)]
        public string Role { get; set; }

        [DataMember(Name = "Email", IsRequired = false)]
        public string Email { get; set; }

        [DataMember(Name = "Groups", IsRequired = false)]
        public List<string> Groups { get; set; }

        [DataMember(Name = "Properties", IsRequired = false)]
        public List<UserProperty> Properties { get; set; }

        [DataMember(Name = "Telephone", IsRequired = false)]
        public string Telephone { get; set; }
    }

    /// <summary>
    /// One named string value attached to a user, carried in UserDetails.Properties.
    /// </summary>
    [DataContract]
    public class UserProperty
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
