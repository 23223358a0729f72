// Example: DataRoomClient against a data-room service (the stand-in in stubs/DataRoomService by
// default). Usage: mono DataRoomExample.exe [service uri], e.g. http://127.0.0.1:8085/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ixritra.Id.Client.API;
using Ixritra.Id.Client.API.ExplorerDataRooms;

static class Program
{
    static void Main(string[] args)
    {
        var uri = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
        var claims = Convert.ToBase64String(Encoding.UTF8.GetBytes("id=example&email=example@localhost"));
        var session = new SessionToken("xid=" + Uri.EscapeDataString(claims));

        using (var client = new DataRoomClient(uri, uri))
        {
            var roomId = client.CreateRoom(session, "Example");
            client.CreateFolder(session, roomId, "Reports");
            var folder = client.GetFolders(session, roomId).First();
            client.UploadFiles(session, roomId, folder.FolderId, new ExplorerDataRoomsUploadedMessage { Files = new List<File> { new File { Name = "q1.pdf" } } });

            foreach (var room in client.GetRooms(session))
                Console.WriteLine("room {0}: {1}", room.RoomId, room.Title);
            foreach (var file in client.GetFiles(session, roomId))
                Console.WriteLine("file {0}: {1} in {2}", file.FileId, file.Name, file.FolderId);

            client.RenameFolder(session, roomId, folder.FolderId, "Reports 2026");
            Console.WriteLine("folder renamed: {0}", client.GetFolders(session, roomId).First().Name);
            client.DeleteRoom(session, roomId);
            Console.WriteLine("rooms left: {0}", client.GetRooms(session).Count);
        }
    }
}
