namespace Rooster
{
    /// <summary>
    /// No decoder: every encoded literal is itself the name it stands for.
    /// </summary>
    public static class EncryptManager
    {
        public static string decode(string s)
        {
            return s;
        }
    }
}
