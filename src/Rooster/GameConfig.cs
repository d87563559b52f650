/*
 * Holds version data for the update prompt: a newer version opens the prompt, and forceUpdate
 * makes cancelling quit.
 */
namespace Rooster
{
    public class GameConfig
    {
        public int version;
        public bool forceUpdate;
        public string message;
        public string url;
    }
}
