using System;
using System.Diagnostics;

namespace torneTec.HostCoreServer.Collections {
  /// <summary>
  /// Represents a 4-tuple (quadruple), a tuple with 4 components.
  /// </summary>
  /// <typeparam name="T1">The type of the first component.</typeparam>
  /// <typeparam name="T2">The type of the second component.</typeparam>
  /// <typeparam name="T3">The type of the third component.</typeparam>
  /// <typeparam name="T4">The type of the fourth component.</typeparam>
  [Serializable]
  [DebuggerDisplay("({Value1}, {Value2}, {Value3}, {Value4})")]
  public class Tuple<T1, T2, T3, T4> : Tuple<T1, T2, T3> {
    #region Fields

    readonly T4 value4;

    #endregion Fields

    #region Constructors

    public Tuple(T1 value1, T2 value2, T3 value3, T4 value4)
      : base(value1, value2, value3) {
      this.value4 = value4;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the value of the quadruple's fourth component.
    /// </summary>
    public T4 Value4 {
      get {
        return this.value4;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this
    /// instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this
    /// instance.</param>
    /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to
    /// this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) {
      // A 5-tuple also matches this pattern, but the base's test of the runtime types keeps it
      // unequal.
      if (obj is Tuple<T1, T2, T3, T4> other) {
        // The base comparison covers components one to three. A null Value4 equals only a
        // null one.
        return base.Equals(other) &&
          Equals(this.Value4, other.Value4);
      }

      return false;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and
    /// data structures like a hash table.
    /// </returns>
    public override int GetHashCode() {
      // Combines with XOR onto the base hash. A null Value4 counts as 0.
      return base.GetHashCode() ^ (this.Value4?.GetHashCode() ?? 0);
    }

    #endregion Methods
  }
}
