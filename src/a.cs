internal static class a {
    // The subkey of Registry.LocalMachine that holds the licence values.
    internal static readonly string ai = @"SOFTWARE\GamesMedia" ;
}
