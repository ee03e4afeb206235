using System;

namespace torneTec.HostCoreServer.DataModelActions
{
  /// <summary>
  /// Action arguments for the <see cref="IConsistentValue"/>'s OnRangeChanged action.
  /// </summary>
  [System.Serializable()]
  public class RangeChangedActionEventArgs : ActionEventArgs
  {
    #region Fields

    /// <summary>
    /// Either range may be null.
    /// </summary>
    IRange newRange;
    IRange oldRange;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an instance of <b>RangeChangedActionEventArgs</b>.
    /// </summary>
    /// <param name="oldRange">The <see cref="IRange"/> before changes.</param>
    /// <param name="newRange">The <see cref="IRange"/> after changes.</param>
    public RangeChangedActionEventArgs(IRange oldRange, IRange newRange):
      base(ActionTarget.OnRangeChanged)
    {
      this.oldRange = oldRange;
      this.newRange = newRange;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The new <see cref="IRange"/>.
    /// </summary>
    public IRange NewRange
    {
      get { return this.newRange; }
    }

    /// <summary>
    /// The old <see cref="IRange"/>.
    /// </summary>
    public IRange OldRange
    {
      get { return this.oldRange; }
    }

    #endregion Properties
  }
}
