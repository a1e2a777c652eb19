/// <summary>
/// Nine character kinds with fixed integer values 0 to 8.
/// </summary>
public enum CharacterEnum
{
    man = 0,
    woman = 1,
    corpse_man = 2,
    corpse_woman = 3,
    football_man = 4,
    corpse_man2 = 5,
    corpse_woman2 = 6,
    corpse_man3 = 7,
    corpse_woman3 = 8,
}
