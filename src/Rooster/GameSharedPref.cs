/*
 * Every value lives in PlayerPrefs under a fixed key. Counters read 0 until set, while the current
 * world and level, unlocked level and max world read 1; flags count as set only when stored as 1.
 */
using UnityEngine;

namespace Rooster
{
    /// <summary>
    /// Saved game state. SetCoin, SetLife, SetKame and SetPower add their argument.
    /// </summary>
    public static class GameSharedPref
    {
        public static int GetCoin() => PlayerPrefs.GetInt("coin");
        /// <summary>
        /// Pass a negative amount to spend: with 10 saved, SetCoin(-3) stores 7.
        /// </summary>
        public static void SetCoin(int coin) => PlayerPrefs.SetInt("coin", GetCoin() + coin);
        public static int GetLife() => PlayerPrefs.GetInt("life");
        public static void SetLife(int life) => PlayerPrefs.SetInt("life", GetLife() + life);
        public static int GetKame() => PlayerPrefs.GetInt("kame");
        public static void SetKame(int kame) => PlayerPrefs.SetInt("kame", GetKame() + kame);
        public static int GetPower() => PlayerPrefs.GetInt("power");
        public static void SetPower(int power) => PlayerPrefs.SetInt("power", GetPower() + power);

        /// <summary>
        /// The caps are 6 lives, 6 kame and 120 power; the Set methods store any sum, so callers
        /// check these first.
        /// </summary>
        public static bool IsMaxLife => GetLife() >= 6;
        public static bool IsMaxKame => GetKame() >= 6;
        public static bool IsMaxPower => GetPower() >= 120;

        public static void SetCurrentLevel(int world, int level)
        {
            PlayerPrefs.SetInt("curWorld", world);
            PlayerPrefs.SetInt("curLevel", level);
        }

        /// <summary>
        /// Both read 1 until SetCurrentLevel has stored a value.
        /// </summary>
        public static int GetCurrentWorld() => PlayerPrefs.GetInt("curWorld", 1);
        public static int GetCurrentLevel() => PlayerPrefs.GetInt("curLevel", 1);

        /// <summary>
        /// The highest unlocked level of a world, under "unlocked" plus the world, so world 3 uses
        /// key unlocked3.
        /// </summary>
        public static int GetLevelInWorld(int world) => PlayerPrefs.GetInt("unlocked" + world, 1);
        public static void SetLevelInWorld(int world, int level) => PlayerPrefs.SetInt("unlocked" + world, level);
        public static int GetMaxWorld() => PlayerPrefs.GetInt("maxWorld", 1);
        public static void SetMaxWorld(int world) => PlayerPrefs.SetInt("maxWorld", world);
        /// <summary>
        /// Best score per level, under keys such as score1-2 for world 1 level 2; 0 before any win.
        /// </summary>
        public static int GetMaxCoinLevel(int world, int level) => PlayerPrefs.GetInt("score" + world + "-" + level);
        public static void SetMaxCoinLevel(int world, int level, int score) => PlayerPrefs.SetInt("score" + world + "-" + level, score);

        /// <summary>
        /// These flags are stored as 1, and nothing here clears them.
        /// </summary>
        public static bool IsFirst() => PlayerPrefs.GetInt("first") == 1;
        public static void SetFirst() => PlayerPrefs.SetInt("first", 1);
        public static bool IsRemoveAds() => PlayerPrefs.GetInt("removeAds") == 1;
        public static void RemoveAds() => PlayerPrefs.SetInt("removeAds", 1);

        /// <summary>
        /// One flag per star count; decode returns its argument, so the key is the literal followed
        /// by the count.
        /// </summary>
        public static bool IsRecieveKillBoss(int stars) => PlayerPrefs.GetInt(EncryptManager.decode("EQoyRQMZAjgOCl0S") + stars) == 1;
        public static void SetRecieveKillBoss(int stars) => PlayerPrefs.SetInt(EncryptManager.decode("EQoyRQMZAjgOCl0S") + stars, 1);
    }
}
