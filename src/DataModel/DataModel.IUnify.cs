using System.Collections.Generic;

namespace torneTec.HostCoreServer.DataModel
{
  /// <summary>
  /// Provides access to children and values of <see cref="IConsistentElement"/>s
  /// and <see cref="IWorkingElement"/>s in a generic way without knowing the
  /// real type.
  /// </summary>
  public interface IUnify<Element>
  {
    /// <summary>
    /// Each member takes the element as its first argument, so one algorithm can work over both
    /// consistent and working trees.
    /// </summary>
    string GetName(Element element);
    Element GetParent(Element element);
    Element GetRoot(Element element);
    /// <summary>
    /// Get actual value.
    /// </summary>
    /// <returns><p>Which type of value depends on the actual element.
    /// Some elements doesn't have any value (nodes) and return <value>null</value>.</p>
    /// </returns>
    object GetValue(Element element);
    /// <summary>
    /// A node's children seen as a named collection.
    /// </summary>
    INamedElementCollection<Element> GetCollection(Element element);
    /// <summary>
    /// Either argument may be the older or newer side, as the parameter names show.
    /// </summary>
    IElementDiff<Element> GetElementDiff(Element oldValue, Element newValue);

    /// <summary>
    /// Get read only state.
    /// </summary>
    /// <returns><value>true</value> if value is read only.</returns>
    /// <remarks>Only values returns other than <value>false</value>.</remarks>
    bool GetReadOnly(Element element);
    /// <summary>
    /// Set read only state.
    /// </summary>
    /// <param name="value">read only state to set.</param>
    /// <remarks>This method does nothing on nodes!</remarks>
    void SetReadOnly(Element element, bool value);
    /// <summary>
    /// Get enabled flag for an element.
    /// </summary>
    /// <param name="element">IConsistent- or IWorking-element</param>
    /// <returns>enabled flag</returns>
    bool GetEnabled(Element element);
    /// <summary>
    /// Set enabled flag for an element.
    /// </summary>
    /// <param name="element">IConsistent- or IWorking-element</param>
    /// <param name="value">enabled flag</param>
    void SetEnabled(Element element, bool value);
    /// <summary>
    /// Get range object of value.
    /// </summary>
    /// <param name="element">Root element to get value from.</param>
    /// <returns>Range object or <c>null</c> if no range object is set.</returns>
    IRange GetRange(Element element);
    /// <summary>
    /// Set range object of value.
    /// </summary>
    /// <param name="element">Root element to set value in.</param>
    /// <param name="range">Range object of value.</param>
    void SetRange(Element element, IRange range);
    /// <summary>
    /// Get actual value.
    /// </summary>
    /// <param name="element">Root element to get value from.</param>
    /// <param name="dmPath">
    /// If <c>null</c> or empty string the actual value is retrieved by calling GetValue(<paramref name="element"/>). If no
    /// element was found with the given path <c>null</c> is returned.
    /// </param>
    /// <returns>Actual value.</returns>
    object GetValue(Element element, string dmPath);
    /// <summary>
    /// Gets the <see cref="IConsistentValue">value</see>'s unit. If the <see cref="IElement">element</see> is a 
    /// <see cref="IConsistentNode">node</see> an exception will be thrown.
    /// </summary>
    /// <returns>The <see cref="IConsistentValue">value</see>'s unit.</returns>
    string GetUnit(Element element);
    /// <summary>
    /// Trys to get the value of a specific element below the given element.
    /// </summary>
    /// <param name="element">The root element.</param>
    /// <param name="path">Path of the element the value should be returned from. If path is null or an empty no value will be returned.</param>
    /// <param name="value">Output variable for the returned value.</param>
    bool TryGetValue(Element element, string path, out Element value);
    /// <summary>
    /// Trys to get the value of a specific element below the given element.
    /// </summary>
    /// <param name="element">The root element.</param>
    /// <param name="path">Path of the value the value should be returned from. If path is null or an empty no value will be returned.</param>
    /// <param name="value">Output variable for the returned value.</param>
    bool TryGetElement(Element element, string path, out Element value);
    /// <summary>
    /// Returns the tags of the given element.
    /// </summary>
    /// <param name="element">Input element.</param>
    /// <returns>
    /// The tag storage of the given element.
    /// </returns>
    IDictionary<string, object> GetTags(Element element);
    /// <summary>
    /// Returns the consistent counterpart of the given element or the
    /// given element itself if it is an <see cref="IConsistentElement"/>.
    /// </summary>
    /// <param name="element">An <see cref="IWorkingElement"/> or an <see cref="IConsistentElement"/>.</param>
    IConsistentElement GetConsistent(Element element);
  }
}
