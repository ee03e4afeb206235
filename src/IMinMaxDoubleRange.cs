namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Represents a range containing a minimum and a maximum value. Includes NaN (not a number).
  /// </summary>
  public interface IMinMaxDoubleRange : IMinMaxRange
  {
    /// <summary>
    /// If NaN shall be accepted or not.
    /// </summary>
    bool AcceptNaN { get; set; }
  }
}
