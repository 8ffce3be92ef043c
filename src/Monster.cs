/// <summary>
/// A monster of the game's data.
/// </summary>
public class Monster
{
}
