using System;
using System.Diagnostics;

namespace torneTec.HostCoreServer.Collections {

  /// <summary>
  /// Represents a 2-tuple (pair), a tuple with 2 components.
  /// </summary>
  /// <typeparam name="T1">The type of the first component.</typeparam>
  /// <typeparam name="T2">The type of the second component.</typeparam>
  [Serializable]
  [DebuggerDisplay("({Value1}, {Value2})")]
  public class Tuple<T1, T2> {
    #region Fields

    readonly T1 value1;

    readonly T2 value2;

    #endregion Fields

    #region Constructors

    public Tuple(T1 value1, T2 value2) {
      this.value1 = value1;
      this.value2 = value2;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the value of the pair's first component.
    /// </summary>
    public T1 Value1 {
      get {
        return this.value1;
      }
    }

    /// <summary>
    /// Gets the value of the pair's second component.
    /// </summary>
    public T2 Value2 {
      get {
        return this.value2;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to this
    /// instance.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with this
    /// instance.</param>
    /// <returns><c>true</c> if the specified <see cref="object"/> is equal to
    /// this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) {
      // Only a tuple of the same runtime type is equal, so wider tuples never match.
      if (obj is Tuple<T1, T2> other && other.GetType() == this.GetType()) {
        // object.Equals, so a null component equals only a null component.
        return Equals(this.Value1, other.Value1) &&
          Equals(this.Value2, other.Value2);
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
      // Combines with XOR. A null component counts as 0.
      return (this.Value1?.GetHashCode() ?? 0) ^ (this.Value2?.GetHashCode() ?? 0);
    }

    #endregion Methods
  }

  /// <summary>
  /// Represents a 3-tuple (triple), a tuple with 3 components.
  /// </summary>
  /// <typeparam name="T1">The type of the first component.</typeparam>
  /// <typeparam name="T2">The type of the second component.</typeparam>
  /// <typeparam name="T3">The type of the third component.</typeparam>
  [Serializable]
  [DebuggerDisplay("({Value1}, {Value2}, {Value3})")]
  public class Tuple<T1, T2, T3> : Tuple<T1, T2> {
    #region Fields

    readonly T3 value3;

    #endregion Fields

    #region Constructors

    public Tuple(T1 value1, T2 value2, T3 value3)
      : base(value1, value2) {
      this.value3 = value3;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the value of the triple's third component.
    /// </summary>
    public T3 Value3 {
      get {
        return this.value3;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to this
    /// instance.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with this
    /// instance.</param>
    /// <returns><c>true</c> if the specified <see cref="object"/> is equal to
    /// this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj) {
      // A 4- or 5-tuple is itself a Tuple<T1,T2,T3> and matches here, but the base's test of the
      // runtime types keeps it unequal.
      if (obj is Tuple<T1, T2, T3> other) {
        // object.Equals, so a null third component equals only a null one.
        return base.Equals(other) &&
          Equals(this.Value3, other.Value3);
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
      // Combines with XOR. Equal components in swapped positions can collide, and a null Value3
      // counts as 0.
      return base.GetHashCode() ^ (this.Value3?.GetHashCode() ?? 0);
    }

    #endregion Methods
  }
}
