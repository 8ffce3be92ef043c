/// <summary>A plain tap area with no look of its own.</summary>
public class TapButton : Button
{
}
