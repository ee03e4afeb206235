using torneTec.HostCoreServer.DataModel;
using torneTec.HostCoreServer.DataModelActions;
using System;
using System.Collections.Generic;

namespace torneTec.HostCoreServer
{
  /// <summary>
  /// Represents an element of the consistent data model.
  /// </summary>
  public interface IConsistentElement
  {
    /// <summary>
    /// The root <see cref="IConsistentSortedNode">consistent node</see>.
    /// </summary>
    IConsistentElement Root { get; }

    /// <summary>
    /// The name of the element.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// The parent of the element or <value>null</value>.
    /// </summary>
    IConsistentElement Parent { get; set; }
    /// <summary>
    /// Action event.
    /// </summary>
    event EventHandler<ActionEventArgs> ActionEvent;

    /// <summary>
    /// Finds the minimum required <see cref="IConsistentElement">consistent element</see> 
    /// in the selected model branch
    /// which should have already exist in a parallel non-regarded model branch.
    /// </summary>
    /// <returns>The required element.</returns>
    IConsistentElement GetMinReqCheckElement();
    /// <summary>
    /// Creates a working clone of the <see cref="IConsistentElement"/>.
    /// </summary>
    /// <returns>An <b>IWorkingElement</b> interface of the clone.</returns>
    /// <remarks><b>Do not use</b> this method directly. Use
    /// <see cref="DataModel.IProxyManager.CreateWorking"/> instead.</remarks>
    /// <seealso cref="torneTec.HostCoreServer.DataModel.IProxyManager.CreateWorking"/>
    IWorkingElement CreateWorking();
    /// <summary>
    /// Adds a new <see cref="IConsistentElement">consistent element</see>'s check.
    /// </summary>
    /// <param name="check">The <see cref="ICheck"/> to add.</param>
    void AddCheck(ICheck check);

    /// <summary>
    /// Test for differences to another element.
    /// </summary>
    ///<param name="element">Element to compare with.</param>
    ///<returns>Collection of differences. Empty collection if no differences found.</returns>
    IElementDiff<IConsistentElement> GetElementDiffTo(IConsistentElement element);
    /// <summary>
    /// Fire a custom event.
    /// </summary>
    ///<param name="e">Custom event data.</param> 
    void FireCustomAction(CustomActionEventArgs e);
    /// <summary>
    /// Tag storage.
    /// </summary>
    IDictionary<string, object> Tags { get; }

    /// <summary>
    /// Create path from given root element.
    /// </summary>
    string GetPath(IConsistentElement root);
    /// <summary>
    /// Get path of this element as it would appear from element.
    /// </summary>
    /// <param name="element">Root element for path.</param>
    /// <returns>Relative path of element.</returns>
    string GetRelativePath(IConsistentElement element);
    /// <summary>
    /// Get/set flag for element active/inactive. 
    /// </summary>
    /// <seealso cref="DataModel.IUnify{IConsistentElement}.GetEnabled(Consistent)"/>
    bool Enabled { get; set; }
    /// <summary>
    /// Get/set the <see cref="CheckMode"/>.
    /// </summary>
    CheckMode CheckMode { get; set;}
    /// <summary>
    /// Returns all <see cref="IConsistentElement">consistent element</see>s
    /// that needs to be checked when this element has a changed value.
    /// </summary>
    ICollection<ICheck> Checks { get; }
  }

  /// <summary>
  /// Interface for accessing the properties of a <see cref="IConsistentElement"/>.
  /// </summary>
  public interface IConsistentElementAccess
  {
    /// <summary>
    /// Returns all <see cref="IConsistentElement">consistent element</see>s
    /// that needs to be checked when this element has a changed value.
    /// </summary>
    ICollection<ICheck> Checks { get; }

    /// <summary>
    /// Triggers the given <see cref="ActionEventArgs">action</see>.
    /// </summary>
    void FireAction(object sender, ActionEventArgs e);

    /// <summary>
    /// Sets the name of the <see cref="IConsistentElement"/>.
    /// </summary>
    /// <param name="name">The name to set.</param>
    void SetName(string name);

    /// <summary>
    /// Collection of all attached events for this element.
    /// </summary>
    IDictionary<ActionTarget, EventHandler<ActionEventArgs>> Actions { get; }

    /// <summary>
    /// Returns true if an action handler is attached for this target.
    /// </summary>
    bool IsActionAttached(ActionTarget target);

    /// <summary>
    /// Enables/disables storing of action events. If set to <value>false</value>,
    /// already stored events are discarded.
    /// </summary>
    bool ActionDelayEnabled { get; set;}

    /// <summary>
    /// Triggers all stored action events, which were not already processed.
    /// </summary>
    void TriggerDelayedActions();

    /// <summary>
    /// Removes all stored action events, which are not already processed.
    /// </summary>
    void RemoveDelayedActions();
  }

