namespace Common.Library;

public static class VersionHelper
{
    /// <summary>
    /// Checks if one version string is greater than or equal to another version string using System.Version for proper parsing.
    /// </summary>
    /// <param name="version">Version in string format (e.g., "1.2.3.4" or "1.2.26012.30633").</param>
    /// <param name="compareTo">Version in string format (e.g., "1.2.3.4" or "1.2.26012.30633").</param>
    /// <returns>True if version >= compareTo, false otherwise.</returns>
    public static bool IsVersionGreaterThanOrEqualTo(string version, string compareTo)
    {
        // Null or empty input on either side gives false, not an exception.
        if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(compareTo))
        {
            return false;
        }

        // Version.TryParse handles formats like "1.2.26012.30633" correctly
        if (System.Version.TryParse(version, out System.Version? versionObj) && 
            System.Version.TryParse(compareTo, out System.Version? compareObj))
        {
            // Missing components compare lower, so "1.2" >= "1.2.0" is false.
            return versionObj >= compareObj;
        }

        // Unparsable input such as "1.2.x" also gives false.
        return false;
    }
}
