namespace torneTec.HostCoreServer.DataModelActions
{
  /// <summary>
  /// Action arguments for the <see cref="IWorkingValue"/>'s OnValueChanged action.
  /// </summary>
  [System.Serializable()]
  public class ValueChangedActionEventArgs : ActionEventArgs
  {
    #region Fields

    object oldValue;
    object newValue;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an instance of <b>ValueChangedActionEventArgs</b>.
    /// </summary>
    /// <param name="oldValue">The value before the change.</param>
    /// <param name="newValue">The value after the change.</param>
    public ValueChangedActionEventArgs(object oldValue, object newValue)
      : this(oldValue, newValue, ActionTarget.OnValueChanged)
    {
    }

    /// <summary>
    /// Creates an instance for the given <see cref="ActionTarget"/>.
    /// </summary>
    public ValueChangedActionEventArgs(object oldValue, object newValue, ActionTarget target)
      : base(target)
    {
      this.oldValue = oldValue;
      this.newValue = newValue;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The value before the change.
    /// </summary>
    public object OldValue
    {
      get { return this.oldValue; }
    }

    /// <summary>
    /// The value after the change.
    /// </summary>
    public object NewValue
    {
      get { return this.newValue; }
    }

    #endregion
  }
}
