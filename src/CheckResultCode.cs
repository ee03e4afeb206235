namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Result of a check.
  /// </summary>
  [System.Flags]
  public enum CheckResultCode
  {
    /// <summary>
    /// Flags combine, so test with a bitwise AND rather than ==. Conflict | Error is 3.
    /// </summary>
    NoErrors = 0,
    Conflict = 1,
    Error = 2
  }
}
