/*
 * Wraps JSON replies: a status flag with either a list of ads or one game's info.
 */
namespace Rooster
{
    public class GameAdData
    {
        public bool status;

        public GameAd[] data;

        public GameAdData()
        {
        }
    }

	public class GameInfoData
	{
		public bool status;
		
		public GameAd data;
		
		public GameInfoData()
		{
		}
	}

}
