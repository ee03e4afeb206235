/*
 * Inner node of the consistent tree: it keeps named children in a collection that sets each
 * child's Parent, forwards lookups and collection operations to it, and creates working clones.
 * The lookups take paths as well as names, so GetValue(@"Machine\Speed") or GetValue(@"..\Limit")
 * work from a node, and asking for the wrong kind of element throws ArgumentException, as the
 * tests show. CreateWorkingNode builds the whole working subtree and then fires OnWorkingCreated
 * with the new clone as sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModel;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer
{
    /// <summary>
    /// A node of the consistent data model. Its children keep the order they were added in; paths
    /// are relative to the node.
    /// </summary>
    [Serializable]
    public class ConsistentNode
        : ConsistentElement, IConsistentNode
    {
        private readonly NamedElementCollection<IConsistentElement, ConsistentUnifier> children;

        public ConsistentNode(string name)
            : base(name)
        {
            // The callback lets the collection keep Parent in step with membership; after Remove
            // the tests find the child's Parent null.
            children = new NamedElementCollection<IConsistentElement, ConsistentUnifier>(this, (child, parent) => child.Parent = parent);
        }

        #region IConsistentNode Members

        public IConsistentNode GetNode(string name)
        {
            return children.Get<IConsistentNode>(name);
        }

        public IConsistentValue GetValue(string name)
        {
            return children.Get<IConsistentValue>(name);
        }

        public bool TryGetNode(string name, out IConsistentNode node)
        {
            return children.TryGet(name, out node);
        }

        public bool TryGetValue(string name, out IConsistentValue value)
        {
            return children.TryGet(name, out value);
        }

        public override IWorkingElement CreateWorking()
        {
            return CreateWorkingNode();
        }

        public IWorkingNode CreateWorkingNode()
        {
            WorkingNode working = new WorkingNode(this);
            // Fired after the WorkingNode constructor has cloned every child, so the children's
            // own OnWorkingCreated actions come first.
            FireAction(working, new ActionEventArgs(ActionTarget.OnWorkingCreated));
            return working;
        }

        /// <summary>
        /// Folds in the elements that the children's checks need.
        /// </summary>
        public override IConsistentElement GetMinReqCheckElement()
        {
            // Example: Machine itself has no checks, but Speed's check reads Root\Limit, so
            // Machine's answer widens from Machine to Root.
            IConsistentElement result = base.GetMinReqCheckElement();
            foreach (IConsistentElement child in children)
            {
                result = GetCommonAncestor(result, child.GetMinReqCheckElement());
            }
            return result;
        }

        #endregion

        #region INamedElementCollection<IConsistentElement> Members

        public IConsistentElement this[string name]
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

        public bool TryGetElement(string path, out IConsistentElement element)
        {
            return children.TryGetElement(path, out element);
        }

        public void Add(IConsistentElement item)
        {
            // A second child with an existing name throws ArgumentException, as the tests show.
            children.Add(item);
        }

        public void Clear()
        {
            children.Clear();
        }

        public bool Contains(IConsistentElement item)
        {
            return children.Contains(item);
        }

        public void CopyTo(IConsistentElement[] array, int arrayIndex)
        {
            children.CopyTo(array, arrayIndex);
        }

        public bool Remove(IConsistentElement item)
        {
            return children.Remove(item);
        }

        public IEnumerator<IConsistentElement> GetEnumerator()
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
