/*
 * Holds one audit record as a data contract that crosses the service boundary: time, client
 * address, application, module, user, action, entity, free-form details and comments. The string
 * setters pass each value through SafeTruncate with a fixed limit, so a value read back can be
 * shorter than the one assigned. ToSignatureString flattens the fields into one string in a fixed
 * order. IAuditSignatureProvider turns a trace into a signature string, and the constructor that
 * takes a string is the only way to set Signature.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using BridaVel.Services.Directory.Contracts.Util;

namespace BridaVel.Services.Directory.Contracts.Audit
{
    [Serializable]
    [DataContract(Name = "AuditTrace", Namespace = "BridaVel.Services.Directory.Contracts.Audit")]
    public class AuditTrace
    {
        private bool _initialized;
        private string _signature = string.Empty;
        private string _userAddress = string.Empty;
        private string _module = string.Empty;
        private string _user = string.Empty;
        private string _entity = string.Empty;
        private string _comments = string.Empty;

        /// <summary>
        /// Details, DetailsType and Reserved have no length cap, unlike the string properties that
        /// have backing fields.
        /// </summary>
        [DataMember(Name = "Details")]
        public string Details { get; set; } = string.Empty;

        [DataMember(Name = "DetailsType")]
        public string DetailsType { get; set; } = string.Empty;

        [DataMember(Name = "Reserved")]
        public string Reserved { get; set; } = string.Empty;

        public AuditTrace() { }

        /// <summary>
        /// At construction _initialized is still false, so this always stores the signature. The
        /// parameterless constructor leaves Signature as an empty string.
        /// </summary>
        public AuditTrace(string signature)
        {
            if (!_initialized)
            {
                _signature = signature;
            }
        }

        [DataMember(Name = "TimeStampUTC", IsRequired = true)]
        public DateTime TimeStampUTC { get; set; }

        [DataMember(Name = "UserAddress")]
        public string UserAddress
        {
            get
            {
                return _userAddress;
            }
            set
            {
                // The limits are 128 here, then 32 for Module, 100 for User and Entity, and 500
                // for Comments. Keep them in line with whatever stores these values.
                _userAddress = value.SafeTruncate(128);
            }
        }

        [DataMember(Name = "Application", IsRequired = true)]
        public Applications Application { get; set; }

        [DataMember(Name = "Module", IsRequired = true)]
        public string Module
        {
            get
            {
                return _module;
            }
            set
            {
                _module = value.SafeTruncate(32);
            }
        }

        [DataMember(Name = "User", IsRequired = true)]
        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value.SafeTruncate(100);
            }
        }

        [DataMember(Name = "Action", IsRequired = true)]
        public Actions Action { get; set; }

        [DataMember(Name = "Entity", IsRequired = true)]
        public string Entity
        {
            get
            {
                return _entity;
            }
            set
            {
                _entity = value.SafeTruncate(100);
            }
        }

        [DataMember(Name = "EntityType", IsRequired = true)]
        public EntityTypes EntityType { get; set; }

        [DataMember(Name = "Comments")]
        public string Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                _comments = value.SafeTruncate(500);
            }
        }

        /// <summary>
        /// Signature is not a DataMember. Data contract serialization only carries DataMember
        /// members, so a signature set on one side of a service call is not present on the other.
        /// </summary>
        public string Signature
        {
            get
            {
                return _signature;
            }
        }

        /// <summary>
        /// Appends the fields with no separators. The timestamp is formatted to whole seconds in
        /// the invariant culture, so two traces that differ only in milliseconds produce the same
        /// text. Enums are appended by name, so Action Update adds "Update", not 1. Signature
        /// itself is left out. Reordering or adding fields changes the string for every existing
        /// trace.
        /// </summary>
        public string ToSignatureString()
        {
            return new StringBuilder().Append(TimeStampUTC.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture))
                .Append(UserAddress)
                .Append(Application)
                .Append(Module)
                .Append(User)
                .Append(Action)
                .Append(Entity)
                .Append(EntityType)
                .Append(Details)
                .Append(DetailsType)
                .Append(Comments)
                .Append(Reserved)
                .ToString();
        }

    }
}
