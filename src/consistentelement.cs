/*
 * Base for every element of the consistent tree: it holds the name, the Parent link from which
 * Root and paths are derived, tags, checks and a table of action handlers keyed by target. Every
 * action goes through FireAction, which either dispatches at once to the handler for its target
 * and then to ActionEvent, or, while ActionDelayEnabled is set, queues the sender and arguments
 * until TriggerDelayedActions replays them. GetMinReqCheckElement and GetCommonAncestor compute
 * the smallest subtree that holds an element together with everything its checks read. Subclasses
 * only supply CreateWorking.
 */
using System;
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModel;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer
{
    /// <summary>
    /// Base of the consistent data model's elements: name, place in the tree, tags, checks and the
    /// actions that are fired on the element and its working clones.
    /// </summary>
    [Serializable]
    public abstract class ConsistentElement
        : IConsistentElement, IConsistentElementAccess
    {
        /// <summary>
        /// One handler per target; a handler stored here runs before the ActionEvent subscribers.
        /// </summary>
        private readonly IDictionary<ActionTarget, EventHandler<ActionEventArgs>> actions =
            new Dictionary<ActionTarget, EventHandler<ActionEventArgs>>();
        private bool actionDelayEnabled;
        private CheckMode checkMode;
        private readonly ICollection<ICheck> checks = new List<ICheck>();
        /// <summary>
        /// Pairs of sender and arguments in firing order; not readonly because
        /// TriggerDelayedActions swaps in a fresh list.
        /// </summary>
        private List<Collections.Tuple<object, ActionEventArgs>> delayedActions =
            new List<Collections.Tuple<object, ActionEventArgs>>();
        private bool enabled = true;
        private string name;
        private IConsistentElement parent;
        private readonly IDictionary<string, object> tags = new Dictionary<string, object>();
        private readonly IDictionary<Guid, WorkingManager> workings = new Dictionary<Guid, WorkingManager>();

        protected ConsistentElement(string name)
        {
            this.name = name;
        }

        public event EventHandler<ActionEventArgs> ActionEvent;

        #region Abstract Members

        public abstract IWorkingElement CreateWorking();

        #endregion

        #region IConsistentElement Members

        public CheckMode CheckMode
        {
            get { return checkMode; }
            set { checkMode = value; }
        }

        public ICollection<ICheck> Checks
        {
            get { return checks; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                // Like the working element, the action fires only on a real change.
                if (enabled != value)
                {
                    enabled = value;
                    FireAction(this, new ActionEventArgs(ActionTarget.OnEnabledFlagChanged));
                }
            }
        }

        public string Name
        {
            get { return name; }
        }

        public IConsistentElement Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public IConsistentElement Root
        {
            // Recurses up the Parent links; an element without a parent is its own root.
            get { return Parent != null ? Parent.Root : this; }
        }

        public IDictionary<string, object> Tags
        {
            get { return tags; }
        }

        public void AddCheck(ICheck check)
        {
            // Checks are kept in the order added; adding the same check twice stores it twice.
            checks.Add(check);
        }

        public void FireCustomAction(CustomActionEventArgs e)
        {
            FireAction(this, e);
        }

        /// <summary>
        /// The nearest common ancestor of this element and of all elements its checks reference;
        /// null if they are in different trees.
        /// </summary>
        public virtual IConsistentElement GetMinReqCheckElement()
        {
            // Starts from this element, so an element without checks, or whose checks reference
            // nothing, returns itself. Example: Speed under Root\Machine with a check on
            // Root\Limit gives Root. Once the result is null, GetCommonAncestor keeps returning
            // null, so one reference from a different tree makes the whole answer null.
            IConsistentElement result = this;
            foreach (ICheck check in checks)
            {
                foreach (IConsistentElement element in check.ReferencedElements)
                {
                    result = GetCommonAncestor(result, element);
                }
            }
            return result;
        }

        public IElementDiff<IConsistentElement> GetElementDiffTo(IConsistentElement element)
        {
            return ElementDiff<IConsistentElement, ConsistentUnifier>.Create(this, element);
        }

        public string GetPath(IConsistentElement root)
        {
            return Utility.GetPath<IConsistentElement, ConsistentUnifier>(this, root);
        }

        public string GetRelativePath(IConsistentElement element)
        {
            return Utility.GetRelativePath<IConsistentElement, ConsistentUnifier>(this, element);
        }

        public override string ToString()
        {
            return Name;
        }

        protected static IConsistentElement GetCommonAncestor(IConsistentElement first, IConsistentElement second)
        {
            // Collects the whole chain of first, itself included; the first element on second's
            // chain found there is the nearest common ancestor. Example: Speed's chain is Speed,
            // Machine, Root, and walking up from Limit hits Root first. If either argument is
            // null, one loop does nothing and the result is null.
            Set<IConsistentElement> ancestors = new Set<IConsistentElement>();
            for (IConsistentElement element = first; element != null; element = element.Parent)
            {
                ancestors.Add(element);
            }
            for (IConsistentElement element = second; element != null; element = element.Parent)
            {
                if (ancestors.Contains(element))
                {
                    return element;
                }
            }
            return null;
        }

        #endregion

        #region IConsistentElementAccess Members

        /// <summary>
        /// While set, fired actions are stored until <see cref="TriggerDelayedActions"/>;
        /// clearing it discards them.
        /// </summary>
        public bool ActionDelayEnabled
        {
            get { return actionDelayEnabled; }
            set
            {
                actionDelayEnabled = value;
                // Queued actions are dropped, not fired, when the delay is switched off;
                // TriggerDelayedActions must be called first to keep them.
                if (!value)
                {
                    RemoveDelayedActions();
                }
            }
        }

        public IDictionary<ActionTarget, EventHandler<ActionEventArgs>> Actions
        {
            get { return actions; }
        }

        /// <summary>
        /// Calls the handler set for the event's target, then raises <see cref="ActionEvent"/>.
        /// </summary>
        public void FireAction(object sender, ActionEventArgs e)
        {
            if (actionDelayEnabled)
            {
                delayedActions.Add(new Collections.Tuple<object, ActionEventArgs>(sender, e));
            }
            else
            {
                Dispatch(sender, e);
            }
        }

        private void Dispatch(object sender, ActionEventArgs e)
        {
            EventHandler<ActionEventArgs> handler;
            // A target with no entry, or with a null entry, falls through to ActionEvent alone.
            if (actions.TryGetValue(e.Target, out handler) && handler != null)
            {
                handler(sender, e);
            }
            if (ActionEvent != null)
            {
                ActionEvent(sender, e);
            }
        }

        public bool IsActionAttached(ActionTarget target)
        {
            EventHandler<ActionEventArgs> handler;
            // True when either route would receive an action of this target.
            return (actions.TryGetValue(target, out handler) && handler != null) || ActionEvent != null;
        }

        public void RemoveDelayedActions()
        {
            delayedActions.Clear();
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Fires the stored actions in the order they were stored, even while the delay stays on.
        /// </summary>
        public void TriggerDelayedActions()
        {
            // Swapping the list before dispatching lets handlers fire new actions while the delay
            // is still on: those land in the fresh list for a later trigger instead of changing
            // the list being enumerated, which would throw.
            List<Collections.Tuple<object, ActionEventArgs>> pending = delayedActions;
            delayedActions = new List<Collections.Tuple<object, ActionEventArgs>>();
            foreach (Collections.Tuple<object, ActionEventArgs> action in pending)
            {
                Dispatch(action.Value1, action.Value2);
            }
        }

        #endregion

        #region Direct Access

        internal IDictionary<ActionTarget, EventHandler<ActionEventArgs>> ActionsDirectAccess
        {
            get { return actions; }
        }

        /// <summary>
        /// Reads and writes the enabled flag without firing an action.
        /// </summary>
        internal bool EnabledDirectAccess
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Records a working clone's Guid with the manager that holds it.
        /// </summary>
        internal void AddWorking(Guid guid, WorkingManager manager)
        {
            // A second call with the same Guid replaces the manager.
            workings[guid] = manager;
        }

        #endregion
    }
}
