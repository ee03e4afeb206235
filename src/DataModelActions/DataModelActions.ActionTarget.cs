namespace torneTec.HostCoreServer.DataModelActions {
  /// <summary>
  /// Defines the actions to be handled.
  /// </summary>
  /// <remarks>A consistent element can handle the following actions: 
  /// <list type="bullet">
  ///   <item>
  ///     <description><see cref="OnValueChanged"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnValueCommitted"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnWorkingCreated"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnWorkingDestroyed"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnCustomAction"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnValueRead"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnReadOnlyRead"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnValueSet"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnReadOnlyWrite"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnEnabledFlagChanged"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnRangeChanged"/></description>
  ///   </item>
  /// </list>
  /// A working element can handle the following actions: 
  /// <list type="bullet">
  ///   <item>
  ///     <description><see cref="OnValueChecked"/></description>
  ///   </item><item>
  ///     <description><see cref="OnValueChanged"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnValueCommitted"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnCustomAction"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnValueRead"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnReadOnlyRead"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnValueSet"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnReadOnlyWrite"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnEnabledFlagChanged"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnRangeChanged"/></description>
  ///   </item>
  ///   <item>
  ///     <description><see cref="OnLevel2CheckPassed"/></description>
  ///   </item>
  /// </list>
  /// </remarks>
  [System.Serializable]
  public enum ActionTarget {
    /// <summary>
    /// No action should be processed, the value has only
    /// changed its value.
    /// </summary>
    /// <remarks>Working elements only</remarks>
    OnValueChanged,
    /// <summary>
    /// Is called when an <see cref="DataModel.IUnify{IWorkingElement}.GetValue(Working)">IWorkingValue's value</see> should be checked.
    /// </summary>
    /// <remarks>Working elements only</remarks>
    /// <seealso cref="torneTec.HostCoreServer.DataModel.IUnify{IWorkingElement}.GetValue(Working)">Other members of this class</seealso>
    /// <seealso cref="torneTec.HostCoreServer.DataModel.IUnify{IWorkingElement}.SetValue(Working,object)">Other members of this class</seealso>
    /// <seealso cref="torneTec.HostCoreServer.DataModel.IUnify{IWorkingElement}.GetValue(Working, string)">Other members of this class</seealso> 
    OnValueChecked,
    /// <summary>
    /// Is called when an <see cref="DataModel.IUnify{IConsistentElement}.GetValue(Consistent)">IConsistentValue's value</see> should be commited.
    /// </summary>
    OnValueCommitted,
    /// <summary>
    /// Is called when a working clone is created.
    /// </summary>
    OnWorkingCreated,
    /// <summary>
    /// Is called when a working clone is destoyed.
    /// </summary>
    OnWorkingDestroyed,
    /// <summary>
    /// Triggers a custom action.
    /// </summary>
    OnCustomAction,
    /// <summary>
    /// Is called when an <see cref="DataModel.IUnify{Element}.GetValue(Element)">IWorkingValue's value</see> is beeing gotten.
    /// </summary>
    OnValueRead,
    /// <summary>
    /// Is called when an <see cref="DataModel.IUnify{Element}.GetReadOnly(Element)">IWorkingValue's read only state</see> is beeing gotten.
    /// </summary>
    OnReadOnlyRead,
    /// <summary>
    /// Is called when an <see cref="DataModel.IUnify{IWorkingElement}.SetValue(Working, object)">IWorkingValue's value</see>
    /// is set.
    /// </summary>
    /// <remarks>Working elements only</remarks>
    OnValueSet,
    /// <summary>
    /// Is called when an <see cref="DataModel.IUnify{Element}.SetReadOnly(Element, bool)">IWorkingValue's read only state</see> is set.
    /// </summary>
    OnReadOnlyWrite,
    /// <summary>
    /// Is called when the <see cref="DataModel.IUnify{Element}.GetEnabled(Element)">enabled</see> flag is changed.
    /// </summary>
    OnEnabledFlagChanged,
    /// <summary>
    /// Is called when the <see cref="DataModel.IUnify{Element}.GetRange(Element)">IRange</see> is changed.
    /// </summary>
    OnRangeChanged,
    /// <summary>
    /// Is called when the checks of an <see cref="IWorkingValue"/> beyond its range have passed.
    /// </summary>
    /// <remarks>Working elements only</remarks>
    OnLevel2CheckPassed
  }
}
