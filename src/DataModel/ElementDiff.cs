using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace torneTec.HostCoreServer.DataModel
{
    /// <summary>
    /// A difference between two elements of the same tree kind. A node's diff holds the diffs of
    /// its children that differ.
    /// </summary>
    [System.Serializable]
    public class ElementDiff<Element, Unifier>
        : Collection<IElementDiff<Element>>, IElementDiff<Element>
        where Element : class
        where Unifier : struct, IUnify<Element>
    {
        private readonly Element oldElement;
        private readonly Element newElement;
        private readonly DifferenceKind difference;

        public ElementDiff(Element oldElement, Element newElement, DifferenceKind difference)
        {
            this.oldElement = oldElement;
            this.newElement = newElement;
            this.difference = difference;
        }

        public Element OldElement
        {
            get { return oldElement; }
        }

        public Element NewElement
        {
            get { return newElement; }
        }

        public DifferenceKind Difference
        {
            get { return difference; }
        }

        /// <summary>
        /// Compares the two elements; the result holds their difference, and is empty where there
        /// is none.
        /// </summary>
        public static IElementDiff<Element> Create(Element oldElement, Element newElement)
        {
            ElementDiff<Element, Unifier> result = new ElementDiff<Element, Unifier>(oldElement, newElement, DifferenceKind.Modified);
            result.AddDifference(oldElement, newElement);
            return result;
        }

        /// <summary>
        /// Adds the difference of the pair, if any: a node against a value is Incompatible; two
        /// values are Modified where their values differ; two nodes are Modified where something
        /// below them differs.
        /// </summary>
        private void AddDifference(Element oldElement, Element newElement)
        {
            INamedElementCollection<Element> oldNode = oldElement as INamedElementCollection<Element>;
            INamedElementCollection<Element> newNode = newElement as INamedElementCollection<Element>;
            if ((oldNode == null) != (newNode == null))
            {
                Add(new ElementDiff<Element, Unifier>(oldElement, newElement, DifferenceKind.Incompatible));
            }
            else if (oldNode == null)
            {
                Unifier helper = new Unifier();
                if (!Equals(helper.GetValue(oldElement), helper.GetValue(newElement)))
                {
                    Add(new ElementDiff<Element, Unifier>(oldElement, newElement, DifferenceKind.Modified));
                }
            }
            else
            {
                ElementDiff<Element, Unifier> nodeDiff = new ElementDiff<Element, Unifier>(oldElement, newElement, DifferenceKind.Modified);
                ICollection<string> oldNames = oldNode.Names;
                ICollection<string> newNames = newNode.Names;
                foreach (string name in oldNames)
                {
                    if (newNames.Contains(name))
                    {
                        nodeDiff.AddDifference(oldNode[name], newNode[name]);
                    }
                    else
                    {
                        nodeDiff.Add(new ElementDiff<Element, Unifier>(oldNode[name], null, DifferenceKind.Missing));
                    }
                }
                foreach (string name in newNames)
                {
                    if (!oldNames.Contains(name))
                    {
                        nodeDiff.Add(new ElementDiff<Element, Unifier>(null, newNode[name], DifferenceKind.New));
                    }
                }
                if (nodeDiff.Count > 0)
                {
                    Add(nodeDiff);
                }
            }
        }
    }
}
