using System;
using System.Collections.Generic;
using Ixritra.Id.Client.API.ExplorerDataRooms;
using File = Ixritra.Id.Client.API.ExplorerDataRooms.File;

namespace Ixritra.Id.Client.API
{
    public interface IDataRoomClient: IBaseClient, IDisposable
    {
        bool UploadFiles(SessionToken sessionToken, string roomId, string folderId, ExplorerDataRoomsUploadedMessage batchupload);

        List<PermissionsByXID> GetRoomPermissions(SessionToken sessionToken, string roomId);

        bool SetRoomPermissions(SessionToken sessionToken, string roomId, PermissionsByXID permissions);

        RoomProvenanceResponse GetRoomProvenance(SessionToken sessionToken, string roomId, int numResults, int offset);

        FileProvenanceResponse GetFileProvenance(SessionToken sessionToken, string roomId, string fileId, int numResults, int offset);

        FolderProvenanceResponse GetFolderProvenance(SessionToken sessionToken, string roomId, string folderId, int numResults, int offset);

        File GetFileProperties(SessionToken sessionToken, string roomId, string fileId);

        List<File> GetFiles(SessionToken sessionToken, string roomId);

        List<FileDownloads> GetDownloadRequests(SessionToken sessionToken);

        bool DeleteDownloadRequest(SessionToken sessionToken, string downloadId);

        List<RoomAccess> GetRoomAccess(SessionToken sessionToken);

        RoomAccess GetRoomAccess(SessionToken sessionToken, string roomId);

        List<Room> GetRooms(SessionToken sessionToken);

        Room GetRoom(SessionToken sessionToken, string roomId);

        RoomDetails GetRoomDetails(SessionToken sessionId, string roomId, string folderId = "", string fileId = "", bool updateLastAccessTime = true);

        string CreateRoom(SessionToken sessionToken, string title);

        bool DeleteRoom(SessionToken sessionToken, string roomId);

        bool RenameRoom(SessionToken sessionToken, string roomId, string name);

        bool SetFilePermissions(SessionToken sessionToken, string roomId, string fileId, PermissionsByXID userPermissions);

        List<PermissionsByXID> GetFilePermissions(SessionToken sessionToken, string roomId, string fileId);

        bool DownloadFile(SessionToken sessionToken, string roomId, string fileId);

        bool DeleteFile(SessionToken sessionToken, string roomId, string fileId);

        bool RenameFile(SessionToken sessionToken, string roomId, string fileId, string name);

        bool MoveFileToFolder(SessionToken sessionToken, string roomId, string fileId, string folderId);

        List<Folder> GetFolders(SessionToken sessionToken, string roomId);

        bool CreateFolder(SessionToken sessionToken, string roomId, string name);

        bool DeleteFolder(SessionToken sessionToken, string roomId, string folderId, bool deleteFiles);

        bool RenameFolder(SessionToken sessionToken, string roomId, string folderId, string name);

        bool SetupCloudStorageProvider(SessionToken sessionToken, DataRoomClient.StorageProviders provider, string code);

        StorageConfigModel GetCloudStorageProviderConfig(SessionToken sessionToken);

        bool DeleteCloudStorageProvider(SessionToken sessionToken);
    }
}
