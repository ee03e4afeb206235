namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Defines when checks are performed.
  /// </summary>
  public enum CheckMode
  {
    /// <summary>
    /// DirtyOnly is zero, so it is the default for an unset value.
    /// </summary>
    DirtyOnly = 0,
    Always = 1
  }
}
