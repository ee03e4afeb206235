/*
 * Unit tests for the project's own collection types: the order of the singly linked list under
 * adds and removes, the set's refusal of duplicates, and the tuples' value equality across sizes
 * and null members.
 */
using System;
using Xunit;

namespace torneTec.HostCoreServer.Tests
{
  using torneTec.HostCoreServer.Collections;

  public class CollectionsTests
  {
    [Fact]
    public void SingleLinkedListKeepsOrderAcrossAddsAndRemoves()
    {
      var list = new SingleLinkedList<int>();
      // An empty list has no First; reading it throws instead of returning a default.
      Assert.Throws<InvalidOperationException>(() => list.First);
      list.AddLast(2);
      list.AddFirst(1);
      list.Add(3);
      Assert.True(list.Remove(3));
      // Traced: AddLast(2) gives [2], AddFirst(1) gives [1, 2], Add appends 3, Remove(3) drops it
      // again, and AddLast(4) ends with [1, 2, 4].
      list.AddLast(4);
      Assert.True(list.Contains(2));
      Assert.False(list.Contains(3));
      Assert.Equal(1, list.First);
      Assert.Equal(4, list.Last);
      var copy = new int[3];
      list.CopyTo(copy, 0);
      Assert.Equal(new[] { 1, 2, 4 }, copy);
      Assert.True(list.RemoveFirst());
      // After RemoveFirst the copy constructor must keep the remaining order 2, 4.
      Assert.Equal(new[] { 2, 4 }, new SingleLinkedList<int>(list));
    }

    [Fact]
    public void SetHoldsEachItemOnceAndRefusesADuplicate()
    {
      var set = new Set<string>(new[] { "a", "b" });
      Assert.Throws<ArgumentException>(() => set.Add("a"));
      Assert.Equal(2, set.Count);
      Assert.True(set.Remove("a"));
      Assert.False(set.Contains("a"));
      // Duplicates in the source sequence fail in the constructor just as they do in Add.
      Assert.Throws<ArgumentException>(() => new Set<string>(new[] { "x", "x" }));
    }

    [Fact]
    public void TuplesCompareByValue()
    {
      var triple = new Tuple<int, string, double>(1, "a", 2.5);
      Assert.Equal(new Tuple<int, string, double>(1, "a", 2.5), triple);
      Assert.Equal(new Tuple<int, string, double>(1, "a", 2.5).GetHashCode(), triple.GetHashCode());
      Assert.NotEqual(new Tuple<int, string, double>(1, "b", 2.5), triple);
      Assert.Equal(new Tuple<int, int, int, int, int>(1, 2, 3, 4, 5), new Tuple<int, int, int, int, int>(1, 2, 3, 4, 5));
      Assert.NotEqual(new Tuple<int, int, int, int, int>(1, 2, 3, 4, 5), new Tuple<int, int, int, int, int>(1, 2, 3, 4, 6));
      var withNulls = new Tuple<int, string, string, string, string>(1, null, null, null, null);
      Assert.Equal(new Tuple<int, string, string, string, string>(1, null, null, null, null), withNulls);
      Assert.Equal(new Tuple<int, string, string, string, string>(1, null, null, null, null).GetHashCode(), withNulls.GetHashCode());
      // Null members compare equal and hash alike; only the last member differs here.
      Assert.NotEqual(new Tuple<int, string, string, string, string>(1, null, null, null, "e"), withNulls);
    }

    [Fact]
    public void TuplesOfDifferentSizesAreNeverEqual()
    {
      var triple = new Tuple<int, int, int>(1, 2, 3);
      var quadruple = new Tuple<int, int, int, int>(1, 2, 3, 4);
      // Checked in both directions, so a tuple's Equals must not accept a longer tuple with the
      // same leading members.
      Assert.False(triple.Equals(quadruple));
      Assert.False(quadruple.Equals(triple));
      Assert.False(quadruple.Equals(new Tuple<int, int, int, int, int>(1, 2, 3, 4, 5)));
    }
  }
}
