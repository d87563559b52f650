/*
 * Holds a server reply: a status flag wrapping one integer action code.
 */
namespace Rooster
{
    public class ActiveAdData
    {
    	public bool status;
    	public ActiveAd data;
    }
    
    public class ActiveAd
    {
    	public int statusAction;
    }
}
