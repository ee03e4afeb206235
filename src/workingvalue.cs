/*
 * Editable copy of a consistent value. The constructor snapshots value, unit, read-only flag and
 * range, and every read or write of the value and the flag is routed through actions, so handlers
 * can watch or alter it. Changing the value or the range clears LastCheck, which makes the next
 * Check under DirtyOnly run again; ForcedCheck runs the range and then the element's checks and
 * caches the combined code. Commit writes the value back after a passing check, and MetaCommit
 * writes the other three fields.
 */
using System;
using torneTec.HostCoreServer.DataModel;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer
{
    /// <summary>
    /// Working clone of a ConsistentValue. It copies value, unit, read-only flag and range, which
    /// are edited here and written back by a commit.
    /// </summary>
    [Serializable]
    public class WorkingValue
        : WorkingElement, IWorkingValue
    {
        private object value;
        private string unit;
        private bool readOnly;
        private IRange range;

        public WorkingValue(ConsistentValue consistent)
            : base(consistent)
        {
            this.value = consistent.Value;
            this.unit = consistent.Unit;
            this.readOnly = consistent.ReadOnly;
            this.range = consistent.Range;
        }

        #region IWorkingValue Members

        /// <summary>
        /// A read returns what an OnValueRead handler leaves in its arguments. A set that changes
        /// the value fires OnValueChanged and clears the last check.
        /// </summary>
        public object Value
        {
            get
            {
                // The stored field is untouched; a handler changes only what this read returns.
                // Example: with a handler that caps at 1000, a stored 5000.0 reads as 1000.0.
                ValueReadActionEventArgs e = new ValueReadActionEventArgs(value);
                FireAction(this, e);
                return e.Value;
            }
            set
            {
                object oldValue = this.value;
                // OnValueSet fires on every write, even one that repeats the current value.
                FireAction(this, new ValueSetActionEventArgs(oldValue, value));
                // object.Equals compares the boxed values, so setting 20.0 twice fires
                // OnValueChanged only once.
                if (!Equals(oldValue, value))
                {
                    this.value = value;
                    FireAction(this, new ValueChangedActionEventArgs(oldValue, value));
                    LastCheck = null;
                }
            }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public bool ReadOnly
        {
            get
            {
                ReadOnlyReadActionEventArgs e = new ReadOnlyReadActionEventArgs(readOnly);
                FireAction(this, e);
                return e.ReadOnly;
            }
            set
            {
                // A handler may replace the flag before it is stored; the tests force it back to
                // false.
                ReadOnlyWriteActionEventArgs e = new ReadOnlyWriteActionEventArgs(value);
                FireAction(this, e);
                readOnly = e.ReadOnly;
            }
        }

        public IRange Range
        {
            get { return range; }
            set
            {
                IRange oldRange = range;
                // Unlike Value, the range has no equality test: every set fires
                // RangeChangedActionEventArgs and clears LastCheck.
                range = value;
                FireAction(this, new RangeChangedActionEventArgs(oldRange, value));
                LastCheck = null;
            }
        }

        #endregion

        #region WorkingElement Members

        /// <summary>
        /// With CheckMode.DirtyOnly an unchanged value returns its last result.
        /// </summary>
        public override CheckResultCode Check()
        {
            // Under Always, or when nothing is cached, it falls through to a full run.
            if (CheckMode == CheckMode.DirtyOnly && LastCheck.HasValue)
            {
                return LastCheck.Value;
            }
            return ForcedCheck();
        }

        /// <summary>
        /// Runs the range, then the element's checks (level 2), whatever the CheckMode.
        /// </summary>
        public override CheckResultCode ForcedCheck()
        {
            ResetLastCheckResult();
            CheckResultCode result = CheckResultCode.NoErrors;
            // A null range counts as passing; only a failure adds a result, and that result
            // carries the range's message.
            if (range != null && !range.Check(this))
            {
                result = CheckResultCode.Error;
                ((CheckResultContainer)LastCheckResult).AddResult(this, range.LastCheckMessage);
            }
            // The element's own checks run even when the range has already failed, so both kinds
            // of failure can be reported together.
            CheckResultCode level2 = base.Check();
            result |= level2;
            FireAction(this, new ValueCheckedActionEventArgs(result));
            // Level2CheckPassed depends only on the element's checks: it fires when they pass even
            // if the range failed, and always after ValueChecked.
            if (level2 == CheckResultCode.NoErrors)
            {
                FireAction(this, new Level2CheckPassedActionEventArgs(((ConsistentValue)Consistent).Value, value));
            }
            LastCheck = result;
            return result;
        }

        /// <summary>
        /// Writes the value to the consistent value unless the check finds an Error.
        /// </summary>
        public override bool Commit()
        {
            if ((Check() & CheckResultCode.Error) != 0)
            {
                return false;
            }
            ((ConsistentValue)Consistent).Value = value;
            FireAction(this, new ActionEventArgs(ActionTarget.OnValueCommitted));
            return true;
        }

        public override void SimpleCommit()
        {
            Commit();
        }

        public override void MetaCommit()
        {
            base.MetaCommit();
            ConsistentValue consistent = (ConsistentValue)Consistent;
            // The read-only field is copied directly, without firing OnReadOnlyRead.
            consistent.ReadOnly = readOnly;
            consistent.Unit = unit;
            consistent.Range = range;
        }

        public override IElementDiff<IWorkingElement> GetElementDiffTo(IWorkingElement element)
        {
            return ElementDiff<IWorkingElement, WorkingUnifier>.Create(this, element);
        }

        public override IWorkingElement GetReference()
        {
            return this;
        }

        #endregion
    }
}
