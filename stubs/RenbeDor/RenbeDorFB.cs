// Stand-in for the RenbeDor Facebook wrapper (not available here): logs invites and feed posts.
using UnityEngine;

namespace RenbeDor
{
    public class RenbeDorFB
    {
        public static RenbeDorFB Instance { get; } = new RenbeDorFB();

        public void InviteFB() { Debug.Log("[RenbeDor] InviteFB"); }

        public void PostFeed(string message, string name, string description, string link, string picture)
        {
            Debug.Log("[RenbeDor] PostFeed " + message + " | " + name + " | " + description + " | " + link + " | " + picture);
        }
    }

    public static class BF
    {
        public static void InviteFB() { Debug.Log("[RenbeDor] BF.InviteFB"); }
    }
}
