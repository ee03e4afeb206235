namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Marks the constructor that a data model factory calls to create the class.
  /// </summary>
  [System.AttributeUsage(System.AttributeTargets.Constructor)]
  public class DataModelFactoryConstructorAttribute : System.Attribute
  {
  }
}
