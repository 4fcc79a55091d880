/*
 * Defines the endpoint record and the string constants that tie ini sections and keys to lookup
 * names. Section names are what the ini file contains, while server names are the dictionary keys
 * that GetAccessInfo expects.
 */
using Lemonade;

namespace AccessConfigService {
  public class AccessInfo {
    public AccessInfo() {
    }

    public string User { get; set; }

    public string IP { get; set; }

    /// <summary>
    /// Holds 0 when the ini value does not parse as an integer.
    /// </summary>
    public int Port { get; set; }   
  }

  public class KeyDefines {
    public const string IP = "IP";
    public const string Port = "Port";
    public const string ConnectionTimeout = "ConnectionTimeout";
  }

  public class SectionDefines {
    public const string Auth = "AServer";
    public const string Middleware = "MServer";
    public const string Database = "Database";
    public const string License = "License";
    public const string PatchFile = "PatchFile";

    public const string Settings = "Settings";

  }

  /// <summary>
  /// These values, not SectionDefines, are the keys passed to GetAccessInfo.
  /// </summary>
  public class ServerDefines {
    public const string Name = "CVA";
    public const string Auth = "Auth";
    public const string Middleware = "MW";
    public const string Database = "DB";
    public const string License = "CVL";
    public const string Patch = "PS";    
  }


}
