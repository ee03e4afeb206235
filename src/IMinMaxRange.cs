namespace torneTec.HostCoreServer
{

  /// <summary>
  /// Represents a range containing a minimum and a maximum value.
  /// </summary>
  public interface IMinMaxRange : IRange
  {
    /// <summary>
    /// The minimum value of this range.
    /// </summary>
    object MinValue { get; set; }

    /// <summary>
    /// The maximum value of this range.
    /// </summary>
    object MaxValue { get; set; }

    /// <summary>
    /// if the minimum value is INCLUDED (allowed) in the range or not.
    /// </summary>
    bool MinValueIncluded { get; set; }

    /// <summary>
    /// if the maximum value is INCLUDED (allowed) in the range or not.
    /// </summary>
    bool MaxValueIncluded { get; set; }
  }
}
