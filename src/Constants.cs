/*
 * Holds the menu tags that name the play modes; GamePLay is a mutable static that starts as the
 * play-now tag.
 */
using UnityEngine;

public class Constants {

    // MainMenu View Tag
    public const string GamePlay_PlayNow = "GamePlay_PlayNow";
    public const string GamePlay_500 = "GamePlay_500";
    public const string GamePlay_2000 = "GamePlay_2000";
    public const string GamePlay_5000 = "GamePlay_5000";
    public static string GamePLay = GamePlay_PlayNow;

}
