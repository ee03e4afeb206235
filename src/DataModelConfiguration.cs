namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Constants used for data model paths.
  /// </summary>
  public static class DataModelConfiguration
  {
    /// <summary>
    /// A single backslash. "." and ".." are path segments for the current and parent element.
    /// </summary>
    public const char PathDelimiter = '\\';
    public const string CurrentInPath = ".";
    public const string ParentInPath = "..";
  }
}
