/*
 * Contract for hashing a string, with a parameterless method that reports the size of the hashed
 * result.
 */
using System;

namespace BridaVel.Utilities.CSharp.Common.SecurityServices{

  public interface IStringHasher{
    string	HashString								(string text);
    Int32		HashedStringSize					();
  }
}
