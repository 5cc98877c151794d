// Stand-in for Google Play Games (GooglePlayGames), the sign-in service: activating it makes it the
// platform behind Social, whose stand-in signs in a local player.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Debug.Log("Play Games platform activated");
            return Instance;
        }
    }
}
