// Stand-in for the social sharing plug-in (SPFacebook, SPShareUtility): no network; a login succeeds at once and
// a share prints the network, the text and the image's size.
using UnityEngine;

public class SPFacebook
{
    public static SPFacebook instance = new SPFacebook();
    public bool IsLoggedIn;

    public void Init() { }
    public void Login() { IsLoggedIn = true; }
}

public static class SPShareUtility
{
    public static void FacebookShare(string text, Texture2D image) { share("facebook", text, image); }
    public static void TwitterShare(string text, Texture2D image) { share("twitter", text, image); }

    static void share(string network, string text, Texture2D image)
    {
        engine.output.WriteLine("share " + network + ": " + text + " [" + image.width + "x" + image.height + "]");
    }
}
