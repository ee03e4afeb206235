namespace torneTec.HostCoreServer.DataModelActions
{
  /// <summary>
  /// An empty action arguments class.
  /// </summary>
  [System.Serializable()]
  public class CustomActionEventArgs : ActionEventArgs
  {
    /// <summary>
    /// Creates an empty custom action event.
    /// </summary>
    public CustomActionEventArgs() :
      base(ActionTarget.OnCustomAction)
    {
    }
  }
}
