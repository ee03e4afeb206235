/*
 * Holds the consistent element to serialize and the SerializingMode flags for its content.
 */
namespace torneTec.HostCoreServer.DataModel
{
  public interface IDataModelSerializer
  {
    IConsistentElement Element { get; set; }

    SerializingMode Mode { get; set; }
  }
}
