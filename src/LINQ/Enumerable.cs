using System.Collections.Generic;

namespace torneTec.HostCoreServer.LINQ {
  public static class Enumerable {
    /// <summary>
    /// Pairs elements by position and yields mergeFunc of each pair. The argument checks throw at
    /// once, but enumeration is deferred to the first MoveNext of the result.
    /// </summary>
    public static IEnumerable<TResult> Merge<T1, T2, TResult>(IEnumerable<T1> first, IEnumerable<T2> second, ListOperations.Func<T1, T2, TResult> mergeFunc) {

      if (first == null) throw new System.ArgumentNullException(nameof(first), "first is null.");
      if (second == null) throw new System.ArgumentNullException(nameof(second), "second is null.");
      if (mergeFunc == null) throw new System.ArgumentNullException(nameof(mergeFunc), "mergeFunc is null.");

      using (IEnumerator<T1> fst = first.GetEnumerator())
      using (IEnumerator<T2> snd = second.GetEnumerator()) {

        var fstMoveNext = fst.MoveNext();
        var sndMoveNext = snd.MoveNext();

        // Both flags are advanced together, so pairs stay aligned.
        while (fstMoveNext && sndMoveNext) {
          yield return mergeFunc(fst.Current, snd.Current);
          fstMoveNext = fst.MoveNext();
          sndMoveNext = snd.MoveNext();
        }

        // Once one sequence has ended, the other must have ended too, so a longer tail of either
        // throws.
        if (fstMoveNext != sndMoveNext) throw new System.InvalidOperationException("first and second collection must have the same length.");

      }

    }

    /// <summary>
    /// Convert the given element to an enumerable.
    /// </summary>
    /// <param name="element"><em>element</em> is the element to create the enumerable</param>
    public static IEnumerable<T> ToEnumerable<T>(T element) {
      yield return element;
    }

    /// <summary>
    /// Returns the array itself rather than a copy. Later writes to the array show through the
    /// enumerable, and a null array gives a null result.
    /// </summary>
    public static IEnumerable<T> ToEnumerable<T>(params T[] elements) {
      return elements;
    }

    /// <summary>
    /// Convert source to string using delimiter to separate the elements.
    /// </summary>
    /// <typeparam name="T">T is type of source.</typeparam>
    /// <param name="source">source is extended sequence.</param>
    /// <param name="delimiter">delimiter is separating the elements.</param>
    /// <returns>A string containing source.</returns>
    public static string ToString<T>(IEnumerable<T> source, string delimiter) {
      // A null item throws NullReferenceException here because ToString is called on it directly.
      return ToString(source, delimiter, item => item.ToString());
    }
    
    /// <summary>
    /// Convert source to string using delimiter to separate the elements.
    /// </summary>
    /// <typeparam name="T">T is type of source.</typeparam>
    /// <param name="source">source is extended sequence.</param>
    /// <param name="delimiter">delimiter is separating the elements.</param>
    /// <param name="format">format is the format of the elements.</param>
    /// <param name="formatProvider">formatProvider is the format provider used to format the elements.</param>
    /// <returns>A string containing source.</returns>
    public static string ToString<T>(IEnumerable<T> source, string delimiter, string format, System.IFormatProvider formatProvider) where T : System.IFormattable {
      return ToString(source, delimiter, item => item.ToString(format, formatProvider));
    }

    /// <summary>
    /// Convert source to string using delimiter to separate the elements. Using toString to get the elements as string.
    /// </summary>
    /// <typeparam name="T">T is type of source.</typeparam>
    /// <param name="source">source is extended sequence.</param>
    /// <param name="delimiter">delimiter is separating the elements.</param>
    /// <param name="toString">toString is a function creating a string out of a given element.</param>
    public static string ToString<T>(IEnumerable<T> source, string delimiter, ListOperations.Func<T, string> toString) {
      System.Text.StringBuilder result = new System.Text.StringBuilder();
      // The delimiter goes only between items. For example {1,2,3} with "," gives "1,2,3", and an
      // empty source gives an empty string.
      using (IEnumerator<string> enumerator = ListOperations.Enumerable.Select(source, toString).GetEnumerator()) {
        if (enumerator.MoveNext()) {
          result.Append(enumerator.Current);
          while (enumerator.MoveNext()) {
            result.Append(delimiter);
            result.Append(enumerator.Current);
          }
        }
      }
      return result.ToString();
    }
  }
}
