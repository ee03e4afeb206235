/*
 * Keeps a process-wide registry that maps a Guid to a weakly held working element, and brings an
 * old working tree into line with a new one. Elements register and receive their Guid through
 * AddElement. Lookups through GetReference drop entries whose element has been collected.
 * UpdateWorking finds the old root by Guid and hands both roots to Sync, which edits the old tree
 * in place.
 */
using System;
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModelActions;
using torneTec.Common.MessageHandler;
using torneTec.HostCoreServer.ListOperations;

namespace torneTec.HostCoreServer.DataModel
{
    public class WorkingManager
    {
        private WorkingManager()
        {
        }

        /// <summary>
        /// Weak references let registered elements be garbage collected; the registry never keeps
        /// them alive.
        /// </summary>
        private readonly Dictionary<Guid, WeakReference> workingElements =
            new Dictionary<Guid, WeakReference>();

        /// <summary>
        /// The runtime runs this static constructor once, on the first read of Instance, so the
        /// single manager is created lazily.
        /// </summary>
        private static class SingletonInitializer
        {
            internal static readonly WorkingManager instance;

            static SingletonInitializer()
            {
                instance = new WorkingManager();
            }
        }

        public static WorkingManager Instance
        {
            get { return SingletonInitializer.instance; }
        }

        public Guid AddElement(IWorkingElement element)
        {
            Guid guid = Guid.NewGuid();
            if (workingElements.ContainsKey(guid))
            {
                //Recreate it
                return AddElement(element);
            }
            workingElements.Add(guid, new WeakReference(element));
            return guid;
        }

        public IWorkingElement GetReference(Guid guid)
        {
            if (workingElements.ContainsKey(guid))
            {
                IWorkingElement result = (IWorkingElement)workingElements[guid].Target;
                if (result != null)
                {
                    return result;
                }
                // The target was collected, so the stale entry is removed and null is returned,
                // the same as for an unknown Guid.
                RemoveElement(guid);
                return null;
            }
            return null;
        }

        public void RemoveElement(Guid guid)
        {
            workingElements.Remove(guid);
        }

        public void UpdateWorking(Guid workingRoot, IWorkingElement newRoot)
        {
            // The dictionary indexer throws KeyNotFoundException for an unregistered Guid; a
            // collected root makes the call do nothing.
            IWorkingElement oldRoot = workingElements[workingRoot].Target as IWorkingElement;
            if (oldRoot != null)
            {
                Sync(oldRoot, newRoot);
            }
        }

        private void Sync(IWorkingElement oldElement, IWorkingElement newElement)
        {
            IWorkingNode  oldNode = oldElement as IWorkingNode ;
            IWorkingNode  newNode = newElement as IWorkingNode ;
            if (oldNode != null
                && newNode != null)
            {
                // Names are copied into sorted arrays so that binary search works and so that
                // removing from oldNode during the loop does not disturb the iteration. Example:
                // for old names a, b and new names b, c, a is removed, b is synced recursively,
                // and the new node's own c element is added.
                string[] newNames = new string[newNode.Count];
                string[] oldNames = new string[oldNode.Count];
                newNode.Names.CopyTo(newNames, 0);
                oldNode.Names.CopyTo(oldNames, 0);
                Array.Sort(newNames);
                Array.Sort(oldNames);

                // delete elements
                foreach (string name in oldNames)
                {
                    if (Array.BinarySearch(newNames, name) < 0)
                    {
                        oldNode.Remove(name);
                    }
                    else
                    {
                        Sync(oldNode[name], newNode[name]);
                    }
                }
                // add elements
                foreach (string name in newNames)
                {
                    if (Array.BinarySearch(oldNames, name) < 0)
                    {
                        oldNode.Add(newNode[name]);
                    }
                }
            }
        }
    }
}
