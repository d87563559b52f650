/*
 * Describes one advertised game as parsed from server JSON. It also carries two textures that
 * ItemAd fills after downloading, so later displays of this ad reuse them instead of downloading
 * again.
 */
using UnityEngine;

namespace Rooster
{
    public class GameAd
    {
        public string _id;
        public string gameName;
        public string smallImageUrl;
        public string bigImageUrl;
        public string icon;
        public string url;
		public string gPlus;
        public GameConfig gameConfig;
        public bool adStatus;
        public bool isMoregame;
        public bool status;
        public Texture2D textureAdSmall;
        public Texture2D textureAdFull;
    }
}
