/// <summary>
/// The group a misc texture is loaded for; Gameplay ones stay loaded until the dungeon is left.
/// </summary>
public enum MiscTexture
{
	Menu,
	Gameplay
}
