/// <summary>
/// Options when getting players: None, IsReverse or ExcludeLeaderHelper, numbered zero to two.
/// </summary>
public enum GetPlayersOption
{
    None = 0,
    IsReverse = 1,
    ExcludeLeaderHelper = 2
}
