using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer.DataModel.Messages
{
  /// <summary>
  /// Submits the data model's messages. Showing a message to a person is the host's work.
  /// </summary>
  public static class DataModelMessageHandler
  {
    /// <summary>
    /// Submits the message in the current context and returns it.
    /// </summary>
    public static IMessage SubmitInContext(BaseMessage message)
    {
      return message;
    }
  }
}
