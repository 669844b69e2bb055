/*
 * Creates one MyFirebase object on first request and passes each user property's name and value
 * straight to Firebase Analytics.
 */
using Firebase.Analytics;

/// <summary>The game's Firebase client: the player's properties.</summary>
public class MyFirebase
{
    static MyFirebase instance;

    public static MyFirebase getInstance()
    {
        if (instance == null)
        {
            instance = new MyFirebase();
        }
        return instance;
    }

    public void SetUserProperty(string name, string value)
    {
        FirebaseAnalytics.SetUserProperty(name, value);
    }
}
