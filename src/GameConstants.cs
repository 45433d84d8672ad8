/*
 * Holds static game settings shared by other classes. These cover achievement kinds, per-platform
 * leaderboard and achievement ID strings, and score thresholds for achievements and turret
 * unlocks. It also holds storage key strings, scene and package names, and ad account IDs.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {

    public enum Achievement
    {
        BRONZE, SILVER, GOLD, USEALL, GAMEOVER
    }

    /// <summary>
    /// Static and not readonly, so any class can change it at runtime.
    /// </summary>
    public static bool shouldShowAdd;
    
    //has the SO account that shouldn't have the same high scores
    public static bool debug = true;


    /// <summary>
    /// Each ID here has a counterpart in the set below that differs only in its suffix.
    /// </summary>
    public static string leaderboardId_ANDROID = "YOUR_LEADERBOARD_ID";
    public static string useAllTurrets_ANDROID = "YOUR_USE_ALL_TURRETS_ACHIEVEMENT_ID";
    public static string gameOver_ANDROID = "YOUR_GAME_OVER_ACHIEVEMENT_ID";
    public static string bronzeId_ANDROID = "YOUR_BRONZE_ACHIEVEMENT_ID";
    public static string silverId_ANDROID = "YOUR_SILVER_ACHIEVEMENT_ID";
    public static string goldId_ANDROID = "YOUR_GOLD_ACHIEVEMENT_ID";

    public static string leaderboardId_PLAYPHONE = "YOUR_LEADERBOARD_ID";
    public static string bronzeId_PLAYPHONE = "YOUR_BRONZE_ACHIEVEMENT_ID";
    public static string silverId_PLAYPHONE = "YOUR_SILVER_ACHIEVEMENT_ID";
    public static string goldId_PLAYPHONE = "YOUR_GOLD_ACHIEVEMENT_ID";

    public static string useAllTurrets_PLAYPHONE = "YOUR_USE_ALL_TURRETS_ACHIEVEMENT_ID";
    public static string gameOver_PLAYPHONE = "YOUR_GAME_OVER_ACHIEVEMENT_ID";


    //giftiz achievement
    public static int completeGiftizMission = 50;
    /// <summary>
    /// Achievement score thresholds rise from bronze to silver to gold: 250, 500, 1500.
    /// </summary>
    public static int unlockBronzeAt = 250;
    public static int unlockSilverAt = 500;
    public static int unlockGoldAt = 1500;

    //unlock turrets
    public static int unlockFirstTurretAt = 50;
    /// <summary>
    /// Turret unlock scores rise in order, 50, 200, 500 and 1000, one per turret.
    /// </summary>
    public static int unlockSecondTurretAt = 200;
    public static int unlockThirdTurretAt = 500;
    public static int unlockFourthTurretAt = 1000;

    /// <summary>
    /// Name strings for stored values, so code that reads and code that writes use the same key.
    /// </summary>
    public static string highScoreKey = "HighScore";

    public static string shownTutorialKey = "ShownTutorial";

    public static string roundsSinceAds = "AdsPrev";

    public static string mainSceneName = "MainScene";

    public static string packageName = "com.examplestudio.aliensvsturrets";
    //unique ad unit id from the AdMob admin page
    public static string adMobId = "YOUR_ADMOB_AD_UNIT_ID";

    //ADBUDDIEZ ACCOUNT ID
    public static string adbuddiezAndroidId = "YOUR_ADBUDDIEZ_ANDROID_ID";
}
