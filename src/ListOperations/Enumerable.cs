using System.Collections.Generic;

namespace torneTec.HostCoreServer.ListOperations {
  /// <summary>
  /// Sequence operations taking the delegates of ListOperations.
  /// </summary>
  public static class Enumerable {
    /// <summary>
    /// Projects each element of source with selector. Enumeration is deferred.
    /// </summary>
    public static IEnumerable<TResult> Select<T, TResult>(IEnumerable<T> source, Func<T, TResult> selector) {
      foreach (T item in source)
        yield return selector(item);
    }

    /// <summary>
    /// Combines the elements from left to right, starting with the first one. An empty source
    /// throws InvalidOperationException.
    /// </summary>
    public static T Aggregate<T>(IEnumerable<T> source, Func<T, T, T> func) {
      using (IEnumerator<T> enumerator = source.GetEnumerator()) {
        if (!enumerator.MoveNext()) throw new System.InvalidOperationException("source contains no elements.");
        T result = enumerator.Current;
        while (enumerator.MoveNext())
          result = func(result, enumerator.Current);
        return result;
      }
    }

    public static IEnumerable<T> Reverse<T>(IEnumerable<T> source) {
      List<T> list = ToList(source);
      list.Reverse();
      return list;
    }

    /// <summary>
    /// Bypasses count elements and returns the rest. Enumeration is deferred.
    /// </summary>
    public static IEnumerable<T> Skip<T>(IEnumerable<T> source, int count) {
      foreach (T item in source) {
        if (count > 0)
          count--;
        else
          yield return item;
      }
    }

    public static List<T> ToList<T>(IEnumerable<T> source) {
      return new List<T>(source);
    }
  }
}
