/// <summary>
/// Five currency kinds with fixed integer values 0 to 4.
/// </summary>
public enum MoneyTypeEnum
{
    gold = 0,
    diamond = 1,
    fragment_20031 = 2,
    fragment_20032 = 3,
    dollar = 4,
}
