using System.IO;
using Microsoft.Win32;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils
{
  /// <summary>
  /// An SRW specific registry access class
  /// </summary>
  public static class SRWRegistry
  {
    /// <summary>
    /// The full hive path is given because Registry.GetValue and SetValue take the root key name as
    /// part of the path.
    /// </summary>
    private const string SRWAppletKey = "HKEY_CURRENT_USER\\Software\\Rendalor\\CombiView\\SRWApplet";

    /// <summary>
    /// Gets a directory for a registry key
    /// </summary>
    /// <param name="keyName">The key name to access </param>
    /// <returns>The directory stored in the registry for the key</returns>
    public static string GetDirectory(string keyName)
    {
      // A missing value returns the default empty string; a missing key returns null, which also
      // fails the existence check.
      string returnString = (string)Registry.GetValue(SRWAppletKey, keyName, string.Empty);
      // A stored folder that no longer exists is reported as empty, so callers never receive a
      // stale path.
      if (!Directory.Exists(returnString))
      {
        returnString = string.Empty;
      }
      return returnString;
    }

    /// <summary>
    /// Sets the directory name for a registry key
    /// </summary>
    /// <param name="keyName">The key name to store the directory</param>
    /// <param name="keyValue">The directory information to store for the key</param>
    public static void SetDirectory(string keyName, string keyValue)
    {
      // Only existing folders are saved; any other value is silently ignored and the previous
      // entry stays.
      if (Directory.Exists(keyValue))
      {
        Registry.SetValue(SRWAppletKey, keyName, keyValue);
      }
    }

    /// <summary>
    /// Get the generic registry value for a given key
    /// </summary>
    /// <param name="keyName">The key to retreive a value for</param>
    /// <returns>The value of the key</returns>
    public static int GetValue(string keyName)
    {
      // Both a missing value (default 0) and a missing key (null) yield 0. A value stored as
      // something other than a DWORD makes the cast throw.
      object value = Registry.GetValue(SRWAppletKey, keyName, 0);

      if (value == null)
      {
        return 0;
      }

      return (int)value;
    }   
  }
}
