/*
 * Working clone of a consistent node: its constructor clones every consistent child in order, so
 * one call on the top node copies the whole subtree. Check and ForcedCheck run the children first
 * and then the node's own checks, OR-ing all result codes and gathering the children's results
 * into this node's LastCheckResult, so the top node reports every failure in the tree. Commit
 * writes back only when that combined check has no Error, and CheckMode and MetaCommit are passed
 * down to all children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModel;

namespace torneTec.HostCoreServer
{
    /// <summary>
    /// Working clone of a ConsistentNode, holding working clones of its children.
    /// </summary>
    [Serializable]
    public class WorkingNode
        : WorkingElement, IWorkingNode
    {
        private readonly NamedElementCollection<IWorkingElement, WorkingUnifier> children;

        public WorkingNode(ConsistentNode consistent)
            : base(consistent)
        {
            children = new NamedElementCollection<IWorkingElement, WorkingUnifier>(this, (child, parent) => child.Parent = parent);
            foreach (IConsistentElement child in consistent)
            {
                // Each child's CreateWorking fires its own OnWorkingCreated; child nodes recurse
                // through this constructor.
                children.Add(child.CreateWorking());
            }
        }

        #region IWorkingNode Members

        public IWorkingNode GetNode(string name)
        {
            return children.Get<IWorkingNode>(name);
        }

        public IWorkingValue GetValue(string name)
        {
            return children.Get<IWorkingValue>(name);
        }

        public bool TryGetNode(string name, out IWorkingNode node)
        {
            return children.TryGet(name, out node);
        }

        public bool TryGetValue(string name, out IWorkingValue value)
        {
            return children.TryGet(name, out value);
        }

        #endregion

        #region WorkingElement Members

        public override CheckResultCode Check()
        {
            return Check(false);
        }

        public override CheckResultCode ForcedCheck()
        {
            return Check(true);
        }

        /// <summary>
        /// Checks the children, then the node's own checks, and gathers the children's results.
        /// </summary>
        private CheckResultCode Check(bool forced)
        {
            // With DirtyOnly and a cached result, neither the children nor the node's own checks
            // run, and LastCheckResult keeps its previous entries.
            if (!forced && CheckMode == CheckMode.DirtyOnly && LastCheck.HasValue)
            {
                return LastCheck.Value;
            }
            // Cleared before gathering so that entries from an earlier run do not stay beside the
            // new ones.
            ResetLastCheckResult();
            CheckResultContainer results = (CheckResultContainer)LastCheckResult;
            CheckResultCode result = CheckResultCode.NoErrors;
            foreach (IWorkingElement child in children)
            {
                // Example: a Label child with Error and a Speed child with NoErrors give Error,
                // and a Conflict from another child adds a further bit. A child in DirtyOnly mode
                // answers from its cache unless forced, and its LastCheckResult still holds the
                // entries of its last real run, which are copied here.
                result |= forced ? child.ForcedCheck() : child.Check();
                if (child.LastCheckResult != null)
                {
                    foreach (CheckResult childResult in child.LastCheckResult)
                    {
                        results.AddResult(childResult.Element, childResult.Message);
                    }
                }
            }
            // The node's own checks run last; their code joins the children's by OR.
            result |= base.Check();
            LastCheck = result;
            return result;
        }

        /// <summary>
        /// Commits the children only when the node's check has no Error.
        /// </summary>
        public override bool Commit()
        {
            // Under DirtyOnly this may return the cached result; each child then checks again
            // inside its own Commit.
            if ((Check() & CheckResultCode.Error) != 0)
            {
                return false;
            }
            foreach (IWorkingElement child in children)
            {
                // Children commit in the order they were added.
                child.Commit();
            }
            return true;
        }

        public override void SimpleCommit()
        {
            Commit();
        }

        public override CheckMode CheckMode
        {
            get { return base.CheckMode; }
            set
            {
                // Setting the mode on a node sets it on the whole subtree; a later change on one
                // child alone is kept.
                base.CheckMode = value;
                foreach (IWorkingElement child in children)
                {
                    child.CheckMode = value;
                }
            }
        }

        public override void MetaCommit()
        {
            // The node's own metadata is written before its children's.
            base.MetaCommit();
            foreach (IWorkingElement child in children)
            {
                child.MetaCommit();
            }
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

        #region INamedElementCollection<IWorkingElement> Members

        public IWorkingElement this[string name]
        {
            get { return children[name]; }
        }

        public ICollection<string> Names
        {
            get { return children.Names; }
        }

        public int Count
        {
            get { return children.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(string name)
        {
            return children.Remove(name);
        }

        public bool TryGetElement(string path, out IWorkingElement element)
        {
            return children.TryGetElement(path, out element);
        }

        public void Add(IWorkingElement item)
        {
            children.Add(item);
        }

        public void Clear()
        {
            children.Clear();
        }

        public bool Contains(IWorkingElement item)
        {
            return children.Contains(item);
        }

        public void CopyTo(IWorkingElement[] array, int arrayIndex)
        {
            children.CopyTo(array, arrayIndex);
        }

        public bool Remove(IWorkingElement item)
        {
            return children.Remove(item);
        }

        public IEnumerator<IWorkingElement> GetEnumerator()
        {
            return children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return children.GetEnumerator();
        }

        #endregion
    }
}
