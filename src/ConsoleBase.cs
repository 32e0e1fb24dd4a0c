using UnityEngine;

/// <summary>
/// Facebook start-up for the menu: initialises the SDK and logs the player in with the permission
/// a feed post needs.
/// </summary>
public class ConsoleBase : MonoBehaviour
{
    protected void myFBint()
    {
        FB.Init(OnInitComplete);
    }

    void OnInitComplete()
    {
        Debug.Log("FB.Init completed, logged in: " + FB.IsLoggedIn);
    }

    protected void myFbLogIn()
    {
        FB.Login("publish_actions", LoginCallback);
    }

    void LoginCallback(FBResult result)
    {
        Debug.Log("FB.Login: " + (result.Error ?? result.Text));
    }
}
