/*
 * Probes whether a TCP service accepts connections by starting a non-blocking connect, then always
 * closes the socket, so no connection is kept.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace BridaVel.Utilities.CSharp.Common {
	public class TcpConnection {
		public static bool PollService(string address, int port, int timeout) {
			Exception except;
			return PollService(address, port, timeout, out except);
		}

		public static bool PollService(string address, int port, int timeout, out Exception except) {
			except = null;
			using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)) {
				try {
					s.Blocking = false;
					s.Connect(address, port);
					return true;
				}
				catch(SocketException se) {
					except = se;
				if (se.ErrorCode == 10056)	//Already Connected
					return true;

				// A non-blocking connect reports not-ready at once. Poll then waits up to timeout
				// seconds for the socket to become writable; the seconds are converted to
				// microseconds, so 5 becomes 5,000,000.
				if (se.ErrorCode == 10035) // Socket is not ready
					return s.Poll(timeout * 1000 * 1000, SelectMode.SelectWrite);

				return false;
				}
				catch(Exception e) {
					except = e;
					return false;
				}
				finally { s.Close(); }
			}
		}
	}
}
