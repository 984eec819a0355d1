/*
 * Exception that carries a server error code and error message next to its message. Its stack
 * trace is hidden unless the caller asks for it.
 */
using System;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings.Exceptions {
    public class ProviderException : Exception {
        private readonly bool _showStackTrace;

        public ProviderException(string errorCode, string errorMessage, string message, bool showStackTrace = false) : base(message) {
            _showStackTrace  = showStackTrace;
            ErrorCode        = errorCode;
            ErrorMessage     = errorMessage;
            // This Message property hides Exception.Message, although the same text also goes to
            // the base constructor.
            Message          = message;
        }

        public string ErrorCode    { get; set; }
        public string ErrorMessage { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Returns an empty string unless showStackTrace was true at construction.
        /// </summary>
        public override string StackTrace {
            get {
                if (!_showStackTrace)
                    return string.Empty;
                return base.StackTrace;
            }
        }
    }
}
