namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Represents a range containing a maximum string length.
  /// </summary>
  public interface IStringLengthRange : IRange
  {
    /// <summary>
    /// The maximum length of the string.
    /// </summary>
    int MaxLength { get; set; }
  }
}
