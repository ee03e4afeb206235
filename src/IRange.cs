using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Base interface for all ranges.
  /// </summary>
  public interface IRange
  {
    /// <summary>
    /// Checks the given value valid
    /// </summary>
    /// <param name="value">The value to check.</param>
    /// <returns><c>true</c> if the range check passed, <c>false</c> otherwise</returns>
    bool Check(IWorkingValue value);

    /// <summary>
    /// Returns the error message of the last failed check or an empty string if the last check was passed.
    /// </summary>
    IMessage LastCheckMessage { get; }
  }
}
