/// <summary>
/// Three dialog styles numbered zero to two, with NORMAL as zero.
/// </summary>
public enum DialogType
{
    NORMAL = 0,
    OWL = 1,
    AVG = 2
}
