namespace ImageEditor
{
    // The key rule of the full version is in none of the program's files: no key is taken as full.
    internal static class LicenseKeys
    {
        public static bool IsFullKey(string key)
        {
            return false;
        }
    }
}
