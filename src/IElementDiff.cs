/*
 * A difference between two elements, its kind, and nested child differences as items.
 */
using System.Collections.Generic;

namespace torneTec.HostCoreServer {
  public interface IElementDiff<Element> : ICollection<IElementDiff<Element>> {
    Element OldElement { get; }
    Element NewElement { get; } 
    DifferenceKind Difference { get; }
  }

  public enum DifferenceKind { New, Missing, Modified, Incompatible }
}
