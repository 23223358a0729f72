using System;

namespace Ixritra.Id.Client.API
{
    public interface ISoftwareUpdateClient: IBaseClient, IDisposable
    {
		/// <summary>
		/// Check if there is an update to the software
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="product"></param>
		/// <param name="version"></param>
		/// <param name="osVersion"></param>
		/// <returns>
		/// The size, version and download key of the update. The version 
		/// should, for example, be 2 if the cpr file does not exist or has 
		/// version 1. The download key is then used in the DownloadBlock 
		/// method to get the actual update in pieces.
		/// </returns>
		SoftwareUpdateMessage IsUpdateAvailable(SessionToken sessionId, 
			string product, string version, string osVersion);

		/// <summary>
		/// Download the specified block, given a session id and a product, version identifier for the client
		/// </summary>
		/// <returns>A byte array representing the download.</returns>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="product">Product.</param>
		/// <param name="version">Version.</param>
		/// <param name="block">Block.</param>
		byte[] DownloadBlock (SessionToken sessionId, string product, string version, int block);

		/// <summary>
		/// Downloads a block of the software update.
		/// </summary>
		/// <returns>a set of bytes. The number of bytes is the amount of the server 
		/// can send in one message.</returns>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="product">Product.</param>
		/// <param name="version">Version.</param>
		/// <param name="osVersion">Os version.</param>
		byte[] Download (SessionToken sessionId, string product, string version, string osVersion);
    }
}
