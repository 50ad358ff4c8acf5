// Stand-in for the AdBuddiz ad plugin (AdBuddizBinding): shows no ad, prints what it is asked.
public static class AdBuddizBinding
{
    public static void init() { System.Console.WriteLine("AdBuddiz: init"); }
    public static void showAd() { System.Console.WriteLine("AdBuddiz: ad shown"); }
}
