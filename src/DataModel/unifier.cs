/*
 * Adapts the two element hierarchies, consistent and working, to one IUnify interface so that
 * generic helpers can walk either tree. ConsistentUnifier and WorkingUnifier are field-free
 * structs whose methods forward to the element or cast it to its value or node interface. Utility
 * takes the unifier as a struct type argument and creates it with new. It uses only GetParent,
 * GetRoot and GetName to build absolute paths joined by DataModelConfiguration.PathDelimiter, and
 * relative paths with ..\ and .\ prefixes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using torneTec.HostCoreServer.ListOperations;

namespace torneTec.HostCoreServer.DataModel
{
    /// <summary>
    /// Value members cast the element to IConsistentValue, and path lookups cast it to
    /// IConsistentNode. Calling them on the other kind of element throws InvalidCastException.
    /// </summary>
    public struct ConsistentUnifier : IUnify<IConsistentElement>
    {
        #region IUnify<IConsistentElement> Members

        public string GetName(IConsistentElement element)
        {
            return element.Name;
        }

        public IConsistentElement GetParent(IConsistentElement element)
        {
            return element.Parent;
        }

        public IConsistentElement GetRoot(IConsistentElement element)
        {
            return element.Root;
        }

        public object GetValue(IConsistentElement element)
        {
            return ((IConsistentValue)element).Value;
        }

        public INamedElementCollection<IConsistentElement> GetCollection(IConsistentElement element)
        {
            return (INamedElementCollection<IConsistentElement>)element;
        }

        public IElementDiff<IConsistentElement> GetElementDiff(IConsistentElement oldValue, IConsistentElement newValue)
        {
            return oldValue.GetElementDiffTo(newValue);
        }

        public bool GetReadOnly(IConsistentElement element)
        {
            return ((IConsistentValue)element).ReadOnly;
        }

        public void SetReadOnly(IConsistentElement element, bool value)
        {
            ((IConsistentValue)element).ReadOnly = value;
        }

        public bool GetEnabled(IConsistentElement element)
        {
            return ((IConsistentValue)element).Enabled;
        }

        public void SetEnabled(IConsistentElement element, bool value)
        {
            ((IConsistentValue)element).Enabled = value;
        }

        public IRange GetRange(IConsistentElement element)
        {
            return ((IConsistentValue)element).Range;
        }

        public void SetRange(IConsistentElement element, IRange range)
        {
            ((IConsistentValue)element).Range = range;
        }

        public object GetValue(IConsistentElement element, string dmPath)
        {
            return ((IConsistentNode)element).GetValue(dmPath);
        }

        public string GetUnit(IConsistentElement element)
        {
            return ((IConsistentValue)element).Unit;
        }

        /// <summary>
        /// The node hands back an IConsistentValue, which cannot bind directly to an
        /// IConsistentElement out parameter, so a local is used. An element that is not a node
        /// gives false and null.
        /// </summary>
        public bool TryGetValue(IConsistentElement element, string path, out IConsistentElement value)
        {
            if (element is IConsistentNode)
            {
                IConsistentValue result;
                var retVal = ((IConsistentNode)element).TryGetValue(path, out result);
                value = result;
                return retVal;
            }
            value = null;
            return false;
        }

        public bool TryGetElement(IConsistentElement element, string path, out IConsistentElement value)
        {
            if (element is IConsistentNode)
            {
                return ((IConsistentNode)element).TryGetElement(path, out value);
            }
            value = null;
            return false;
        }


        public IDictionary<string, object> GetTags(IConsistentElement element)
        {
            return element.Tags;
        }

        /// <summary>
        /// A consistent element is its own consistent counterpart, while WorkingUnifier returns the
        /// element's ConsistentElement.
        /// </summary>
        public IConsistentElement GetConsistent(IConsistentElement element)
        {
            return element;
        }

        #endregion
    }

    /// <summary>
    /// Mirrors ConsistentUnifier for working elements, with the same casts to IWorkingValue and
    /// IWorkingNode.
    /// </summary>
    public struct WorkingUnifier : IUnify<IWorkingElement>
    {
        #region IUnify<IWorkingElement> Members

        public string GetName(IWorkingElement element)
        {
            return element.Name;
        }

        public IWorkingElement GetParent(IWorkingElement element)
        {
            return element.Parent;
        }

        public IWorkingElement GetRoot(IWorkingElement element)
        {
            return element.Root;
        }

        public object GetValue(IWorkingElement element)
        {
            return ((IWorkingValue)element).Value;
        }

        public INamedElementCollection<IWorkingElement> GetCollection(IWorkingElement element)
        {
            return (INamedElementCollection<IWorkingElement>)element;
        }

        public IElementDiff<IWorkingElement> GetElementDiff(IWorkingElement oldValue, IWorkingElement newValue)
        {
            return oldValue.GetElementDiffTo(newValue);
        }

        public bool GetReadOnly(IWorkingElement element)
        {
            return ((IWorkingValue)element).ReadOnly;
        }

        public void SetReadOnly(IWorkingElement element, bool value)
        {
            ((IWorkingValue)element).ReadOnly = value;
        }

        public bool GetEnabled(IWorkingElement element)
        {
            return ((IWorkingValue)element).Enabled;
        }

        public void SetEnabled(IWorkingElement element, bool value)
        {
            ((IWorkingValue)element).Enabled = value;
        }

        public IRange GetRange(IWorkingElement element)
        {
            return ((IWorkingValue)element).Range;
        }

        public void SetRange(IWorkingElement element, IRange range)
        {
            ((IWorkingValue)element).Range = range;
        }

        public object GetValue(IWorkingElement element, string dmPath)
        {
            return ((IWorkingNode)element).GetValue(dmPath);
        }

        public string GetUnit(IWorkingElement element)
        {
            return ((IWorkingValue)element).Unit;
        }

        public bool TryGetValue(IWorkingElement element, string path, out IWorkingElement value)
        {
            if (element is IWorkingNode)
            {
                IWorkingValue result;
                var retVal = ((IWorkingNode)element).TryGetValue(path, out result);
                value = result;
                return retVal;
            }
            value = null;
            return false;
        }

        public bool TryGetElement(IWorkingElement element, string path, out IWorkingElement value)
        {
            if (element is IWorkingNode)
            {
                return ((IWorkingNode)element).TryGetElement(path, out value);
            }
            value = null;
            return false;
        }


        public IDictionary<string, object> GetTags(IWorkingElement element)
        {
            return element.Tags;
        }

        public IConsistentElement GetConsistent(IWorkingElement element)
        {
            return element.ConsistentElement;
        }

        #endregion
    }

    static class Utility
    {
        /// <summary>
        /// Builds the names from the topmost included element down to element. Example: for C under
        /// B under A, root A gives the names B, C and the path B, delimiter, C; root null gives the
        /// full A, B, C path.
        /// </summary>
        internal static string GetPath<Element, Unifier>(Element element, Element root)
            where Element : class
            where Unifier : struct, IUnify<Element>
        {
            // Aggregate without a seed joins consecutive names. The sequence always holds at least
            // element itself.
            return Enumerable.Aggregate(GetPathNames<Element, Unifier>(element, root), (a, b) => a + DataModelConfiguration.PathDelimiter + b);
        }

        /// <summary>
        /// Both elements are turned into full name lists from the top, and their common leading
        /// names are skipped. Then one ..\ is emitted per remaining level of relativeTo, or .\ when
        /// relativeTo lies on element's own path. Finally element's remaining names are joined with
        /// the path delimiter.
        /// </summary>
        internal static string GetRelativePath<Element, Unifier>(Element element, Element relativeTo)
            where Element : class
            where Unifier : struct, IUnify<Element>
        {
            Unifier helper = new Unifier();
            if (relativeTo == null)
            {
                throw new System.ArgumentNullException("element");
            }
            // Under the class constraint these are reference comparisons, so both elements must
            // hang under the same root object.
            if (helper.GetRoot(element) !=
                     helper.GetRoot(relativeTo))
            {
                throw new System.ArgumentOutOfRangeException("element");
            }

            IList<string> elementNames = Enumerable.ToList(GetPathNames<Element, Unifier>(element, null));
            IList<string> relativeToNames = Enumerable.ToList(GetPathNames<Element, Unifier>(relativeTo, null));
            int max = Math.Min(elementNames.Count, relativeToNames.Count);
            int i = 0;
            // The empty loop body only advances i to the length of the shared name prefix; names
            // are compared as strings. Example: element names A, B, C and relativeTo names A, D
            // give i = 1, one ..\ and then B, delimiter, C. RelativeTo names A, B give i = 2 and
            // the result .\C.
            for (; i < max && elementNames[i] == relativeToNames[i]; i++) ;
            StringBuilder res = new StringBuilder();
            if (relativeToNames.Count > i)
            {
                for (int j = 0; j < (relativeToNames.Count - i); j++)
                {
                    res.Append(@"..\");
                }
            }
            else
            {
                res.Append(@".\");
            }
            IEnumerable<string> range = Enumerable.Skip(elementNames, i);
            res.Append(Enumerable.Aggregate(range, (a, b) => a + DataModelConfiguration.PathDelimiter + b));

            return res.ToString();
        }

        /// <summary>
        /// MoveUp yields from element upward, so the sequence is reversed to put the topmost name
        /// first.
        /// </summary>
        private static IEnumerable<string> GetPathNames<Element, Unifier>(Element element, Element root)
            where Element : class
            where Unifier : struct, IUnify<Element>
        {

            Unifier helper = new Unifier();
            return Enumerable.Reverse(Enumerable.Select(MoveUp<Element, Unifier>(element, root), (Element toElement) => helper.GetName(toElement)));
        }

        /// <summary>
        /// An iterator that always yields element, then each parent, stopping before root; with
        /// root null it stops after the topmost element. Because it runs lazily, reaching the top
        /// without meeting a non-null root throws only when the caller enumerates.
        /// </summary>
        private static IEnumerable<Element> MoveUp<Element, Unifier>(Element element, Element root)
            where Element : class
            where Unifier : struct, IUnify<Element>
        {
            Unifier helper = new Unifier();
            Element current = element;

            do
            {
                if (current == null)
                {
                    throw new System.ArgumentOutOfRangeException("root");
                }
                yield return current;
                current = helper.GetParent(current);
            }
            while (!ReferenceEquals(current, root));
        }
    }
}
