/*
 * Keeps items in a chain of nodes linked only forward, with head and tail references so adding at
 * either end takes constant time and a running count. Contains, CopyTo, enumeration and Remove all
 * walk from head, so removing the tail still means a walk, since nodes have no back link. Head and
 * tail are null together exactly when the list is empty, and every method that changes the chain
 * keeps that rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace torneTec.HostCoreServer.Collections {
  [Serializable]
  public class SingleLinkedList<T> : ICollection<T> {
    #region Fields

    int count;

    Item head;

    Item tail;

    #endregion Fields

    #region Constructors

    public SingleLinkedList() {
    }

    public SingleLinkedList(IEnumerable<T> source) {
      foreach (T item in source)
        AddLast(item);
    }

    #endregion Constructors

    #region Properties

    public int Count { get { return this.count; } }

    /// <summary>
    /// Throws InvalidOperationException on an empty list. FirstOrDefault returns default(T)
    /// instead, which cannot be told apart from a stored default value.
    /// </summary>
    public T First {
      get {
        if (this.head != null)
          return this.head.Value;

        throw new InvalidOperationException();
      }
    }

    public T FirstOrDefault {
      get {
        if (this.head != null)
          return this.head.Value;

        return default;
      }
    }

    public bool IsReadOnly { get { return false; } }

    public T Last {
      get {
        if (this.tail != null)
          return this.tail.Value;

        throw new InvalidOperationException();
      }
    }

    public T LastOrDefault {
      get {
        if (this.tail != null)
          return this.tail.Value;

        return default;
      }
    }

    #endregion Properties

    #region Methods

    public void Add(T item) {
      this.AddLast(item);
    }

    public void AddFirst(T item) {
      var newItem = new Item(item);
      newItem.Next = this.head;
      this.head = newItem;

      // When the list was empty, the new node is both ends, keeping head and tail set together.
      if (this.tail == null)
        this.tail = newItem;

      this.count++;
    }

    public void AddLast(T item) {
      var newItem = new Item(item);
      // Tail is null only when head is null, so the else branch can safely follow tail.
      if (this.head == null)
        this.head = newItem;
      else
        this.tail.Next = newItem;

      this.tail = newItem;
      this.count++;
    }

    public void Clear() {
      // Dropping both ends releases the whole chain at once; nodes are not unlinked one by one.
      this.head = null;
      this.tail = null;
      this.count = 0;
    }

    public bool Contains(T item) {
      // The default comparer treats a null argument as matching a stored null.
      var comparer = EqualityComparer<T>.Default;
      for (Item listItem = this.head; listItem != null; listItem = listItem.Next) {
        if (comparer.Equals(listItem.Value, item))
          return true;
      }

      return false;
    }

    public void CopyTo(T[] array, int index) {
      if (index < 0)
        throw new ArgumentOutOfRangeException(nameof(index));
      if (array == null)
        throw new ArgumentNullException(nameof(array));
      if (index >= array.Length)
        throw new ArgumentException(nameof(index));
      if (array.Rank > 1)
        throw new ArgumentException(nameof(array));
      // Ensures the items fit after index, e.g. length 5, index 3, count 3: 3 > 2 throws.
      if (count > array.Length - index)
        throw new ArgumentException(string.Format("{0}, {1}", nameof(array), nameof(index)));

      foreach (T item in this)
        array[index++] = item;
    }

    /// <summary>
    /// Lazy: links are followed from head only as MoveNext is called.
    /// </summary>
    public IEnumerator<T> GetEnumerator() {
      Item listItem = this.head;
      while (listItem != null) {
        yield return listItem.Value;
        listItem = listItem.Next;
      }
    }

    /// <summary>
    /// Removes only the first match, keeping the node before it so the chain can be relinked.
    /// </summary>
    public bool Remove(T item) {
      Item listItem = this.head;
      Item parentListItem = null;
      var comparer = EqualityComparer<T>.Default;
      while (listItem != null && !comparer.Equals(listItem.Value, item)) {
        parentListItem = listItem;
        listItem = listItem.Next;
      }
      if (listItem != null) {
        if (parentListItem != null)
          parentListItem.Next = listItem.Next;
        else
          this.head = listItem.Next;

        // If the removed node was last, its predecessor becomes the tail, or null when the list is
        // now empty.
        if (listItem == this.tail)
          this.tail = parentListItem;

        this.count--;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns false on an empty list instead of throwing.
    /// </summary>
    public bool RemoveFirst() {
      if (this.head != null) {
        this.head = this.head.Next;
        if (this.head == null)
          this.tail = null;
        this.count--;
        return true;
      }

      return false;
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return this.GetEnumerator();
    }

    #endregion Methods

    /// <summary>
    /// Each node's value is fixed at construction; only Next changes.
    /// </summary>
    [Serializable]
    class Item {
      #region Fields

      Item next;

      T value;

      #endregion Fields

      #region Constructors

      public Item(T value) {
        this.value = value;
      }

      #endregion Constructors

      #region Properties

      public Item Next { get { return this.next; } set { this.next = value; } }

      public T Value { get { return this.value; } }

      #endregion Properties
    }
  }
}
