using System;

namespace Ixritra.Id.Client.API
{
    public interface IIxritraConnectClient: IBaseClient, IDisposable
    {
		/// <summary>
		/// Check if there is an update to the Ixritra Connect App
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="version">The version of the cpr file.</param>
		/// <param name="osVersion">The operating system version</param>
		/// <returns>
		/// The size, version and download key of the update. The version 
		/// should, for example, be 2 if the cpr file does not exist or has 
		/// version 1. The download key is then used in the DownloadBlock 
		/// method to get the actual update in pieces.
		/// </returns>
		IxritraConnectUpdateMessage IsIxritraConnectUpdateAvailable(SessionToken sessionId, string version, string osVersion);

		/// <summary>
		/// Downloads a block of the Ixritra Connect.
		/// </summary>
		/// <returns>a set of bytes. The number of bytes is the amount of the server 
		/// can send in one message.</returns>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="downloadKey">Download key.</param>
		/// <param name="block">Block in the download.</param>
		byte[] DownloadIxritraConnectBlock(SessionToken sessionId, string downloadKey, int block);
	}
}
