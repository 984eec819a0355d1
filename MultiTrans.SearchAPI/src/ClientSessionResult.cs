/*
 * Wraps the outcome of ClientSession.Connect. A success carries the session with error code 0, and
 * a failure carries only the server's error code with a null session.
 */
namespace MultiTrans.SearchAPI {
    public class ClientSessionResult {
        private ClientSessionResult(ClientSession session, int errorCode) {
            Session = session;
            ErrorCode = errorCode;
        }

        public static ClientSessionResult Succeed(ClientSession session) {
            return new ClientSessionResult(session, 0);
        }

        public static ClientSessionResult Fail(int errorCode) {
            return new ClientSessionResult(null, errorCode);
        }

        /// <summary>
        /// Success is judged by the presence of a session, not by the error code.
        /// </summary>
        public bool Succeeded => Session != null;

        public int ErrorCode { get; }

        public ClientSession Session { get; }
    }
}
