// Stand-in for the ad network's banner: no ads are fetched; it only shows, hides and says whether it is showing.
public static class ad_banner
{
    public static bool showing;

    public static void show() { showing = true; }
    public static void hide() { showing = false; }
}
