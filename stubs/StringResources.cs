// Stand-in for the original build's hidden string table, which is not to be decoded here.
// It decodes nothing: each id gives its own number as text, so every lookup is distinct and non-empty.
internal static class StringResources {
    internal static string LookupString(int id) {
        return id.ToString () ;
    }
}
