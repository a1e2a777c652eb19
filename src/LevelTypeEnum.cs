/// <summary>
/// Two level kinds, normal and delay, fixed as 0 and 1.
/// </summary>
public enum LevelTypeEnum
{
    normal = 0,
    delay = 1,
}
