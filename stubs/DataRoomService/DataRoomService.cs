/*
 * Stand-in for the data-room web service that DataRoomClient talks to, which can't be had here.
 * An HttpListener on 127.0.0.1 answers every route the client calls, keeps rooms, folders, files,
 * permissions, history, the download queue and the cloud-storage setup in memory, and answers JSON
 * as application/json. A request without an "IxritraId <session>" Authorization header is refused
 * with 401. Start it with: mono DataRoomService.exe [port] (default from the DATAROOM_PORT
 * environment setting, else 8085). It serves until it is stopped with Ctrl+C or kill, in the foreground
 * or in the background.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Ixritra.Id.Client.API.ExplorerDataRooms;
using Newtonsoft.Json;
using File = Ixritra.Id.Client.API.ExplorerDataRooms.File;

namespace Stubs.DataRoom
{
    public class DataRoomService : IDisposable
    {
        class RoomState
        {
            public Room Room;
            public readonly List<Folder> Folders = new List<Folder>();
            public readonly List<File> Files = new List<File>();
            public readonly List<PermissionsByXID> Permissions = new List<PermissionsByXID>();
            public readonly Dictionary<string, List<PermissionsByXID>> FilePermissions = new Dictionary<string, List<PermissionsByXID>>();
            public readonly List<FolderProvenance> History = new List<FolderProvenance>();
        }

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, RoomState> rooms = new Dictionary<string, RoomState>();
        readonly List<FileDownloads> downloads = new List<FileDownloads>();
        StorageConfigModel storage;
        int nextId;

        public string BaseUri { get; }

        public DataRoomService(int port)
        {
            BaseUri = string.Format("http://127.0.0.1:{0}/", port);
            listener.Prefixes.Add(BaseUri);
        }

        public static int PortSetting(string[] args)
        {
            var setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("DATAROOM_PORT");
            return string.IsNullOrEmpty(setting) ? 8085 : int.Parse(setting);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            using (var service = new DataRoomService(PortSetting(args)))
            {
                service.Start();
                Console.WriteLine("Data-room service stand-in on " + service.BaseUri + "; Ctrl+C or kill stops it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    lock (rooms)
                        Answer(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, e.Message);
                }
            }
        }

        static void Reply(HttpListenerContext context, int status, object body)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static T Body<T>(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }

        string NewId(string kind) => kind + (++nextId);

        void Record(RoomState room, string action, string itemId, string name, string xid)
        {
            room.History.Add(new FolderProvenance { Action = action, ItemId = itemId, Name = name, XID = xid, Date = DateTime.UtcNow });
        }

        static object Page(List<FolderProvenance> entries, HttpListenerRequest request, Func<int, int, List<FolderProvenance>, object> make)
        {
            int numResults = int.Parse(request.QueryString["numResults"] ?? "50"), offset = int.Parse(request.QueryString["offset"] ?? "0");
            return make(entries.Count, offset, entries.Skip(offset).Take(numResults).ToList());
        }

        static void Upsert(List<PermissionsByXID> list, PermissionsByXID permissions)
        {
            list.RemoveAll(p => p.XID == permissions.XID);
            list.Add(permissions);
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var auth = request.Headers["Authorization"];
            if (auth == null || !auth.StartsWith("IxritraId ") || auth.Length <= "IxritraId ".Length)
            {
                Reply(context, 401, "no session");
                return;
            }
            var xid = auth.Substring("IxritraId ".Length);
            var query = request.QueryString;
            var method = request.HttpMethod;
            var parts = request.Url.AbsolutePath.Trim('/').Split('/').Select(HttpUtility.UrlDecode).ToArray();
            if (parts[0] != "api")
            {
                Reply(context, 404, "no such route");
                return;
            }

            if (parts.Length == 1)
            {
                if (method == "GET")
                    Reply(context, 200, rooms.Values.Select(r => r.Room).ToList());
                else if (method == "POST")
                    Reply(context, 200, rooms.Values.Select(r => Access(r, xid)).ToList());
                else if (method == "PUT")
                {
                    var room = new RoomState { Room = new Room { RoomId = NewId("room"), Title = query["title"], Owner = xid, LastAccessed = DateTime.UtcNow } };
                    room.Permissions.Add(new PermissionsByXID { XID = xid, Permissions = new List<string> { "Owner" } });
                    rooms[room.Room.RoomId] = room;
                    Record(room, "CreateRoom", room.Room.RoomId, room.Room.Title, xid);
                    Reply(context, 200, room.Room.RoomId);
                }
                else
                    Reply(context, 405, method);
                return;
            }

            if (parts[1] == "other")
            {
                if (parts.Length == 2 && method == "GET")
                    Reply(context, 200, downloads);
                else if (parts.Length == 3 && method == "DELETE" && downloads.RemoveAll(d => d.DownloadId == parts[2]) > 0)
                    Reply(context, 200, true);
                else
                    Reply(context, 404, "no such download");
                return;
            }

            if (parts[1] == "cloudstorage" && parts.Length == 3 && parts[2] == "setup")
            {
                if (method == "PUT" && !string.IsNullOrEmpty(query["provider"]) && !string.IsNullOrEmpty(query["code"]))
                {
                    storage = new StorageConfigModel { Provider = query["provider"], Configured = true };
                    Reply(context, 200, true);
                }
                else if (method == "GET" && storage != null)
                    Reply(context, 200, storage);
                else if (method == "DELETE" && storage != null)
                {
                    storage = null;
                    Reply(context, 200, true);
                }
                else
                    Reply(context, method == "PUT" ? 400 : 404, "no cloud storage");
                return;
            }

            RoomState state;
            if (!rooms.TryGetValue(parts[1], out state))
            {
                Reply(context, 404, "no such room");
                return;
            }
            AnswerRoom(context, state, parts.Skip(2).ToArray(), xid);
        }

        static RoomAccess Access(RoomState room, string xid)
        {
            var mine = room.Permissions.FirstOrDefault(p => p.XID == xid);
            return new RoomAccess { RoomId = room.Room.RoomId, Title = room.Room.Title, LastAccessed = room.Room.LastAccessed, Permissions = mine == null ? new List<string>() : mine.Permissions };
        }

        void AnswerRoom(HttpListenerContext context, RoomState room, string[] path, string xid)
        {
            var request = context.Request;
            var method = request.HttpMethod;
            var query = request.QueryString;
            var id = room.Room.RoomId;
            var section = path.Length > 0 ? path[0] : "";

            if (section == "")
            {
                if (method == "GET")
                    Reply(context, 200, room.Room);
                else if (method == "POST")
                {
                    room.Room.Title = Body<string>(request);
                    Record(room, "RenameRoom", id, room.Room.Title, xid);
                    Reply(context, 200, true);
                }
                else if (method == "DELETE")
                {
                    rooms.Remove(id);
                    downloads.RemoveAll(d => d.RoomId == id);
                    Reply(context, 200, true);
                }
                else
                    Reply(context, 405, method);
            }
            else if (section == "access" && method == "GET")
                Reply(context, 200, Access(room, xid));
            else if (section == "details" && method == "GET")
            {
                if (query["updateLastAccessTime"] == "True")
                    room.Room.LastAccessed = DateTime.UtcNow;
                string folderId = query["folderId"], fileId = query["fileId"];
                var files = room.Files.Where(f => (string.IsNullOrEmpty(folderId) || f.FolderId == folderId) && (string.IsNullOrEmpty(fileId) || f.FileId == fileId)).ToList();
                Reply(context, 200, new RoomDetails { Room = room.Room, Folders = room.Folders, Files = files });
            }
            else if (section == "provenance" && method == "GET")
                Reply(context, 200, Page(room.History, request, (count, offset, entries) => new RoomProvenanceResponse { Count = count, Offset = offset, Entries = entries }));
            else if (section == "permissions" && method == "GET")
                Reply(context, 200, room.Permissions);
            else if (section == "permissions" && method == "POST")
            {
                var permissions = Body<PermissionsByXID>(request);
                Upsert(room.Permissions, permissions);
                Record(room, "SetRoomPermissions", id, permissions.XID, xid);
                Reply(context, 200, true);
            }
            else if (section == "files")
                AnswerFiles(context, room, path, xid);
            else if (section == "folders")
                AnswerFolders(context, room, path, xid);
            else
                Reply(context, 404, "no such route");
        }

        void AnswerFiles(HttpListenerContext context, RoomState room, string[] path, string xid)
        {
            var request = context.Request;
            var method = request.HttpMethod;
            if (path.Length == 1)
            {
                if (method == "GET")
                    Reply(context, 200, room.Files);
                else if (method == "PUT")
                {
                    var folderId = request.QueryString["folderId"] ?? "";
                    if (folderId != "" && room.Folders.All(f => f.FolderId != folderId))
                    {
                        Reply(context, 404, "no such folder");
                        return;
                    }
                    var batch = Body<ExplorerDataRoomsUploadedMessage>(request);
                    foreach (var file in batch.Files)
                    {
                        file.RoomId = room.Room.RoomId;
                        file.FileId = NewId("file");
                        file.FolderId = folderId;
                        file.CreatedAt = file.LastModified = DateTime.UtcNow;
                        room.Files.Add(file);
                        Record(room, "UploadFile", file.FileId, file.Name, xid);
                    }
                    Reply(context, 200, true);
                }
                else
                    Reply(context, 405, method);
                return;
            }

            var found = room.Files.FirstOrDefault(f => f.FileId == path[1]);
            if (found == null)
            {
                Reply(context, 404, "no such file");
                return;
            }
            var action = path.Length > 2 ? path[2] : "";
            if (action == "" && method == "GET")
            {
                downloads.Add(new FileDownloads { DownloadId = NewId("download"), RoomId = room.Room.RoomId, FileId = found.FileId, Name = found.Name });
                Reply(context, 200, found);
            }
            else if (action == "" && method == "POST")
            {
                found.Name = Body<string>(request);
                found.LastModified = DateTime.UtcNow;
                Record(room, "RenameFile", found.FileId, found.Name, xid);
                Reply(context, 200, true);
            }
            else if (action == "" && method == "DELETE")
            {
                room.Files.Remove(found);
                room.FilePermissions.Remove(found.FileId);
                Record(room, "DeleteFile", found.FileId, found.Name, xid);
                Reply(context, 200, true);
            }
            else if (action == "properties" && method == "GET")
                Reply(context, 200, found);
            else if (action == "provenance" && method == "GET")
                Reply(context, 200, Page(room.History.Where(h => h.ItemId == found.FileId).ToList(), request, (count, offset, entries) => new FileProvenanceResponse { Count = count, Offset = offset, Entries = entries }));
            else if (action == "permissions" && method == "GET")
                Reply(context, 200, room.FilePermissions.TryGetValue(found.FileId, out var list) ? list : new List<PermissionsByXID>());
            else if (action == "permissions" && method == "POST")
            {
                if (!room.FilePermissions.ContainsKey(found.FileId))
                    room.FilePermissions[found.FileId] = new List<PermissionsByXID>();
                var permissions = Body<PermissionsByXID>(request);
                Upsert(room.FilePermissions[found.FileId], permissions);
                Record(room, "SetFilePermissions", found.FileId, permissions.XID, xid);
                Reply(context, 200, true);
            }
            else if (action == "folder" && method == "PUT")
            {
                var folderId = Body<string>(request);
                if (room.Folders.All(f => f.FolderId != folderId))
                {
                    Reply(context, 404, "no such folder");
                    return;
                }
                found.FolderId = folderId;
                Record(room, "MoveFile", found.FileId, found.Name, xid);
                Reply(context, 200, true);
            }
            else
                Reply(context, 404, "no such route");
        }

        void AnswerFolders(HttpListenerContext context, RoomState room, string[] path, string xid)
        {
            var request = context.Request;
            var method = request.HttpMethod;
            if (path.Length == 1)
            {
                if (method == "GET")
                    Reply(context, 200, room.Folders);
                else if (method == "PUT")
                {
                    var folder = new Folder { RoomId = room.Room.RoomId, FolderId = NewId("folder"), Name = Body<string>(request), CreatedAt = DateTime.UtcNow, LastModified = DateTime.UtcNow };
                    room.Folders.Add(folder);
                    Record(room, "CreateFolder", folder.FolderId, folder.Name, xid);
                    Reply(context, 200, true);
                }
                else
                    Reply(context, 405, method);
                return;
            }

            var found = room.Folders.FirstOrDefault(f => f.FolderId == path[1]);
            var action = path.Length > 2 ? path[2] : "";
            if (found == null)
                Reply(context, 404, "no such folder");
            else if (action == "provenance" && method == "GET")
                Reply(context, 200, Page(room.History.Where(h => h.ItemId == found.FolderId).ToList(), request, (count, offset, entries) => new FolderProvenanceResponse { Count = count, Offset = offset, Entries = entries }));
            else if (action == "folder" && method == "POST")
            {
                found.Name = Body<string>(request);
                found.LastModified = DateTime.UtcNow;
                Record(room, "RenameFolder", found.FolderId, found.Name, xid);
                Reply(context, 200, true);
            }
            else if (action == "folder" && method == "DELETE")
            {
                var inFolder = room.Files.Where(f => f.FolderId == found.FolderId).ToList();
                if (request.QueryString["deleteFiles"] == "True")
                    room.Files.RemoveAll(inFolder.Contains);
                else
                    inFolder.ForEach(f => f.FolderId = "");
                room.Folders.Remove(found);
                Record(room, "DeleteFolder", found.FolderId, found.Name, xid);
                Reply(context, 200, true);
            }
            else
                Reply(context, 404, "no such route");
        }
    }
}
