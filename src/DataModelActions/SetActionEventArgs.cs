using System;

namespace torneTec.HostCoreServer.DataModelActions
{
  /// <summary>
  ///  Action arguments for the <see cref="IConsistentValue"/>'s  OnReadOnlyWrite action.
  /// </summary>
  [Serializable]
  public class ReadOnlyWriteActionEventArgs : ActionEventArgs
  {
    #region Fields

    /// <summary>
    /// Held in a MarshalByRefObject container, so a handler's change to ReadOnly is seen by the
    /// code that raised the event.
    /// </summary>
    ReadOnlyContainer container = new ReadOnlyContainer();
    #endregion

    #region Constructors

    /// <summary>
    /// Creates an instance of <b>ReadOnlyWriteActionEventArgs</b>.
    /// </summary>
    /// <param name="readOnly"><value>true</value> if the element is to be set to read-only mode, <value>false</value> if not.</param>
    public ReadOnlyWriteActionEventArgs(bool readOnly) : base(ActionTarget.OnReadOnlyWrite)
    {
      container.readOnly = readOnly;
    }

    #endregion

    #region Properties

    /// <summary>
    /// If the value is to be read only or not.
    /// </summary>
    public bool ReadOnly
    {
      get { return container.readOnly; }
      // A handler may change the read-only state that will be written.
      set { container.readOnly = value; }
    }

    #endregion
  }

  /// <summary>
  /// Action arguments for the <see cref="IConsistentValue"/>'s  OnValueSet action.
  /// </summary>
  [System.Serializable]
  public class ValueSetActionEventArgs : ValueChangedActionEventArgs
  {
    /// <summary>
    /// Creates an instance of this class by assigning oldValue and newValue
    /// </summary>
    /// <param name="oldValue">contains the old value before action occurs</param>
    /// <param name="newValue">contains the new value after action occured</param>
    public ValueSetActionEventArgs(
      object oldValue, 
      object newValue)
      : base(oldValue, newValue, ActionTarget.OnValueSet)
    {
    }
  }
}
