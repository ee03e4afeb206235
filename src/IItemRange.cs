using System.Collections;

namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Represents a range containing a list of allowed items.
  /// </summary>
  public interface IItemRange : IRange
  {
    /// <summary>
    /// The items of this range.
    /// </summary>
    IList List { get; }
  }
}
