/*
 * Wraps a data-room web service in blocking calls. Each public method first sets the session's
 * authorization header on the data-room HttpClient. It then sends one request through the
 * inherited WrapCall, passing the same session token, and turns the response into a result. On a
 * success status it either reads the body into the return type with ReadAsAsync or simply returns
 * true. On any other status it logs the status code and response body, then returns false, null,
 * an empty list or an empty string depending on the method. Room, file, folder, permission,
 * provenance and download-queue calls go to the data-room address given to the constructor, while
 * the three cloud-storage calls use the base client's own HttpClient and header method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using log4net;
using System.Web;
using Ixritra.Id.Client.API.ExplorerDataRooms;
using Ionic.Zip;
using Newtonsoft.Json;
using File = Ixritra.Id.Client.API.ExplorerDataRooms.File;
using System.Text;
using System.Net.Http.Headers;

namespace Ixritra.Id.Client.API
{
    /// <summary>
    /// edrRequest is built from the inherited cookieJar and credentials fields, so cookies the
    /// data-room service sets are kept in that container alongside whatever the base class stores
    /// there.
    /// </summary>
    public class DataRoomClient : BaseClient, IDataRoomClient
    {
        /// <summary>
        /// One logger shared by all instances; every failed call writes one error line here with
        /// the status code and the raw response body.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DataRoomClient));

        /// <summary>
        /// Client for the data-room service, created once in the constructor and reused by every
        /// room, file, folder, permission and download-queue call. Its default Authorization header
        /// is overwritten at the start of each such call, so it carries the token from the latest
        /// call.
        /// </summary>
        internal HttpClient edrRequest;

        public enum GeofilesDownloadType
        {
            All,
            Snapshot,
            Metadata
        }

        /// <summary>
        /// Member names are sent as text: SetupCloudStorageProvider puts provider.ToString() in the
        /// query string, so StorageProviders.GoogleDrive becomes provider=GoogleDrive, and renaming
        /// a member changes what the server receives.
        /// </summary>
        public enum StorageProviders
        {
            OneDrive,
            Dropbox,
            GoogleDrive
        }

        /// <summary>
        /// Template for SetupCloudStorageProvider: {0} is the provider name and {1} the code, both
        /// inserted as given without URL escaping.
        /// </summary>
        private readonly string SetupStorageProviderUrl = @"/api/cloudstorage/setup?provider={0}&code={1}";
        /// <summary>
        /// Used with GET to read and with DELETE to remove the cloud-storage configuration, always
        /// on the base client rather than edrRequest.
        /// </summary>
        private readonly string CloudStorageProviderConfigUrl = @"/api/cloudstorage/setup";

        /// <summary>
        /// {0} is the room id; GetRoomPermissions reads this path with GET and SetRoomPermissions
        /// sends one PermissionsByXID object to it with POST.
        /// </summary>
        private readonly string RoomPermissionsUrl = @"/api/{0}/permissions";

        /// <summary>
        /// {0} is the room id and {1} the file id, so room r1 and file f2 give
        /// /api/r1/files/f2/properties.
        /// </summary>
        private readonly string FilePropertiesUrl = @"/api/{0}/files/{1}/properties";
        /// <summary>
        /// Also used as a prefix: methods append "/{1}..." before calling string.Format, so the {0}
        /// here and the appended placeholders are filled in one pass. For example, FilesUrl +
        /// "/{1}" with r1 and f2 gives /api/r1/files/f2.
        /// </summary>
        private readonly string FilesUrl = @"/api/{0}/files";
        /// <summary>
        /// Root of the data-room API. GetRooms (GET), GetRoomAccess without a room id (POST) and
        /// CreateRoom (PUT) all hit this same path and differ only by HTTP verb; the single-room
        /// calls append /{roomId}.
        /// </summary>
        private readonly string RoomsUrl = @"/api";

        /// <summary>
        /// Like FilesUrl, used both alone (GET lists folders, PUT creates one) and as a prefix for
        /// folder-specific paths with {1} as the folder id.
        /// </summary>
        private readonly string FoldersUrl = @"/api/{0}/folders";

        /// <summary>
        /// Url to get / delete items from the "other" group.
        /// </summary>
        private readonly string OtherUrl = @"/api/other";

        /// <summary>
        /// uri is handed to the base class, while edrUri becomes the base address of the separate
        /// data-room client.
        /// </summary>
        public DataRoomClient(string uri, string edrUri)
          : base(uri)
        {
            var edrBaseUri = edrUri.TrimEnd(new[] { '/' });
            // Built with the inherited cookieJar and credentials, so the data-room client stores
            // its cookies in that container and answers authentication challenges with those
            // credentials.
            var edrHandler = new HttpClientHandler()
            {
                CookieContainer = cookieJar,
                Credentials = credentials,
                Proxy = null,
            };
            // BaseAddress is fixed here; HttpClient does not allow it to be changed once the first
            // request has been sent.
            this.edrRequest = new HttpClient(edrHandler)
            {
                BaseAddress = new Uri(edrBaseUri),
                Timeout = new TimeSpan(0, 10, 0) // 10 Minutes, instead of 100 seconds timeout.
            };
        }

        /// <summary>
        /// Writes the header into DefaultRequestHeaders, so it is sent on every later edrRequest
        /// call until replaced. This is why each data-room method calls it first: its request then
        /// carries its own session id under the scheme name held in AuthenticationKey.
        /// </summary>
        internal void SetEDRAuthenticationHeader(SessionToken sessionToken)
        {
            // So, we use the Authorization header with the Ixritra sesssion token to ask for ED operations.
            this.edrRequest.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(AuthenticationKey, sessionToken.SessionId);
        }

        /// <summary>
        /// Sends the whole batchupload as one JSON body by PUT to
        /// /api/{roomId}/files?folderId={folderId}. Room r1 and folder f9 give
        /// /api/r1/files?folderId=f9, and a null folderId leaves folderId= empty. On success it
        /// returns true without reading the response body.
        /// </summary>
        public bool UploadFiles(SessionToken sessionToken, string roomId, string folderId, ExplorerDataRoomsUploadedMessage batchupload)
        {
            this.SetEDRAuthenticationHeader(sessionToken);

            // Format supplies the media type; every StringContent built in this class uses the
            // same UTF-8 JSON pattern.
            var content = new StringContent(JsonConvert.SerializeObject(batchupload), System.Text.Encoding.UTF8, Format);
       
            // The request runs inside the lambda handed to WrapCall together with the same session
            // token, and .Result blocks the calling thread until the response arrives.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PutAsync(string.Format("{0}/{1}/files?folderId={2}", RoomsUrl, roomId, folderId), content).Result);

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                // The body is read only on failure, to put the server's error text in the log
                // beside the status code.
                log.Error(string.Format("EDRClient::UploadFiles - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// GET /api/{roomId}/permissions returns the list parsed from the body, or null on a failed
        /// status, so callers must check for null before using it.
        /// </summary>
        public List<PermissionsByXID> GetRoomPermissions(SessionToken sessionToken, string roomId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(RoomPermissionsUrl, roomId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<PermissionsByXID>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRoomPermissions - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// POSTs one serialized PermissionsByXID to the same path GetRoomPermissions reads, and
        /// returns only whether the status was a success.
        /// </summary>
        public bool SetRoomPermissions(SessionToken sessionToken, string roomId, PermissionsByXID permissions)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var content = new StringContent(JsonConvert.SerializeObject(permissions), System.Text.Encoding.UTF8, Format);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PostAsync(string.Format(RoomPermissionsUrl, roomId), content).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::SetRoomPermissions - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Pages through the room's provenance with numResults and offset placed in the query
        /// unchanged. For example, room r1 with 20 results from offset 40 requests
        /// /api/r1/provenance?numResults=20&amp;offset=40. No range checks are made here, so zero
        /// or negative values reach the server as given.
        /// </summary>
        public RoomProvenanceResponse GetRoomProvenance(SessionToken sessionToken, string roomId, int numResults, int offset)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format("{0}/{1}/{2}?numResults={3}&offset={4}", RoomsUrl, roomId, "provenance", numResults, offset)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<RoomProvenanceResponse>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRoomProvenance - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Requests /api/{roomId}/files/{fileId}/provenance with the same paging parameters. For
        /// example, r1, f2, 10 and 0 give /api/r1/files/f2/provenance?numResults=10&amp;offset=0.
        /// Returns null on a failed status.
        /// </summary>
        public FileProvenanceResponse GetFileProvenance(SessionToken sessionToken, string roomId, string fileId, int numResults, int offset)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // "provenance" is passed as argument {2} rather than written into the template, and
            // FilesUrl's own {0} is filled by roomId in the same Format call.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FilesUrl + "/{1}/{2}?numResults={3}&offset={4}", roomId, fileId, "provenance", numResults, offset)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<FileProvenanceResponse>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetFileProvenance - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Folder counterpart of GetFileProvenance: requests
        /// /api/{roomId}/folders/{folderId}/provenance with the same paging and parses a
        /// FolderProvenanceResponse, whose Count, Offset and Entries carry the page.
        /// </summary>
        public FolderProvenanceResponse GetFolderProvenance(SessionToken sessionToken, string roomId, string folderId, int numResults, int offset)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FoldersUrl + "/{1}/{2}?numResults={3}&offset={4}", roomId, folderId, "provenance", numResults, offset)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<FolderProvenanceResponse>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetFolderProvenance - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// GET /api/{roomId}/files/{fileId}/properties, parsed into a single File. Per the using
        /// alias, this is the ExplorerDataRooms type, not System.IO.File. Returns null on failure.
        /// </summary>
        public File GetFileProperties(SessionToken sessionToken, string roomId, string fileId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FilePropertiesUrl, roomId, fileId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<File>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetFileProperties - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Lists the files of one room from GET /api/{roomId}/files. Null means the call failed,
        /// whereas an empty list means the server returned no files.
        /// </summary>
        public List<File> GetFiles(SessionToken sessionToken, string roomId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FilesUrl, roomId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<File>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetFiles - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Get the list of items currently in the download queue.
        /// </summary>
        /// <param name="sessionToken">Session for authentication/authorization.</param>
        /// <returns>A list of package descriptions.</returns>
        public List<FileDownloads> GetDownloadRequests(SessionToken sessionToken)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // No room or other id is sent to the fixed /api/other path, so the only per-call input
            // is the session in the header.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(OtherUrl).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<FileDownloads>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetDownloadRequests - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Delete a package from the download queue.
        /// </summary>
        /// <param name="sessionToken">Session for authentication/authorization.</param>
        /// <param name="downloadId">Package to remove from the queue.</param>
        /// <returns><c>true</c> if the package was found and removed, otherwise <c>false</c>.</returns>
        public bool DeleteDownloadRequest(SessionToken sessionToken, string downloadId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // DELETE /api/other/{downloadId}, with the id inserted without escaping. The result is
            // the success flag itself, logged first when it is false.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.DeleteAsync(string.Format("{0}/{1}", OtherUrl, downloadId)).Result);
            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                log.Error(string.Format("EDRClient::DeleteDownloadRequest - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
            }

            return httpResponseMessage.IsSuccessStatusCode;
        }

        /// <summary>
        /// Overload without a room id: it POSTs to the root /api, whereas GET on the same path is
        /// GetRooms. Returns null on failure.
        /// </summary>
        public List<RoomAccess> GetRoomAccess(SessionToken sessionToken)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // The body is the JSON encoding of an empty string, that is the two quote characters,
            // not an empty body.
            var content = new StringContent(JsonConvert.SerializeObject(string.Empty), System.Text.Encoding.UTF8, Format);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PostAsync(RoomsUrl, content).Result);

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<RoomAccess>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRoomsAccess - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Single-room overload: GET /api/{roomId}/access, parsed into one RoomAccess, or null on
        /// failure.
        /// </summary>
        public RoomAccess GetRoomAccess(SessionToken sessionToken, string roomId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format("{0}/{1}/access", RoomsUrl, roomId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<RoomAccess>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRoomAccess - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Return all the rooms that are visible to the calling account.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <returns>A list of rooms where each entry is a <see cref="Room"/> object.</returns>
        public List<Room> GetRooms(SessionToken sessionToken)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // Same path as the room-less GetRoomAccess and CreateRoom, selected here by GET.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(RoomsUrl).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<Room>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRooms - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                // Unlike most getters here, failure gives an empty list rather than null. A failed
                // call and a session with no rooms therefore both return zero entries, and only
                // the log tells them apart.
                return new List<Room>();
            }
        }

        /// <summary>
        /// Return the information about a specific room.
        /// </summary>
        /// <param name="sessionToken">Session for authentication.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <returns>A <see cref="Room"/> object that describes the current state of the room.</returns>
        public Room GetRoom(SessionToken sessionToken, string roomId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // GET /api/{roomId}; the same path takes DELETE in DeleteRoom and POST in RenameRoom.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format("{0}/{1}", RoomsUrl, roomId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<Room>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRoom - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// The SessionToken parameter is named sessionId here. The optional ids default to empty
        /// strings, which still appear in the query, just with empty values.
        /// </summary>
        public RoomDetails GetRoomDetails(SessionToken sessionId, string roomId, string folderId = "", string fileId = "", bool updateLastAccessTime = true)
        {
            this.SetEDRAuthenticationHeader(sessionId);
            // The bool is formatted with its ToString, so the defaults for room r1 give
            // /api/r1/details?folderId=&fileId=&updateLastAccessTime=True. The ids are not
            // escaped.
            string detailsUrl = string.Format("{0}/{1}/details?folderId={2}&fileId={3}&updateLastAccessTime={4}", RoomsUrl, roomId, folderId, fileId, updateLastAccessTime);
            var httpResponseMessage = WrapCall(sessionId, () => this.edrRequest.GetAsync(detailsUrl).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<RoomDetails>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetRoomDetails - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Create a new data room.
        /// </summary>
        /// <param name="sessionToken">Session for authentication/authorizaion.</param>
        /// <param name="title">Title of the new room.</param>
        /// <returns>The room identifier of the creaed room, or <see cref="String.Empty"/> if the room could not be created.</returns>
        public string CreateRoom(SessionToken sessionToken, string title)
        {
            // A title such as "Q3 Deals" is sent as title=Q3%20Deals; Uri.EscapeDataString throws
            // ArgumentNullException for a null title.
            this.SetEDRAuthenticationHeader(sessionToken);
            // The title goes in the query string URL-encoded. The body is the JSON empty string
            // "\"\"" rather than an empty body.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PutAsync(string.Format("{0}?title={1}", RoomsUrl, Uri.EscapeDataString(title)), new StringContent(JsonConvert.SerializeObject(""), System.Text.Encoding.UTF8, Format)).Result);
            // On success the body is read as a JSON string and returned as the new room id. On
            // failure String.Empty is returned, so an empty result means no room was created.
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<String>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::CreateRoom - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return String.Empty;
            }
        }

        /// <summary>
        /// Delete an existing room.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <returns><c>true</c> if the room was successfully deleted, otherwise <c>false</c>.</returns>
        public bool DeleteRoom(SessionToken sessionToken, string roomId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // DELETE on /api/{roomId}. Only the status code decides the result; the body is read
            // only for the log on failure.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.DeleteAsync(string.Format("{0}/{1}", RoomsUrl, roomId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::DeleteRoom - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }
        /// <summary>
        /// Change the name / title of a room.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="name">New room title.</param>
        /// <returns><c>true</c> if the room was successfully renamed, otherwise <c>false</c>.</returns>
        public bool RenameRoom(SessionToken sessionToken, string roomId, string name)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // The new title is the whole body, serialized as a JSON string, so Q3 is sent as "Q3"
            // with quotes and POSTed to the room's own path.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PostAsync(string.Format("{0}/{1}", RoomsUrl, roomId), new StringContent(JsonConvert.SerializeObject(name), System.Text.Encoding.UTF8, Format)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::RenameRoom - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Set permissions for a given file for a given user (xid).
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="fileId">File to be set for sharing.</param>
        /// <param name="userPermissions">The list of users and their permissions for this file</param>
        /// <returns><c>true</c> if file permissions were successfully set, otherwise <c>false</c>.</returns>
        public bool SetFilePermissions(SessionToken sessionToken, string roomId, string fileId, PermissionsByXID userPermissions)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // POST /api/{roomId}/files/{fileId}/permissions with one PermissionsByXID;
            // GetFilePermissions reads the same path by GET.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PostAsync(string.Format(FilesUrl + "/{1}/permissions", roomId, fileId), new StringContent(JsonConvert.SerializeObject(userPermissions), System.Text.Encoding.UTF8, Format)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::SetFilePermissions - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Get permissions for a given file.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="fileId">File to retrieve permissions for.</param>
        public List<PermissionsByXID> GetFilePermissions(SessionToken sessionToken, string roomId, string fileId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // Returns a list parsed from the body, even though SetFilePermissions sends a single
            // object; returns null on failure.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FilesUrl + "/{1}/permissions", roomId, fileId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<PermissionsByXID>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetFilePermissions - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Download a file from the given room.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier to retrieve a file from.</param>
        /// <param name="fileId">The unique file identifier that should be downloaded.</param>
        /// <returns><c>true</c> if the file was successfully downloaded, otherwise <c>false</c>.</returns>
        public bool DownloadFile(SessionToken sessionToken, string roomId, string fileId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // GET /api/{roomId}/files/{fileId}. The file content is neither read nor stored; the
            // result reports only whether the server answered with a success status.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FilesUrl + "/{1}", roomId, fileId)).Result);

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::DownloadFile - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Delete a file from the given room.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier to delete a file from.</param>
        /// <param name="fileId">The unique file identifier that should be deleted.</param>
        /// <returns><c>true</c> if the file is successfully deleted, otherwise <c>false</c>.</returns>
        public bool DeleteFile(SessionToken sessionToken, string roomId, string fileId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // Same file path as DownloadFile, with DELETE instead of GET.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.DeleteAsync(string.Format(FilesUrl + "/{1}", roomId, fileId)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::DeleteFile - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }
        /// <summary>
        /// Sets a new name/title for a given file.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="fileId">File that should be updated.</param>
        /// <param name="name">New name / title for the file.</param>
        /// <returns><c>true</c> if the file name was successfully changed, otherwise <c>false</c>.</returns>
        public bool RenameFile(SessionToken sessionToken, string roomId, string fileId, string name)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // POST to the same file path, with the new name as a JSON string body.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PostAsync(string.Format(FilesUrl + "/{1}", roomId, fileId), new StringContent(JsonConvert.SerializeObject(name), System.Text.Encoding.UTF8, Format)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::RenameFile - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }


        /// <summary>
        /// Moves a file to another folder
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="fileId">File that should be updated.</param>
        /// <param name="folderId">Folder ID of the new parent.</param>
        /// <returns><c>true</c> if the file was successfully moved, otherwise <c>false</c>.</returns>
        public bool MoveFileToFolder(SessionToken sessionToken, string roomId, string fileId, string folderId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // PUT /api/{roomId}/files/{fileId}/folder. The target folderId travels as a JSON
            // string in the body, not in the URL.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PutAsync(string.Format(FilesUrl + "/{1}/folder", roomId, fileId), new StringContent(JsonConvert.SerializeObject(folderId), System.Text.Encoding.UTF8, Format)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::MoveFileToFolder - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Get the list of folders.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        public List<Folder> GetFolders(SessionToken sessionToken, string roomId)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // GET /api/{roomId}/folders, parsed into Folder objects carrying room id, folder id,
            // name and timestamps; returns null on failure.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.GetAsync(string.Format(FoldersUrl, roomId)).Result);

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<List<Folder>>().Result;
            }
            else
            {
                log.Error(string.Format("EDRClient::GetFolders - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
        }

        /// <summary>
        /// Create a folder.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="name">Folder name.</param>
        /// <returns>true if the folder was successfully created, false otherwise</returns>
        public bool CreateFolder(SessionToken sessionToken, string roomId, string name)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // PUT to the folder list path with the name as a JSON string. Only a success flag
            // comes back, not the new folder's id; GetFolders lists folders with their ids.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PutAsync(string.Format(FoldersUrl, roomId), new StringContent(JsonConvert.SerializeObject(name), System.Text.Encoding.UTF8, Format)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::CreateFolder - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Delete a folder.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="folderId">Folder identifier</param>
        /// <returns><c>true</c> if the folder was successfully deleted, otherwise <c>false</c>.</returns>
        public bool DeleteFolder(SessionToken sessionToken, string roomId, string folderId, bool deleteFiles)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // Builds /api/{roomId}/folders/{folderId}/folder with deleteFiles formatted as True or
            // False, so room r1 and folder d3 give /api/r1/folders/d3/folder?deleteFiles=False.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.DeleteAsync(string.Format(FoldersUrl + "/{1}/folder?deleteFiles={2}", roomId, folderId, deleteFiles)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::DeleteFolder - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }
        /// <summary>
        /// Sets a new name/title for a given folder.
        /// </summary>
        /// <param name="sessionToken">Session for authentication / authorization.</param>
        /// <param name="roomId">Room identifier.</param>
        /// <param name="folderId">Folder that should be updated.</param>
        /// <param name="name">New name / title for the folder.</param>
        /// <returns><c>true</c> if the folder name was successfully changed, otherwise <c>false</c>.</returns>
        public bool RenameFolder(SessionToken sessionToken, string roomId, string folderId, string name)
        {
            this.SetEDRAuthenticationHeader(sessionToken);
            // Same /folder path as DeleteFolder, but sent with POST and the new name as a JSON
            // string body.
            var httpResponseMessage = WrapCall(sessionToken, () => this.edrRequest.PostAsync(string.Format(FoldersUrl + "/{1}/folder", roomId, folderId), new StringContent(JsonConvert.SerializeObject(name), System.Text.Encoding.UTF8, Format)).Result);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                log.Error(string.Format("EDRClient::RenameFolder - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return false;
            }
        }

        /// <summary>
        /// Uses the base client and SetAuthenticationHeader instead of edrRequest, so the request
        /// goes to the uri given to the base constructor. The PUT carries no body; provider and
        /// code travel only in the query, so Dropbox with code abc gives
        /// /api/cloudstorage/setup?provider=Dropbox&amp;code=abc.
        /// </summary>
        public bool SetupCloudStorageProvider(SessionToken sessionToken, StorageProviders provider, string code)
        {
            SetAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.request.PutAsync(string.Format(SetupStorageProviderUrl, provider.ToString(), code), null).Result);
            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                log.Error(string.Format("EDRClient::SetupCloudStorageProvider - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
            }
            // Any failure has already been logged, and the status flag is returned; nothing is
            // read from a successful response.
            return httpResponseMessage.IsSuccessStatusCode;
        }

        /// <summary>
        /// Sends a GET on the base client. The order is the reverse of the other getters here: it
        /// logs and returns null first, then parses StorageConfigModel from a successful body.
        /// </summary>
        public StorageConfigModel GetCloudStorageProviderConfig(SessionToken sessionToken)
        {
            SetAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.request.GetAsync(CloudStorageProviderConfigUrl).Result);
            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                log.Error(string.Format("EDRClient::GetCloudStorageProviderConfig - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
                return null;
            }
            return httpResponseMessage.Content.ReadAsAsync<StorageConfigModel>().Result;
        }

        /// <summary>
        /// DELETE on the same setup path through the base client; returns the success flag after
        /// logging any failure.
        /// </summary>
        public bool DeleteCloudStorageProvider(SessionToken sessionToken)
        {
            SetAuthenticationHeader(sessionToken);
            var httpResponseMessage = WrapCall(sessionToken, () => this.request.DeleteAsync(CloudStorageProviderConfigUrl).Result);
            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                log.Error(string.Format("EDRClient::DeleteCloudStorageProvider - {0} - {1} ", httpResponseMessage.StatusCode, httpResponseMessage.Content.ReadAsStringAsync().Result));
            }
            return httpResponseMessage.IsSuccessStatusCode;
        }
    }
}
