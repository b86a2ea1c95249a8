/*
 * Parses a dotted four-part numeric version string into a list of ushort values and compares two
 * versions part by part, most significant part first. Text that lacks the pattern at its start
 * leaves the parts null and the version invalid, and an invalid argument makes the comparisons
 * return false.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GarviMex.USBBridge;

record Version
{
    readonly List<ushort>? datas;
    readonly string? versionStr;
    /// <summary>
    /// Only a constructor run that parsed all four parts leaves four entries.
    /// </summary>
    public bool IsValid => Datas is { Count: 4 };
    public List<ushort>? Datas => datas;
    public string? VersionStr => versionStr;

    public Version(string inputStr)
    {
        // Anchored only at the start, so trailing text is left out of Datas but kept in
        // VersionStr.
        var reg = new Regex(@"^\d+\.\d+\.\d+\.\d+");

        // Trimming first lets leading whitespace still match the start-anchored pattern.
        inputStr = inputStr.Trim();

        if (!reg.IsMatch(inputStr))
        {
            return;
        }

        datas = new();

        var arr = reg.Match(inputStr).Value.Split('.');

        for (var i = 0; i < 4; i++)
        {
            // Throws if a part exceeds 65535.
            Datas.Add(ushort.Parse(arr[i]));
        }

        versionStr = inputStr;
    }

    public bool IsNewestThanThis(string inputStr)
    {
        if (string.IsNullOrWhiteSpace(inputStr))
        {
            return false;
        }

        var version = new Version(inputStr);

        return IsNewestThanThis(version);
    }

    public bool IsNewestThanThis(Version version)
    {
        if (version is null || !version.IsValid)
        {
            return false;
        }

        for (var i = 0; i < 4; i++)
        {
            if (this.Datas![i] > version.Datas![i])
            {
                return false;
            }

            if (this.Datas[i] < version.Datas[i])
            {
                return true;
            }
        }

        // All four parts being equal also returns true.
        return true;
    }
}
