namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Represents a sorted node in the working data model.
  /// </summary>
  public interface IWorkingSortedNode : IWorkingNode, System.Collections.Generic.IList<IWorkingElement>
  {
    /// <summary>
    /// Return index of element with given name.
    /// </summary>
    /// <returns>Index of element or -1 if element can't be found.</returns>
    int IndexOf(string name);
  }
}
