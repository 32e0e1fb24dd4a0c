using UnityEngine;

/// <summary>
/// Posts the game's story to the player's feed; CheckResault turns "d" once a post comes back done
/// with a post id, which FacebookHandler pays for.
/// </summary>
public class InteractiveConsole : MonoBehaviour
{
    public string CheckResault = "";

    public void myFeed()
    {
        FB.Feed("https://m.facebook.com/welreza", "Candy brick breaker", FeedCallback);
    }

    void FeedCallback(FBResult result)
    {
        // An error, or a cancel that brings back no post id, leaves CheckResault as it was.
        if (result.Error == null && !string.IsNullOrEmpty(result.Text))
        {
            CheckResault = "d";
        }
    }
}
