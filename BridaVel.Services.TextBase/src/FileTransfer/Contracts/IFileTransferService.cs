using System.ServiceModel;

namespace BridaVel.Services.TextBase.FileTransfer.Contracts
{
	/// <summary>
	/// Defines a file transfer service for the TextBase applications.
	/// </summary>
	[ServiceContract]
	public interface IFileTransferService
	{
		/// <summary>
		/// The caller must close the returned stream after reading it.
		/// </summary>
		[OperationContract]
		System.IO.Stream download(string sessionToken, string virtualPath);
}}
