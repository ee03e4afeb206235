/*
 * Base class for working elements, the editable counterparts of a consistent element. The
 * constructor copies the name, enabled flag, check mode and action targets from the consistent
 * element. It then registers this object with the WorkingManager singleton to get a Guid and
 * reports that Guid back to the consistent element. Check validates against the consistent
 * element's checks, first folding in the results of the elements each check refers to. LastCheck
 * holds a cached result, and setting it to null also invalidates the parent and referenced
 * elements. Dispose disposes child elements and fires OnWorkingDestroyed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using torneTec.Common.MessageHandler;
using torneTec.HostCoreServer.DataModel;
using torneTec.HostCoreServer.DataModel.Messages;
using torneTec.HostCoreServer.DataModelActions;
using torneTec.HostCoreServer.Translation;

namespace torneTec.HostCoreServer
{
    [Serializable]
    public abstract class WorkingElement
        : IWorkingElement, IDisposable, IWorkingElementInternal
    {
        private readonly IList<ActionTarget> actions;
        private CheckMode checkMode;
        /// <summary>
        /// Null means the result is unknown and must be recomputed; a new element starts as having
        /// no errors.
        /// </summary>
        private System.Nullable<CheckResultCode> lastCheck = CheckResultCode.NoErrors;
        private ConsistentElement consistent;
        private bool disposed;
        private bool enabled;
        private Guid guid;
        /// <summary>
        /// Stays null until ResetLastCheckResult creates it. Check adds to it whenever a check
        /// fails, so it has to exist before Check meets a failure.
        /// </summary>
        private CheckResultContainer lastCheckResult;
        private WorkingManager manager;
        private string name;
        private IWorkingElement parent;
        private readonly IDictionary<string, object> tags = new Dictionary<string, object>();

        protected WorkingElement(ConsistentElement consistent)
        {
            if (consistent == null)
            {
                throw new ArgumentNullException("consistent");
            }
            this.consistent = consistent;
            this.name = consistent.Name;
            this.enabled = consistent.EnabledDirectAccess;
            this.checkMode = consistent.CheckMode;
            actions = new List<ActionTarget>(consistent.ActionsDirectAccess.Keys);
            this.manager = WorkingManager.Instance;
            // The manager holds only a weak reference, so registering does not keep this element
            // alive.
            guid = WorkingManager.Instance.AddElement(this);
            consistent.AddWorking(guid, WorkingManager.Instance);
        }

        #region Abstract Members

        public abstract bool Commit();

        public abstract CheckResultCode ForcedCheck();

        public abstract IElementDiff<IWorkingElement> GetElementDiffTo(IWorkingElement element);

        public abstract IWorkingElement GetReference();

        public abstract void SimpleCommit();

        #endregion

        #region IWorkingElement Members

        public virtual CheckMode CheckMode
        {
            get { return checkMode; }
            set { checkMode = value; }
        }

        protected ConsistentElement Consistent
        {
            get { return consistent; }
        }

        public IConsistentElement ConsistentElement
        {
            get { return consistent; }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set
            {
                bool oldEnabledState = enabled;
                enabled = value;
                // The action fires only when the flag really changes and, through FireAction, only
                // when the consistent element has that action attached. The new value reaches the
                // consistent element only in MetaCommit.
                if (oldEnabledState != value)
                {
                    FireAction(this, new ActionEventArgs(ActionTarget.OnEnabledFlagChanged));
                }
            }
        }

        public Guid Guid
        {
            get { return guid; }
        }

        public Nullable<CheckResultCode> LastCheck 
        {
            get { return lastCheck; }
            protected set
            {
                // Only a change from a known result to null invalidates other elements. The field
                // is set before recursing, so an element reached again through a cycle already
                // holds null and stops the recursion. Example: clearing a child clears its parent,
                // then the grandparent, and each element that a check of the child refers to.
                if (!value.HasValue && lastCheck.HasValue)
                {
                    lastCheck = value;
                    // reset parent's check result
                    WorkingElement we = parent as WorkingElement;
                    if (we != null)
                    {
                        we.LastCheck = null;
                    }

                    // reset referenced element's check result
                    foreach (ICheck check in this.Consistent.Checks)
                    {
                        foreach (IWorkingElement item in check.GetWorkingReferences(this))
                        {
                            WorkingElement relem = item as WorkingElement;
                            if (relem != null)
                            {
                                relem.LastCheck = null;
                            }
                        }
                    }
                }
                else
                {
                    lastCheck = value;
                }
            }
        }

        public IEnumerable<CheckResult> LastCheckResult
        {
            get { return lastCheckResult; }
        }

        public WorkingManager Manager
        {
            get { return manager; }
        }

        public virtual string Name
        {
            get { return name; }
        }

        public virtual IWorkingElement Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public virtual IWorkingElement Root
        {
            get
            {
                // Walks up through the parents recursively; an element without a parent is its own
                // root.
                return Parent != null ? Parent.Root : this;
            }
        }
        public IDictionary<string, object> Tags
        {
            get { return tags; }
        }

        public void AddActionTarget(ActionTarget target)
        {
            this.actions.Add(target);
        }

        /// <summary>
        /// Elements currently being checked. It breaks reference cycles during Check. Each thread
        /// has its own, so checks on different threads keep apart.
        /// </summary>
        private static ThreadLocal<Set<IWorkingElement>> tempStack = new ThreadLocal<Set<IWorkingElement>>(() => new Set<IWorkingElement>());

        /// <summary>
        ///     Checks a working element.
        /// </summary>
        /// <returns>
        ///     Check result code. The most important cause of an error is returned.
        /// </returns>
        public virtual CheckResultCode Check()
        {
            CheckResultCode result = CheckResultCode.NoErrors;
            // Marking this element first means that a reference leading back here is skipped
            // instead of being checked again, which ends reference cycles.
            tempStack.Value.Add(this);
            try
            {
                foreach (ICheck check in Consistent.Checks)
                {
                    // Collects the results of the elements this one check depends on, separately
                    // for each check.
                    CheckResultCode initialCheck = CheckResultCode.NoErrors;
                    foreach (IWorkingElement reference in check.GetWorkingReferences(this))
                    {
                        // execute references' checks
                        if (!ReferenceEquals(reference, this)
                            && !tempStack.Value.Contains(reference))
                        {
                            WorkingElement refelem = reference as WorkingElement;
                            // A cached LastCheck is reused where present. Otherwise the reference
                            // is checked now, and that fresh result is only combined here, not
                            // stored.
                            if (refelem != null
                                && refelem.LastCheck.HasValue)
                            {
                                initialCheck |= refelem.LastCheck.Value;
                            }
                            else
                            {
                                initialCheck |= reference.Check();
                            }
                        }
                    }

                    // Error may be combined with other flags, so it is tested with a bitwise AND.
                    if ((initialCheck & CheckResultCode.Error) == 0)
                    {
                        // Example: if every reference gives NoErrors and this check fails, its
                        // message is added to lastCheckResult and its code is ORed into result. If
                        // a reference has the Error flag, the check is not run and only Error is
                        // added, with no message.
                        CheckResultCode checkResult = check.Check(this);
                        if (checkResult != CheckResultCode.NoErrors)
                        {
                            lastCheckResult.AddResult(this, check.LastCheckMessage);
                        }
                        result |= checkResult;
                    }
                    else
                    {
                        result |= CheckResultCode.Error;
                    }
                }
            }
            finally
            {
                // Runs even if a check throws, so the thread's set does not keep this element and
                // wrongly skip it in later checks.
                tempStack.Value.Remove(this);
            }
            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            //Tell GC not to finalize
            System.GC.SuppressFinalize(this);
        }

        public void FireAction(object sender, ActionEventArgs e)
        {
            if (IsActionAttached(e.Target))
            {
                // Actions are forwarded to the consistent element, which raises them, but only for
                // targets attached there.
                Consistent.FireAction(sender, e);
            }
        }

        public void FireCustomAction(CustomActionEventArgs e)
        {
            FireAction(this, e);
        }

        /// <summary>
        /// Returns the element itself, not a copy.
        /// </summary>
        public IWorkingElement GetCopyable()
        {
            return this;
        }

        /// <summary>
        /// Searches depth-first by reference identity through this element and, when it is a
        /// collection, through each child's subtree. Returns the first match or null.
        /// </summary>
        public IWorkingElement GetCorrespondingWorking(IConsistentElement element)
        {
            if (ReferenceEquals(element, Consistent))
            {
                return this;
            }
            else
            {
                ICollection<IWorkingElement> wcollection = this as ICollection<IWorkingElement>;
                if (wcollection != null)
                {
                    foreach (IWorkingElement item in wcollection)
                    {
                        IWorkingElement res = item.GetCorrespondingWorking(element);
                        if (res != null)
                        {
                            return res;
                        }
                    }
                }
            }
            return null;
        }

        public string GetPath(IWorkingElement root)
        {
            return Utility.GetPath<IWorkingElement, WorkingUnifier>(this, root);
        }

        public string GetRelativePath(IWorkingElement element)
        {
            return Utility.GetRelativePath<IWorkingElement, WorkingUnifier>(this, element);
        }

        /// <summary>
        /// Writes back only the enabled flag.
        /// </summary>
        public virtual void MetaCommit()
        {
            Consistent.EnabledDirectAccess = enabled;
        }

        public void RemoveActionTarget(ActionTarget target)
        {
            actions.Remove(target);
        }

        public override string ToString()
        {
            return Name;
        }

        protected bool IsActionAttached(ActionTarget target)
        {
            return Consistent.IsActionAttached(target);
        }

        protected void ResetLastCheckResult()
        {
            lastCheckResult = new CheckResultContainer();
        }

        #endregion

        #region IDisposable Members

        ~WorkingElement()
        {
            Dispose(false);
        }

        /// <summary>
        /// Children are disposed and the destroyed action is fired only on an explicit Dispose.
        /// From the finalizer, other objects may already be finalized, so only the flag is set.
        /// Later calls do nothing once disposed is true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    //Dispose of the managed resources 
                    if (this is INamedElementCollection<IWorkingElement>)
                    {
                        foreach (IWorkingElement element in (INamedElementCollection<IWorkingElement>)this)
                        {
                            IDisposable disposable = element as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                    }
                    FireAction(this, new ActionEventArgs(ActionTarget.OnWorkingDestroyed));
                }
            }
            disposed = true;
        }
        #endregion
    }
}
