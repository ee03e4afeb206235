#region Using Directives
using System;
#endregion
namespace torneTec.HostCoreServer.DataModelActions
{
    /// <summary>
    /// Action event argument specialization for changed <see cref="ActionTarget.OnLevel2CheckPassed"/> parameter. 
    /// </summary>
    /// <seealso cref="ValueChangedActionEventArgs"/>
    /// <seealso cref="ActionTarget"/>
    [Serializable]
    public class Level2CheckPassedActionEventArgs : ValueChangedActionEventArgs
    {
        /// <summary>
        /// Sets the internal action target to <see cref="ActionTarget.OnLevel2CheckPassed"/>.
        /// </summary>
        public Level2CheckPassedActionEventArgs(object oldValue, object newValue) : base(oldValue, newValue, ActionTarget.OnLevel2CheckPassed)
        {
        }
    }
}
