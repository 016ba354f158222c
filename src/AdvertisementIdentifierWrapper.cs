using UnityEngine;

//Creates an reference of AdvertisingID so that later on We can use it in Consoli Advertisements calls, etc.
public class AdvertisementIdentifierWrapper
{
    static AndroidJavaObject activityContext;
    static AndroidJavaObject _plugin;

    public AdvertisementIdentifierWrapper ()
    {
    }

    //Init the plugin and also get the gameobject name to post back the data to.
    public static bool init(string gameObjectName)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // Gets the current Unity activity, which the plugin receives as its context.
            activityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        }

        using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.consoliadsplugin.helper.AdvertisingIDUnityWrapper"))
        {
            // The plugin is reached through its static getInstance rather than constructed here.
            _plugin = pluginClass.CallStatic<AndroidJavaObject>("getInstance");
        }

        //Pass in the gameobject Name and context.
        return _plugin.Call<bool>("generateAdvertisingId", activityContext, gameObjectName);
    }
}