  /// <summary>
  /// Represents a node in the consistent data model.
  /// </summary>
  public interface IConsistentNode : IConsistentElement, INamedElementCollection<IConsistentElement>
  {
    /// <summary>
    /// Returns the <see cref="IConsistentNode">node</see> of the given name. 
    /// If this element doesn't contain a node of the given name the element has no children,
    /// an <see cref="System.ArgumentException"/> exception will be thrown.
    /// <seealso cref="IConsistentNode.TryGetNode(string, out IConsistentNode)"/>
    /// </summary>
    /// <param name="name">The name of the node.</param>
    /// <returns>The node corresponding to the given name.</returns>
    IConsistentNode GetNode(System.String name);
    /// <summary>
    /// Returns the <see cref="IConsistentValue">value</see> of the given name. 
    /// If this element doesn't contain a node of the given name the element has no children,
    /// an <see cref="System.ArgumentException"/> exception will be thrown.
    /// <see cref="IConsistentNode.TryGetValue(string, out IConsistentValue)"/>
    /// </summary>
    /// <param name="name">The name of the value.</param>
    /// <returns>The value corresponding to the given name.</returns>
    IConsistentValue GetValue(System.String name);
    /// <summary>
    /// Tries to return the <see cref="IConsistentNode">node</see> of the given name. 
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
    bool TryGetNode(System.String name, out IConsistentNode node);
    /// <summary>
    /// Tries to return the <see cref="IConsistentValue">value</see> of the given name. If this element 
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
    bool TryGetValue(System.String name, out IConsistentValue value);
    /// <summary>
    /// Creates a working clone of the <see cref="IConsistentNode"/>.
    /// </summary>
    /// <returns>An <b>IWorkingNode</b> interface of the clone.</returns>
    /// <remarks><b>Do not use</b> this method directly. Use
    /// <see cref="DataModel.IProxyManager.CreateWorking"/> instead.</remarks>
    /// <seealso cref="torneTec.HostCoreServer.DataModel.IProxyManager.CreateWorking"/>
    IWorkingNode CreateWorkingNode();
  }

  /// <summary>
  /// Represents a value in the consistent data model.
  /// </summary>
  public interface IConsistentValue : IConsistentElement
  {
    /// <summary>
    /// Get/set the unit of the <see cref="IConsistentValue">value</see>.
    /// </summary>
    string Unit { get; set; }
    /// <summary>
    /// Get/set the enabled state.
    /// </summary>
    bool Enabled { get; set; }
    /// <summary>
    /// Get/set the read only state.
    /// </summary>
    bool ReadOnly { get; set; }
    /// <summary>
    /// The actual value.
    /// </summary>
    object Value { get; }
    /// <summary>
    /// Get/set the <see cref="IRange">range</see> of the <see cref="IConsistentValue">value</see>.
    /// </summary>
    IRange Range { get; set; }
    /// <summary>
    /// Creates a working clone of the <see cref="IConsistentValue"/>.
    /// </summary>
    /// <returns>An <b>IWorkingValue</b> interface of the clone.</returns>
    /// <remarks><b>Do not use</b> this method directly. Use
    /// <see cref="DataModel.IProxyManager.CreateWorking"/> instead.</remarks>
    /// <seealso cref="torneTec.HostCoreServer.DataModel.IProxyManager.CreateWorking"/>
    IWorkingValue CreateWorkingValue();
  }

  /// <summary>
  /// Represents a named element data model (consistent) which can be sorted. This means that the
  /// intrinsic order of elements is determined by the absolute path.
  /// </summary>
  /// <seealso cref="ObjectModel.ISortedElementCollection{IConsistentElement}"/>
  public interface IConsistentSortedNode : IConsistentNode, INamedElementCollection<IConsistentElement>, System.Collections.Generic.IList<IConsistentElement>
  {
    /// <summary>
    /// Get index for given name.
    /// </summary>
    /// <param name="name">IConsistentElement name</param>
    /// <returns>The index or <c>-1</c> if element can't be found.</returns>
    /// <seealso cref="ObjectModel.ISortedElementCollection{IConsistentElement}.IndexOf(string)"/>
    int IndexOf(string name);
  }

  /// <summary>
  /// Represents a versioned node of the data model (consistent).
  /// </summary>
  /// <remarks>
  /// Versioned nodes save its version and migrate ID in an Xml file and compare it to a
  /// default version and migrate ID set in the node while loading. Using SaveDataModelCmd and LoadDataModelCmd
  /// of <see cref="torneTec.HostCoreServer.Common"/> all versioned nodes in a data model can
  /// automatically be migrated to a newer version after every platform software update.
  /// </remarks>
  public interface IConsistentVersionNode : IConsistentNode, INamedElementCollection<IConsistentElement>
  {
    /// <summary>
    /// The <see cref="IConsistentVersionNode"/>'s current version.
    /// </summary>
    int Version { get; set; }


    /// <summary>
    /// The <see cref="IConsistentVersionNode"/>'s current migrate ID.
    /// </summary>
    /// <remarks>
    /// If this value is not set (empty string), the migrate ID isn't checked.
    /// </remarks>
    string MigrateId { get; set; }
  }
}
