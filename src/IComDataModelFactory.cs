namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Reads and stores a data model from resp. to files.
  /// </summary>
  /// <remarks>
  /// Files are bzipped in the XML format (rich includes).
  /// </remarks>
  [System.Obsolete]
  public interface IComDataModelFactory
  {
    /// <summary>
    /// Loads the root element of the data model given by the path.
    /// </summary>
    /// <param name="path">The path to read from.</param>
    [System.Obsolete]
    object LoadDataModel(string path);

    /// <summary>
    /// Store the given data model to the given path.
    /// </summary>
    /// <param name="path">The path to save to.</param>
    /// <param name="elements">The array of root data model elements.</param>
    /// <param name="compress"><value>true</value> means the resulting file
    /// is compressed.</param>
    [System.Obsolete]
    void SaveDataModel(string path, object elements, bool compress);
  }
}
