using System.Collections.Generic;

namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Represents an element of the working data model.
  /// </summary>
  public interface IWorkingElement
  {
    /// <summary>
    /// The root element of the hierarchy.
    /// </summary>
    IWorkingElement Root { get; }
    /// <summary>
    /// The name of the <see cref="IWorkingElement">working element</see>.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// The <see cref="IWorkingElement">parent element</see> of this element.
    /// </summary>
    IWorkingElement Parent { get; set; }
    /// <summary>
    /// Copies the value from this <see cref="IWorkingElement"/> to its
    /// <see cref="IConsistentElement">consistent counterpart</see>.
    /// </summary>
    bool Commit();
    /// <summary>
    /// Checks the <see cref="IWorkingElement"/> using its
    /// <see cref="IConsistentElement">consistent counterpart</see>.
    /// </summary>
    /// <returns>The result of the checks.</returns>
    CheckResultCode Check();
    /// <summary>
    /// Returns the corresponding <see cref="IWorkingElement"/> to the given
    /// <see cref="IConsistentElement"/>.
    /// </summary>
    /// <param name="element">The <see cref="IConsistentElement"/> to get the corresponding <see cref="IWorkingElement"/> for.</param>
    /// <returns>The corresponding <see cref="IWorkingElement">working element</see>.</returns>
    IWorkingElement GetCorrespondingWorking(IConsistentElement element);
    /// <summary>
    /// The corresponding <see cref="IConsistentElement"/>.
    /// </summary>
    IConsistentElement ConsistentElement { get; }
    /// <summary>
    /// Fire a custom event.
    /// </summary>
    ///<param name="e">Custom event data.</param>
    void FireCustomAction(DataModelActions.CustomActionEventArgs e);
    /// <summary>
    /// Tag storage.
    /// </summary>
    IDictionary<string, object> Tags { get; }
    #region Checks
    /// <summary>
    /// Holds results from the most recent check only.
    /// </summary>
    IEnumerable<CheckResult> LastCheckResult { get; }
    #endregion
    #region Diff
    /// <summary>
    /// Test for modifications to another element.
    /// </summary>
    ///<param name="element">Element to compare with.</param>
    ///<returns>Collection of modifications - empty collection if no modifications found.</returns>
    IElementDiff<IWorkingElement> GetElementDiffTo(IWorkingElement element); 
    #endregion Diff
    #region Deprecated
    /// <summary>
    /// Kept so existing callers still compile. The compiler warns wherever it is used.
    /// </summary>
    [System.Obsolete("Do not use this anymore.")]
    IWorkingElement GetReference();
    /// <summary>
    /// Kept so existing callers still compile. The compiler warns wherever it is used.
    /// </summary>
    [System.Obsolete("Do not use this anymore.")]
    IWorkingElement GetCopyable();
    #endregion
    /// <summary>
    /// Create path from given root element.
    /// </summary>
    string GetPath(IWorkingElement root);
    /// <summary>
    /// Get path of this element as it would appear from element.
    /// </summary>
    /// <param name="element">Root element for path.</param>
    /// <returns>Relative path of element.</returns>
    string GetRelativePath(IWorkingElement element);
    /// <summary>
    /// Get/set flag for element active/inactive.
    /// </summary>
    /// <seealso cref="DataModel.IUnify{IWorkingElement}.GetEnabled(Working)"/>
    bool Enabled { get; set; }
    /// <summary>
    /// Copies all <see cref="IWorkingValue">working value</see>s in the tree back to
    /// its <see cref="IConsistentValue">consistent counterpart</see>.
    /// </summary>
    void MetaCommit();
    /// <summary>
    /// Get/set the <see cref="CheckMode"/> of this element and all its children.
    /// </summary>
    CheckMode CheckMode { get; set; }
    /// <summary>
    /// Performs a <see cref="IWorkingElement"/> check on the current element and 
    /// all its children, regardless of the current <see cref="CheckMode"/>.
    /// </summary>
    /// <returns>The result of the checks.</returns>
    CheckResultCode ForcedCheck();
    /// <summary>
    /// Copies the value from this <see cref="IWorkingElement"/> to its
    /// <see cref="IConsistentElement">consistent counterpart</see>.
    /// </summary>
    /// <remarks>This is just a minor helper function especially for remote connections.</remarks>
    void SimpleCommit();
  }

  /// <summary>
  /// Represents an element of the working data model.
  /// </summary>
  public interface IWorkingElementInternal
  {
    /// <summary>
    /// Adds the given <see cref="DataModelActions.ActionTarget"/> to the action targets of this <see cref="IConsistentElement"/>.
    /// </summary>
    /// <param name="target">The <see cref="DataModelActions.ActionTarget"/> to add.</param>
    void AddActionTarget(DataModelActions.ActionTarget target);

    /// <summary>
    /// Removes the given <see cref="DataModelActions.ActionTarget"/> to the action targets of this <see cref="IConsistentElement"/>.
    /// </summary>
    /// <param name="target">The <see cref="DataModelActions.ActionTarget"/> to remove.</param>
    void RemoveActionTarget(DataModelActions.ActionTarget target);
  }

  /// <summary>
  /// Represents a node in the working data model.
  /// </summary>
  public interface IWorkingNode : IWorkingElement, INamedElementCollection<IWorkingElement>
  {
    /// <summary>
    /// Returns the <see cref="IWorkingNode">node</see> of the given name. 
    /// If this element doesn't contain a node of the given name the element has no children,
    /// an <see cref="System.ArgumentException"/> exception will be thrown.
    /// <seealso cref="IWorkingNode.TryGetNode(string, out IWorkingNode)"/>
    /// </summary>
    /// <param name="name">The name of the node.</param>
    /// <returns>The node corresponding to the given name.</returns>
    IWorkingNode GetNode(System.String name);
    /// <summary>
    /// Returns the <see cref="IWorkingValue">value</see> of the given name. 
    /// If this element doesn't contain a node of the given name the element has no children,
    /// an <see cref="System.ArgumentException"/> exception will be thrown.
    /// <see cref="IWorkingNode.TryGetValue(string, out IWorkingValue)"/>
    /// </summary>
    /// <param name="name">The name of the value.</param>
    /// <returns>The value corresponding to the given name.</returns>
    IWorkingValue GetValue(System.String name);
    /// <summary>
    /// Tries to return the <see cref="IWorkingNode">node</see> of the given name. 
    /// If this element doesn't contain a node of the given name the element has no children 
    /// <value>false</value> will be returned, <value>true</value> otherwise.
    /// </summary>
    /// <param name="name">The name of the node.</param>
    /// <param name="node">Output variable for the node belonging to <b>name</b>.</param>
    /// <returns>Returns <value>true</value> if this element has a node named <b>name</b>, <value>false</value> otherwise.</returns>
    /// <example>
    ///   <code>
    ///     if(node.TryGetNode("foo", out tmp)) {
    ///       // do something with tmp
    ///     }
    ///   </code>
    /// </example>
    bool TryGetNode(System.String name, out IWorkingNode node);
    /// <summary>
    /// Tries to return the <see cref="IWorkingValue">value</see> of the given name. If this element 
    /// doesn't contain a value of the given name the element has no children <value>false</value> will be returned, <value>true</value> otherwise.
    /// </summary>
    /// <param name="name">The name of the value.</param>
    /// <param name="value">Output variable for the value belonging belonging to <b>name</b>.</param>
    /// <returns>Returns <value>true</value> if this element has a value named <b>name</b>, <value>false</value> otherwise.</returns>
    /// <example>
    ///   <code>
    ///     if(node.TryGetValue("foo", out tmp)) {
    ///       // do something with tmp
    ///     }
    ///   </code>
    /// </example>
    bool TryGetValue(System.String name, out IWorkingValue value);
  }

  /// <summary>
  /// Represents a value in the working data model.
  /// </summary>
  public interface IWorkingValue : IWorkingElement
  {
    /// <summary>
    /// Gets or sets the unit of the <see cref="IWorkingValue"/>.
    /// </summary>
    string Unit { get; set; }
    /// <summary>
    /// Gets or sets the enabled state of the <see cref="IWorkingValue"/>.
    /// </summary>
    bool Enabled { get; set; }
    /// <summary>
    /// Gets or sets the read only state of the <see cref="IWorkingValue"/>.
    /// </summary>
    bool ReadOnly { get; set; }
    /// <summary>
    /// The actual value.
    /// </summary>
    object Value { get; set; }
    /// <summary>
    /// Gets or sets the <see cref="IRange">range</see> of the <see cref="IWorkingValue"/>.
    /// </summary>
    IRange Range { get; set; }
  }

}
