/// <summary>
/// Receives a network event as a code byte, content object and sender ID, returning a bool.
/// </summary>
public interface IMPNetworkEventListener
{
    bool OnEventHandler(byte eventCode, object content, int senderId);
}
