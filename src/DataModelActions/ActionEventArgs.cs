namespace torneTec.HostCoreServer.DataModelActions
{
  /// <summary>
  /// Base class for all IConsistentElement action events' arguments.
  /// </summary>
  [System.Serializable()]
  public class ActionEventArgs : System.EventArgs
  {
    #region Fields

    /// <summary>
    /// Fixed when the event is created, so handlers can switch on it to identify the event kind.
    /// </summary>
    ActionTarget target;

    #endregion

    /// <summary>
    /// Creates an action event with the specified target.
    /// </summary>
    /// <param name="target"><see cref="ActionTarget"/> for this event invocation.</param>
    public ActionEventArgs(ActionTarget target)
    {
      this.target = target;
    }

    #region Properties

    /// <summary>
    /// The <see cref="ActionTarget"/> of this event instance.
    /// </summary>
    public ActionTarget Target
    {
      get { return this.target; }
    }

    #endregion
  }
}
