/*
 * Holds the server's ad settings reply: the number of seconds between ad rotations and the display
 * order mode.
 */
namespace Rooster
{
    public class AdConfigData
    {
        public bool status;
        public AdConfig data;
    }

    public class AdConfig
    {
        public int timeChange;

        public string displayType;
    }
}
