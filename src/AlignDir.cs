/// <summary>
/// Alignment directions Center, Left, Right and Top, numbered zero to three.
/// </summary>
public enum AlignDir
{
    Center = 0,
    Left = 1,
    Right = 2,
    Top = 3
}
