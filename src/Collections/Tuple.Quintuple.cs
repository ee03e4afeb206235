using System;
using System.Diagnostics;

namespace torneTec.HostCoreServer.Collections {

  /// <summary>
  /// Represents a 5-tuple (quintuple), a tuple with 5 components.
  /// </summary>
  /// <typeparam name="T1">The type of the first component.</typeparam>
  /// <typeparam name="T2">The type of the second component.</typeparam>
  /// <typeparam name="T3">The type of the third component.</typeparam>
  /// <typeparam name="T4">The type of the fourth component.</typeparam>
  /// <typeparam name="T5">The type of the fifth component.</typeparam>
  [Serializable]
  [DebuggerDisplay("({Value1}, {Value2}, {Value3}, {Value4}, {Value5})")]
  public class Tuple<T1, T2, T3, T4, T5> : Tuple<T1, T2, T3, T4> {
    #region Fields

    readonly T5 value5;

    #endregion Fields

    #region Constructors

    public Tuple(T1 value1, T2 value2, T3 value3, T4 value4, T5 value5)
      : base(value1, value2, value3, value4) {
      this.value5 = value5;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the value of the quintuple's fifth component.
    /// </summary>
    public T5 Value5 {
      get {
        return this.value5;
      }
    }

    #endregion Properties

    /// <summary>
    /// Equal only to tuples of this exact type. A null Value5 equals only a null one.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj is Tuple<T1, T2, T3, T4, T5> other) {
        return base.Equals(other) &&
          Equals(this.Value5, other.Value5);
      }

      return false;
    }

    public override int GetHashCode() {
      // Combines with XOR onto the base hash. A null Value5 counts as 0.
      return base.GetHashCode() ^ (this.Value5?.GetHashCode() ?? 0);
    }
  }
}
