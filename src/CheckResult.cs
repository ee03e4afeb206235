using System.Collections;
using System.Collections.Generic;
using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer
{
  /// <summary>
  /// A failed check: the checked working element and the check's message.
  /// </summary>
  [System.Serializable]
  public class CheckResult
  {
    #region Fields

    IWorkingElement element;
    IMessage message;

    #endregion

    #region Constructors

    public CheckResult(IWorkingElement element, IMessage message)
    {
      this.element = element;
      this.message = message;
    }

    #endregion

    #region Properties

    public IWorkingElement Element
    {
      get { return this.element; }
    }

    public IMessage Message
    {
      get { return this.message; }
    }

    #endregion
  }

  /// <summary>
  /// The results of one check, in the order they were added.
  /// </summary>
  [System.Serializable]
  public class CheckResultContainer : IEnumerable<CheckResult>
  {
    List<CheckResult> results = new List<CheckResult>();

    public void AddResult(IWorkingElement element, IMessage message)
    {
      results.Add(new CheckResult(element, message));
    }

    public IEnumerator<CheckResult> GetEnumerator()
    {
      return results.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }
  }
}
