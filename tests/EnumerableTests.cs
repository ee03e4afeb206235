/*
 * Uses xUnit to check that Merge pairs two sequences item by item and rejects null or
 * unequal-length input, and that ToString joins items with a delimiter.
 */
using System;
using System.Collections.Generic;
using Xunit;
using LinqEnumerable = torneTec.HostCoreServer.LINQ.Enumerable;

namespace torneTec.HostCoreServer.Tests
{
  public class EnumerableTests
  {
    [Fact]
    public void MergePairsEqualLengthSequences()
    {
      // Merge pairs items by position, so (1, "a") gives "a1" and (2, "b") gives "b2".
      var merged = LinqEnumerable.Merge(new[] { 1, 2 }, new[] { "a", "b" }, (n, s) => s + n);
      Assert.Equal(new[] { "a1", "b2" }, new List<string>(merged));
      Assert.Throws<ArgumentNullException>(() => new List<int>(LinqEnumerable.Merge<int, int, int>(null, new int[0], (a, b) => a)));
      // An empty first sequence against a one-item second is a length mismatch, not an empty
      // result.
      Assert.Throws<InvalidOperationException>(() => new List<int>(LinqEnumerable.Merge(new int[0], new[] { 1 }, (a, b) => a)));
    }

    [Fact]
    public void MergeThrowsWhenOneSequenceEndsBeforeTheOther()
    {
      Assert.Throws<InvalidOperationException>(() => new List<int>(LinqEnumerable.Merge(new[] { 1, 2, 3 }, new[] { 1 }, (a, b) => a)));
      Assert.Throws<InvalidOperationException>(() => new List<int>(LinqEnumerable.Merge(new[] { 1 }, new[] { 1, 2 }, (a, b) => a)));
    }

    [Fact]
    public void ToStringPutsTheDelimiterBetweenItems()
    {
      Assert.Equal("1, 2, 3", LinqEnumerable.ToString(LinqEnumerable.ToEnumerable(1, 2, 3), ", "));
      Assert.Equal("x", LinqEnumerable.ToString(LinqEnumerable.ToEnumerable("x"), ";"));
      // An empty sequence gives an empty string with no delimiter.
      Assert.Equal("", LinqEnumerable.ToString(new int[0], ","));
      // F2 with the invariant culture turns 1.5 into 1.50 and 2.0 into 2.00.
      Assert.Equal("1.50|2.00", LinqEnumerable.ToString(new[] { 1.5, 2.0 }, "|", "F2", System.Globalization.CultureInfo.InvariantCulture));
    }
  }
}
