/*
 * An exception whose parameterless constructor always supplies a fixed message saying the user is
 * not logged in.
 */
using System;

namespace Garletor.MultiTrans.Integration.Core.Exceptions
{
    public class UserNotLoggedInException : Exception
    
        {
        private const string DefaultMessage = "User Not logged in";
        public UserNotLoggedInException() : base(DefaultMessage)
        {

        }

    }
    
}
