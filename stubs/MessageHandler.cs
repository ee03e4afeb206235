// Stand-in for the maker's torneTec.Common.MessageHandler library, which cannot be had here.
// It holds only the members that the data model calls and that its callers read: a message keeps
// its code and parameters; showing it to a person is the host's work and is not rebuilt.
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler
{
  public enum Severity
  {
    Error,
    ERROR = Error
  }

  public enum DialogFormat
  {
    Standard,
    InParameterInMessageString,
    OK,
    MESSAGEONLY,
    OK_WITH_INFO
  }

  public interface IMessage
  {
    int MessageCode { get; }
    IList<object> Parameters { get; }
  }

  public class BaseMessage : IMessage
  {
    private readonly List<object> parameters = new List<object>();

    public BaseMessage(Severity severity)
    {
    }

    public string ModuleName { get; set; }
    public int MainModuleNumber { get; set; }
    public int SubModuleNumber { get; set; }
    public int MessageCode { get; set; }
    public DialogFormat DialogFormat { get; set; }

    public IList<object> Parameters
    {
      get { return parameters; }
    }

    public void AddParameter(object parameter)
    {
      parameters.Add(parameter);
    }
  }
}
