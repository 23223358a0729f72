using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Ixritra.Id.Client.API;
using Ixritra.Id.Client.API.ExplorerDataRooms;
using Stubs.DataRoom;
using Xunit;
using File = Ixritra.Id.Client.API.ExplorerDataRooms.File;

namespace Ixritra.Tests.DataRooms {
	public sealed class DataRoomClientTests : IDisposable {
		readonly DataRoomService service;
		readonly DataRoomClient client;
		readonly SessionToken session = new SessionToken("xid=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes("id=tester&email=t@localhost"))));

		public DataRoomClientTests() {
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			service = new DataRoomService(port);
			service.Start();
			client = new DataRoomClient(service.BaseUri, service.BaseUri);
		}

		public void Dispose() {
			client.Dispose();
			service.Dispose();
		}

		string RoomWithFolderAndFile(out string folderId, out string fileId) {
			var roomId = client.CreateRoom(session, "Deal");
			Assert.True(client.CreateFolder(session, roomId, "Reports"));
			folderId = client.GetFolders(session, roomId).Single().FolderId;
			Assert.True(client.UploadFiles(session, roomId, folderId, new ExplorerDataRoomsUploadedMessage { Files = new List<File> { new File { Name = "q1.pdf" } } }));
			fileId = client.GetFiles(session, roomId).Single().FileId;
			return roomId;
		}

		[Fact]
		public void Rooms() {
			var roomId = client.CreateRoom(session, "Deal");
			Assert.NotEqual("", roomId);
			Assert.Equal("Deal", client.GetRooms(session).Single().Title);
			Assert.True(client.RenameRoom(session, roomId, "Deal 2"));
			Assert.Equal("Deal 2", client.GetRoom(session, roomId).Title);
			Assert.Contains("Owner", client.GetRoomAccess(session, roomId).Permissions);
			Assert.Equal(roomId, client.GetRoomAccess(session).Single().RoomId);
			Assert.Equal("Deal 2", client.GetRoomDetails(session, roomId).Room.Title);
			Assert.True(client.DeleteRoom(session, roomId));
			Assert.Empty(client.GetRooms(session));
			Assert.Equal("R&D #1+2", client.GetRoom(session, client.CreateRoom(session, "R&D #1+2")).Title);
		}

		[Fact]
		public void FoldersAndFiles() {
			var roomId = RoomWithFolderAndFile(out var folderId, out var fileId);
			Assert.True(client.RenameFolder(session, roomId, folderId, "Old reports"));
			Assert.Equal("Old reports", client.GetFolders(session, roomId).Single().Name);
			Assert.True(client.RenameFile(session, roomId, fileId, "q2.pdf"));
			Assert.Equal("q2.pdf", client.GetFileProperties(session, roomId, fileId).Name);
			Assert.True(client.CreateFolder(session, roomId, "Archive"));
			var archive = client.GetFolders(session, roomId).Single(f => f.Name == "Archive").FolderId;
			Assert.True(client.MoveFileToFolder(session, roomId, fileId, archive));
			Assert.Equal(fileId, client.GetRoomDetails(session, roomId, archive).Files.Single().FileId);
			Assert.True(client.DeleteFolder(session, roomId, archive, true));
			Assert.Empty(client.GetFiles(session, roomId));
			Assert.Single(client.GetFolders(session, roomId));
			Assert.False(client.DeleteFile(session, roomId, fileId));
		}

		[Fact]
		public void Permissions() {
			var roomId = RoomWithFolderAndFile(out _, out var fileId);
			Assert.True(client.SetRoomPermissions(session, roomId, new PermissionsByXID { XID = "guest", Permissions = new List<string> { "Read" } }));
			Assert.Equal(new[] { "Read" }, client.GetRoomPermissions(session, roomId).Single(p => p.XID == "guest").Permissions);
			Assert.True(client.SetFilePermissions(session, roomId, fileId, new PermissionsByXID { XID = "guest", Permissions = new List<string> { "Download" } }));
			Assert.Equal("guest", client.GetFilePermissions(session, roomId, fileId).Single().XID);
		}

		[Fact]
		public void HistoryGrowsAndPages() {
			var roomId = RoomWithFolderAndFile(out var folderId, out var fileId);
			client.RenameFile(session, roomId, fileId, "q2.pdf");
			var page = client.GetRoomProvenance(session, roomId, 2, 1);
			Assert.Equal(4, page.Count);
			Assert.Equal(new[] { "CreateFolder", "UploadFile" }, page.Entries.Select(e => e.Action));
			Assert.Equal(new[] { "UploadFile", "RenameFile" }, client.GetFileProvenance(session, roomId, fileId, 10, 0).Entries.Select(e => e.Action));
			Assert.Equal("Reports", client.GetFolderProvenance(session, roomId, folderId, 10, 0).Entries.Single().Name);
		}

		[Fact]
		public void DownloadQueue() {
			var roomId = RoomWithFolderAndFile(out _, out var fileId);
			Assert.True(client.DownloadFile(session, roomId, fileId));
			var queued = client.GetDownloadRequests(session).Single();
			Assert.Equal(fileId, queued.FileId);
			Assert.True(client.DeleteDownloadRequest(session, queued.DownloadId));
			Assert.Empty(client.GetDownloadRequests(session));
			Assert.False(client.DeleteDownloadRequest(session, queued.DownloadId));
		}

		[Fact]
		public void CloudStorage() {
			Assert.Null(client.GetCloudStorageProviderConfig(session));
			Assert.True(client.SetupCloudStorageProvider(session, DataRoomClient.StorageProviders.Dropbox, "code1"));
			Assert.Equal("Dropbox", client.GetCloudStorageProviderConfig(session).Provider);
			Assert.True(client.DeleteCloudStorageProvider(session));
			Assert.False(client.DeleteCloudStorageProvider(session));
		}

		[Fact]
		public void RefusedCallsReturnTheirFailureValues() {
			var roomId = client.CreateRoom(session, "Deal");
			var noSession = new SessionToken("");
			Assert.Equal("", client.CreateRoom(noSession, "Other"));
			Assert.Empty(client.GetRooms(noSession));
			Assert.Null(client.GetRoom(noSession, roomId));
			Assert.False(client.RenameRoom(noSession, roomId, "x"));
			Assert.Null(client.GetCloudStorageProviderConfig(noSession));
			Assert.Equal("Deal", client.GetRoom(session, roomId).Title);
		}

		[Fact]
		public void UnreachableServiceIsAFailureNotAnException() {
			var uri = service.BaseUri;
			service.Dispose();
			using (var offline = new DataRoomClient(uri, uri)) {
				Assert.Null(offline.GetFiles(session, "room1"));
				Assert.False(offline.IsAvailable("proxy", "message"));
			}
		}
	}
}
