using System;
using System.Globalization;

/// <summary>
/// Stands for the table of strings that the code hides behind numeric ids; that table is not in
/// the repository. Each id reads as an opaque key, "s" followed by the id's digits without the
/// sign (-38108975 gives "s38108975"), so that what the code builds from one id (control ids,
/// command names, XML names, cookie and Session keys, file-name parts) stays consistent.
/// </summary>
internal static class StringResources
{
    internal static string GetString(int id)
    {
        return "s" + Math.Abs((long)id).ToString(CultureInfo.InvariantCulture);
    }
}
