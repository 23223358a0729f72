using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// One page of room history: the same page shape as <see cref="FolderProvenanceResponse"/>.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class RoomProvenanceResponse : FolderProvenanceResponse
    {
    }
}
