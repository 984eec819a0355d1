/*
 * Models a cached identity as a required key plus optional user credentials, and gives both types
 * value equality. Identity equality compares keys exactly and treats two null credential sets as
 * equal. UserCredentials equality ignores case in both the user name and the password.
 */
using System;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Identity
{

    public class Identity : IEquatable<Identity>
    {
        public Identity(string key)
        {
            // Both null and empty keys throw ArgumentNullException, so every Identity has a
            // non-empty key.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            Key = key;
        }

        public UserCredentials Credentials
        {
            get;
            set;
        }

        public string Key
        {
            get;
        }

        /// <summary>
        /// Clones the identity with no credential info
        /// </summary>
        /// <returns></returns>
        public Identity CloneWithNoCredentialInfo()
        {
            // Only the key is carried over; Credentials on the copy is null.
            return new Identity(Key);
        }

        #region IEquatable<Identity> Members

        public bool Equals(Identity other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // The key must match exactly (ordinal); credentials match when both are null or when
            // UserCredentials.Equals accepts them.
            return string.Equals(Key, other.Key) && (Credentials == null ? other.Credentials == null : Credentials.Equals(other.Credentials));
        }

        #endregion
    }

    public class UserCredentials : IEquatable<UserCredentials>, ICredentials    
    {
        public string Password
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        #region IEquatable<UserCredentials> Members

        public bool Equals(UserCredentials other)
        {
            // A null argument gives false; the user name and the password are each compared with
            // ordinal case-insensitive rules, so "Abc" and "abc" count as the same password.
            if (other != null && string.Compare(other.UserName, UserName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(other.Password, Password, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }

}
