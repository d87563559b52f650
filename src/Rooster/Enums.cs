/*
 * Enumerations shared by the managers: tracked screens, event categories, shop item kinds, banner
 * sizes, ad display size and screen orientation.
 */
namespace Rooster
{
    public enum ScreenTrack
    {
        MenuScene, MapScene, ShopScene, MainGameScene
    }

    public enum EventCategory
    {
        AdmobInterRequestSuccess, AdmobInterRequestFailed, AdmobInterOpen, AdmobInterClosing, AdmobInterClosed,
        AdmobVideoSuccess, AdmobVideoFailed, AdmobVideoOpen, AdmobVideoClose,
        BuyLife, BuyKame, BuyPower, InAppSuccess, InAppFail,
        LevelFail, ClickReplayGameDefeat, ClickRelifeInDefeatScreen
    }

    /// <summary>
    /// Game builds one shop item per value, in this order.
    /// </summary>
    public enum ShopItemType
    {
        Heart, Kame, Power
    }

    public enum AdBannerSize
    {
        /// <summary>
        /// Game sets SmartBanner for the bottom banner.
        /// </summary>
        Banner, MediumRectangle, IABBanner, Leaderboard, SmartBanner
    }

    public enum DisplayTypeAd
    {
        Small, Big
    }

    public enum ScreenType
    {
        Horizontal, Portrait
    }
}
