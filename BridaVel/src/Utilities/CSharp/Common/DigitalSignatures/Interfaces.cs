/*
 * Splits signing into two contracts: one makes a signature string from text, the other checks
 * whether a given signature matches the text.
 */
using System;
using System.Security.Cryptography; 

namespace BridaVel.Utilities.CSharp.Common.DigitalSignatures{
  public interface ISignatureValidator{
    Boolean 	ValidateSignature		(string text, string signature);
  }
  public interface ISignatureGenerator{
    string 		GenerateSignatureFromText	(string text);
  }
}
