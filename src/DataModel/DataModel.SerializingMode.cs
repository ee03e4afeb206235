namespace torneTec.HostCoreServer.DataModel
{
  /// <summary>
  /// Mode to serialize a data model.
  /// </summary>
  /// <remarks>SerializingModes can be logcally connected by using
  /// the bitwise or operator.</remarks>
  [System.Flags]
  public enum SerializingMode
  {
    /// <summary>
    /// Serializes the names and children only.
    /// </summary>
    Basic = 0,
    /// <summary>
    /// Serializes the values additionally to the basic data.
    /// </summary>
    Content = 0x01,
    /// <summary>
    /// Serializes the enabled flags additionally to the basic data.
    /// </summary>
    Enabled = 0x02,
    /// <summary>
    /// Serializes the tags additionally to the basic data.
    /// </summary>
    Tags = 0x04,
    /// <summary>
    /// Serializes the units additionally to the basic data.
    /// </summary>
    Unit = 0x08,
    /// <summary>
    /// Serializes the read only flags additionally to the basic data.
    /// </summary>
    ReadOnly = 0x10,
    /// <summary>
    /// Serializes everything. Unions all other modes.
    /// </summary>
    Everything = Basic | Content | Enabled | Tags | Unit | ReadOnly
  }
}
