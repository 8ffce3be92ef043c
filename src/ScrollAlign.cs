/// <summary>Which side a list's rows and scroll bar keep to.</summary>
public enum ScrollAlign
{
	LEFT,
	RIGHT
}
