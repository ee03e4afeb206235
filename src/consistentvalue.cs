/*
 * Leaf of the consistent tree holding a value with its unit, read-only flag and range. The value
 * setter is internal, so callers change the value by editing a WorkingValue from
 * CreateWorkingValue and committing it. Unit, flag and range have public setters and are also
 * written back by a working clone's MetaCommit.
 */
using System;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer
{
    /// <summary>
    /// A value of the consistent data model. It takes its value when made; only the commit of a
    /// working clone changes it.
    /// </summary>
    [Serializable]
    public class ConsistentValue
        : ConsistentElement, IConsistentValue
    {
        private object value;
        private string unit;
        private bool readOnly;
        private IRange range;

        public ConsistentValue(string name, object value)
            : base(name)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
            internal set { this.value = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public IRange Range
        {
            get { return range; }
            set { range = value; }
        }

        public override IWorkingElement CreateWorking()
        {
            return CreateWorkingValue();
        }

        public IWorkingValue CreateWorkingValue()
        {
            WorkingValue working = new WorkingValue(this);
            // The sender is the new working value, not this element, so OnWorkingCreated handlers
            // receive the clone.
            FireAction(working, new ActionEventArgs(ActionTarget.OnWorkingCreated));
            return working;
        }
    }
}
