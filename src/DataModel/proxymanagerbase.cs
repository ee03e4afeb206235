/*
 * Finds the proxy manager of a data model tree, which is stored in the Tags of the tree's root
 * under the __ProxyRoot key. A working element is resolved through its consistent element. The
 * result is null when no such tag exists. A null element throws ArgumentNullException.
 */
using System;

namespace torneTec.HostCoreServer.DataModel
{
    public abstract class ProxyManagerBase : MarshalByRefObject
    {
        protected readonly static string ProxyRootTagName = "__ProxyRoot";

        public static IProxyManager GetProxy(IConsistentElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element), "element is null.");
            }
            if (element.Root.Tags.TryGetValue(ProxyRootTagName, out var obj))
            {
                return (IProxyManager)obj;
            }
            return null;
        }

        public static IProxyManager GetProxy(IWorkingElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element), "element is null.");
            }
            return GetProxy(element.ConsistentElement);
        }

        // By overriding InitializeLifetimeService() to return null, for an infinite lifetime.
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
