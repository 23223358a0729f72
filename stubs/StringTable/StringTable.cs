/*
 * Stand-in for the hidden-string table that the licensing code reads its names from (request
 * names, record and field names). The real table can't be had and is not decoded here: every id
 * maps to an opaque key made from the id itself, so the client and the service, which ask for the
 * same ids, agree on each name.
 */
internal static class StringTable
{
    public static string Get(int id)
    {
        return "s" + id;
    }
}
