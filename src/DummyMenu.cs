/*
 * Requests a rewarded video on start and logs whether it was watched.
 */
using UnityEngine;

public class DummyMenu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GirlGameConfigs.mee.showAnyRewardedVideo(MyVideoCallBack);
    }

    private void MyVideoCallBack(bool watched)
    {
        Debug.LogError("Done Watching Video" + watched);
    }
}
