namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Serializes and stores a data model to resp. from files.
  /// </summary>
  /// <remarks>
  /// Files are bzipped in the XML format (rich includes).
  /// </remarks>
  public interface IDataModelFactory
  {
    /// <summary>
    /// Loads the given root elements from the given path.
    /// </summary>
    /// <param name="path">The path to read from.</param>
    /// <returns>The array of root elements.</returns>
    IConsistentElement[] LoadDataModel(string path);

    /// <summary>
    /// Store the given <see cref="IConsistentElement">root elements</see>
    /// to the given path.
    /// </summary>
    /// <param name="path">The path to save to.</param>
    /// <param name="elements">The array of root data model elements.</param>
    /// <param name="compress"><value>true</value> means the resulting file
    /// is compressed.</param>
    void SaveDataModel(string path, IConsistentElement[] elements, bool compress);
  }
}
