using System.Collections.Generic;
using System.Collections.ObjectModel;
using torneTec.HostCoreServer.ListOperations;

namespace torneTec.HostCoreServer.DataModel
{
    /// <summary>
    /// The children of a node, kept in the order they were added and told apart by name. It serves
    /// both trees through their unifiers, as Utility does for paths.
    /// </summary>
    [System.Serializable]
    public class NamedElementCollection<Element, Unifier>
        : Collection<Element>, INamedElementCollection<Element>
        where Element : class
        where Unifier : struct, IUnify<Element>
    {
        private readonly Element owner;
        private readonly Action<Element, Element> setParent;

        /// <summary>
        /// setParent is called with a child and its new parent: the owner when the child is added,
        /// null when it is removed.
        /// </summary>
        public NamedElementCollection(Element owner, Action<Element, Element> setParent)
        {
            this.owner = owner;
            this.setParent = setParent;
        }

        public Element this[string name]
        {
            get
            {
                Element element = Find(name);
                if (element == null)
                {
                    throw new System.ArgumentException("There is no element named " + name + ".", "name");
                }
                return element;
            }
        }

        public ICollection<string> Names
        {
            get
            {
                Unifier helper = new Unifier();
                return Enumerable.ToList(Enumerable.Select(this, (Element element) => helper.GetName(element)));
            }
        }

        public bool Remove(string name)
        {
            Element element = Find(name);
            return element != null && Remove(element);
        }

        /// <summary>
        /// Walks the path from the owner: names joined by DataModelConfiguration.PathDelimiter,
        /// where "." stays and ".." goes to the parent, as GetPath and GetRelativePath write them.
        /// </summary>
        public bool TryGetElement(string path, out Element element)
        {
            element = null;
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            Unifier helper = new Unifier();
            Element current = owner;
            foreach (string name in path.Split(DataModelConfiguration.PathDelimiter))
            {
                if (name == DataModelConfiguration.ParentInPath)
                {
                    current = helper.GetParent(current);
                }
                else if (name != DataModelConfiguration.CurrentInPath)
                {
                    INamedElementCollection<Element> children = current as INamedElementCollection<Element>;
                    current = children != null && children.Names.Contains(name) ? children[name] : null;
                }
                if (current == null)
                {
                    return false;
                }
            }
            element = current;
            return true;
        }

        /// <summary>
        /// Like <see cref="TryGetElement"/>, but only an element of the kind T is found.
        /// </summary>
        public bool TryGet<T>(string path, out T element) where T : class, Element
        {
            Element found;
            TryGetElement(path, out found);
            element = found as T;
            return element != null;
        }

        /// <summary>
        /// Throws <see cref="System.ArgumentException"/> where <see cref="TryGet{T}"/> returns false.
        /// </summary>
        public T Get<T>(string path) where T : class, Element
        {
            T element;
            if (!TryGet(path, out element))
            {
                throw new System.ArgumentException("There is no " + typeof(T).Name + " at " + path + ".", "path");
            }
            return element;
        }

        /// <summary>
        /// Refuses a second element of the same name.
        /// </summary>
        protected override void InsertItem(int index, Element item)
        {
            string name = new Unifier().GetName(item);
            if (Find(name) != null)
            {
                throw new System.ArgumentException("There is an element named " + name + " already.", "item");
            }
            base.InsertItem(index, item);
            setParent(item, owner);
        }

        protected override void RemoveItem(int index)
        {
            setParent(this[index], null);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (Element element in this)
            {
                setParent(element, null);
            }
            base.ClearItems();
        }

        private Element Find(string name)
        {
            Unifier helper = new Unifier();
            foreach (Element element in this)
            {
                if (helper.GetName(element) == name)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
