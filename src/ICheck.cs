using torneTec.Common.MessageHandler;
using System.Collections.Generic;

namespace torneTec.HostCoreServer
{

  /// <summary>
  /// Checks the given <see cref="IWorkingElement">working element</see> using the referenced
  /// <see cref="IConsistentElement">consistent element</see>s.
  /// </summary>
  public interface ICheck
  {
    /// <summary>
    /// Runs the check on the given <see cref="IWorkingElement">working element</see> by using the referenced
    /// <see cref="IConsistentElement">consistent element</see>s.
    /// </summary>
    /// <param name="element">The <b>working element</b> to check.</param>
    /// <returns>The result of the check. See <see cref="CheckResultCode"/> for details.</returns>
    CheckResultCode Check(IWorkingElement element);

    /// <summary>
    /// The <see cref="IMessage">message</see> of the last check.
    /// </summary>
    IMessage LastCheckMessage { get; }

    /// <summary>
    /// The <see cref="IConsistentElement">consistent element</see>.
    /// </summary>
    IConsistentElement Element { get; }

    /// <summary>
    /// The list of referenced <see cref="IConsistentElement">consistent elements</see>.
    /// </summary>
    IList<IConsistentElement> ReferencedElements { get; }

    /// <summary>
    /// All <see cref="IWorkingElement">working elements</see> referencing the given <see cref="IWorkingElement">working element</see>.
    /// </summary>
    /// <param name="element"><see cref="IWorkingElement"/></param>
    /// <returns>A list of <see cref="IWorkingElement">working elements</see> referencing the given <see cref="IWorkingElement">working element</see>.</returns>
    IList<IWorkingElement> GetWorkingReferences(IWorkingElement element);
  }
}
