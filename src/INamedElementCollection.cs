using System.Collections.Generic;

namespace torneTec.HostCoreServer
{
  /// <summary>
  /// A collection of elements that are told apart by their names.
  /// </summary>
  public interface INamedElementCollection<Element> : ICollection<Element>
  {
    /// <summary>
    /// Returns the element of the given name. Throws <see cref="System.ArgumentException"/>
    /// if there is none.
    /// </summary>
    Element this[string name] { get; }

    /// <summary>
    /// The names of all elements, in the order of the elements.
    /// </summary>
    ICollection<string> Names { get; }

    /// <summary>
    /// Removes the element of the given name.
    /// </summary>
    /// <returns><value>true</value> if an element was removed.</returns>
    bool Remove(string name);

    /// <summary>
    /// Tries to find the element at the given path, names joined by
    /// <see cref="DataModelConfiguration.PathDelimiter"/>.
    /// </summary>
    bool TryGetElement(string path, out Element element);
  }
}
