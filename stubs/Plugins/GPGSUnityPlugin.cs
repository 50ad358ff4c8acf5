// Stand-in for the Play Games plugin (GPGSUnityPlugin): a sign-in and achievements stand-in, not
// the service. Sign-in and reconnect succeed, sign-out ends it, the rest prints what it is asked.
public static class GPGSUnityPlugin
{
    static bool signedIn;

    static void Say(string what) { System.Console.WriteLine("PlayGames: " + what); }

    public static void EnableDebugLog(bool on) { }
    public static void StartPlay(bool silent) { signedIn = false; Say("started"); }
    public static void StartConnections() { signedIn = true; Say("reconnected"); }
    public static void BeginUserInitiatedSignIn() { signedIn = true; Say("signed in"); }
    public static void SignOut() { signedIn = false; Say("signed out"); }
    public static bool IsSignedIn() { return signedIn; }
    public static void StopPlay() { signedIn = false; Say("stopped"); }
    public static void ShowAchievements() { Say("show achievements"); }
    public static void ShowLeaderboards() { Say("show leaderboards"); }
    public static void UnlockAchievement(string id) { Say("unlock " + id); }
    public static void IncrementAchievement(string id, int steps) { Say("increment " + id + " by " + steps); }
}
