/*
 * Holds the XML namespace string that the data contracts pass as Constant.NS.
 */
namespace Ixritra.Id.Client.API
{
    public static class Constant
    {
        public const string NS = "http://schemas.ixritra.com/ixritra/id/api";
    }
}
