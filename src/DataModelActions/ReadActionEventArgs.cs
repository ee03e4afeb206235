/*
 * Event args for read actions that let a handler change the value or read-only flag being read.
 * Each value is held in a container that derives from MarshalByRefObject. When the Serializable
 * args are copied across an application domain boundary, the container is still marshaled by
 * reference, so a handler's assignment reaches the container held by whoever raised the event.
 */
namespace torneTec.HostCoreServer.DataModelActions
{
  [System.Serializable]
  class ValueContainer : System.MarshalByRefObject
  {
    #region Fields

    public object value;

    #endregion
    #region Constructors

    public ValueContainer()
    { this.value = null; }

    #endregion
  }

  /// <summary>
  /// Action arguments for the <see cref="IConsistentValue"/>'s OnValueRead action.
  /// </summary>
  [System.Serializable()]
  public class ValueReadActionEventArgs : ActionEventArgs
  {
    #region Fields

    ValueContainer valueContainer;

    #endregion

    #region Constructors

    public ValueReadActionEventArgs(object value) : base(ActionTarget.OnValueRead)
    {
      this.valueContainer = new ValueContainer();
      this.valueContainer.value = value;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The setter lets a handler replace the value seen through these args.
    /// </summary>
    public object Value
    {
      get { return this.valueContainer.value; }
      set { this.valueContainer.value = value; }
    }

    #endregion
  }

  [System.Serializable]
  class ReadOnlyContainer : System.MarshalByRefObject
  {
    #region Fields

    public bool readOnly;

    #endregion
  }
  /// <summary>
  /// Action arguments for the <see cref="IConsistentValue"/>'s  OnReadOnlyRead action.
  /// </summary>
  [System.Serializable()]
  public class ReadOnlyReadActionEventArgs : ActionEventArgs
  {
    #region Fields

    /// <summary>
    /// Created at field initialization, so the container exists before the constructor stores the
    /// flag.
    /// </summary>
    ReadOnlyContainer container = new ReadOnlyContainer();
    #endregion

    #region Constructors

    public ReadOnlyReadActionEventArgs(bool readOnly) :
      base(ActionTarget.OnReadOnlyRead)
    {
      container.readOnly = readOnly;
    }

    #endregion

    #region Properties

    public bool ReadOnly
    {
      get { return container.readOnly; }
      set { container.readOnly = value; }
    }

    #endregion
  }
}
