using System;

namespace Connect.Library;

/// <summary>
/// Provides helper methods for working with version numbers.
/// </summary>
public static class VersionHelper
{
    /// <summary>
    /// Determines whether a version is greater than or equal to a comparison version.
    /// </summary>
    /// <param name="version">The version string to test.</param>
    /// <param name="compareTo">The version string to compare against.</param>
    public static bool IsVersionGreaterThanOrEqualTo(string version, string compareTo)
    {
        // Null or empty on either side never satisfies the check.
        if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(compareTo))
        {
            return false;
        }

        // Unparseable input yields false instead of throwing. Missing parts compare as lower, so
        // "1.2" is less than "1.2.0".
        return Version.TryParse(version, out var parsedVersion)
               && Version.TryParse(compareTo, out var parsedCompareTo)
               && parsedVersion >= parsedCompareTo;
    }
}
