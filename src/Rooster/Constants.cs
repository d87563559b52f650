/*
 * Fixed strings: the package name, the menu music clip name, and the shop and quit messages.
 */
namespace Rooster
{
    public static class Constants
    {
        public const string PACKAGE_NAME = "com.game.platformer";
        /// <summary>
        /// Game.clips lists this name, so SoundManager can find the menu clip.
        /// </summary>
        public const string MENU_MUSIC = "menu";
        public const string SHOP_BUY_ITEM = "Buy this item?";
        public const string SHOP_MAX_ITEM = "You already have the maximum.";
        public const string MENU_EXIT_GAME = "Do you want to quit the game?";
    }
}
