using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Whole-number save values over PlayerPrefs. Each value is stored with a checksum of its key and
/// value, so a value that a player edits in the save reads as 0 instead of the edited number. A
/// missing key reads as 0 too.
/// </summary>
public static class ProtectedPrefs
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static int GetInt(string key)
    {
        // Stored as "value:checksum".
        string[] parts = PlayerPrefs.GetString(key).Split(':');
        int value;
        if (parts.Length == 2 && int.TryParse(parts[0], out value) && parts[1] == Checksum(key, value))
            return value;
        return 0;
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetString(key, value + ":" + Checksum(key, value));
    }

    static string Checksum(string key, int value)
    {
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(key + ":" + value)));
        }
    }
}
