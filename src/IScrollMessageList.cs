/// <summary>
/// Implemented by message lists that can report whether they are scrolling.
/// </summary>
public interface IScrollMessageList
{
    bool IsScrolling();
}
