/*
 * Holds five achievement ids as string constants. Because they are const, their values are copied
 * into each calling site at compile time.
 */
using UnityEngine;

public static class UnicaResources
{
    public const string achievement_5 = "YOUR_ACHIEVEMENT_ID_5";
    public const string achievement_1 = "YOUR_ACHIEVEMENT_ID_1";
    public const string achievement_2 = "YOUR_ACHIEVEMENT_ID_2";
    public const string achievement_3 = "YOUR_ACHIEVEMENT_ID_3";
    public const string achievement_4 = "YOUR_ACHIEVEMENT_ID_4";
}
