namespace torneTec.HostCoreServer.DataModelActions
{
  /// <summary>
  /// Action arguments for <see cref="IConsistentValue"/>'s OnCheck action.
  /// </summary>
  [System.Serializable()]
  public class ValueCheckedActionEventArgs : ActionEventArgs
  {
    #region Fields

    /// <summary>
    /// A flags value, so it can be Conflict | Error together.
    /// </summary>
    CheckResultCode checkResult;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an instance of <b>ValueCheckedActionEventArgs</b>.
    /// </summary>
    /// <param name="checkResult"><see cref="CheckResultCode"/> of value's range check.</param>
    public ValueCheckedActionEventArgs(CheckResultCode checkResult)
      : base(ActionTarget.OnValueChecked)
    {
      this.checkResult = checkResult;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Result of the value's range check.
    /// </summary>
    public CheckResultCode CheckResult
    {
      get { return checkResult; }
    }

    #endregion
  }
}
