/*
 * Stand-in for the hidden-string table behind labelsupport.str(n) that the open-file checks read
 * their program names from. The real table can't be had and is not decoded here: every id maps to
 * an opaque key made from the id itself.
 */
internal static class labelsupport
{
    public static string str(int id)
    {
        return "l" + id;
    }
}
