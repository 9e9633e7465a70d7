/*
 * Each public method opens one fixed external page through Application.OpenURL. None takes
 * arguments, so each can be wired directly to a UI button event.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

public class SocialIcons : MonoBehaviour
{
    public void Instagram()
    {
        Application.OpenURL("https://www.instagram.com/examplegamestudio/");
    }

    public void Youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/examplegamestudio/");
    }

    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/ExampleGameStudio");
    }

    public void Site()
    {
        Application.OpenURL("http://examplegamestudio.example/welcome");
    }
}
