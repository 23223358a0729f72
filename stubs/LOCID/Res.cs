/*
 * Stand-in for the hidden-string ids that the bootstrapper's messages are looked up by
 * (LOCID.LOCIDSG.Res.Id(n)). The real table can't be had and is not decoded here: every id maps to
 * an opaque resource key made from the id itself, which LanguageUtilities.GetStringFromResource
 * then looks up (and shows as it is when no translation exists).
 */
namespace LOCID
{
    internal static class LOCIDSG
    {
        internal static class Res
        {
            public static string Id(int id)
            {
                return "LOCID_" + id;
            }
        }
    }
}
