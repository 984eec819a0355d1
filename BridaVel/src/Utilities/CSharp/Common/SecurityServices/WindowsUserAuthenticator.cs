/*
 * Produces a WindowsPrincipal for a user by running a Negotiate handshake with itself over
 * loopback TCP. The client side presents the given credentials, and the server side reads back the
 * authenticated identity. Any exception yields null. ValidateUser instead checks the credentials
 * with an interactive Win32User logon and closes the token at once.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;

namespace BridaVel.Utilities.CSharp.Common.SecurityServices
{
	public class WindowsUserAuthenticator
	{
		public static WindowsPrincipal LogonUser(string userName, string domain, string password)
		{
			try
			{
				// Port 0 lets the system pick a free port, which is read back from LocalEndpoint
				// for the client.
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				WindowsIdentity id = null;
				ManualResetEvent serverDone = new ManualResetEvent(false);
				listener.BeginAcceptTcpClient(asyncResult =>
				{
					try
					{
						using (NegotiateStream stream = new NegotiateStream(listener.EndAcceptTcpClient(asyncResult).GetStream()))
						{
							stream.AuthenticateAsServer(CredentialCache.DefaultNetworkCredentials,
								ProtectionLevel.None, TokenImpersonationLevel.Impersonation);
							id = (WindowsIdentity)stream.RemoteIdentity;
						}
					}
					finally
					{
						// Set in finally, so WaitOne below can't hang if the server side throws.
						serverDone.Set();
					}
				}, null);
						
					using (NegotiateStream stream = new NegotiateStream(
						new TcpClient("localhost", ((IPEndPoint)listener.LocalEndpoint).Port).GetStream()))
					{
						stream.AuthenticateAsClient(new NetworkCredential(userName, password, domain),
							"", ProtectionLevel.None, TokenImpersonationLevel.Impersonation);
					}
				
				serverDone.WaitOne();
				serverDone.Close();
				// If the server side failed, id is still null and WindowsPrincipal throws; the
				// catch then returns null.
				return new WindowsPrincipal(id);
			}
			catch(Exception)
			{
				return null;
			}
		}

		public static bool ValidateUser(string userName, string domain, string password)
		{
			Win32User user = new Win32User(domain,userName, password);
			if (user.logon())
			{
				user.logoff();
				return true;
			}

			return false;
		}
	}
}
