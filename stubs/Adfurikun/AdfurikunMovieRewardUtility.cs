// Stand-in for the Adfurikun Unity plug-in (movie reward): prepared once given a source object; playing prints, then reports FinishedPlaying.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    public enum ADF_MovieStatus { FinishedPlaying, FailedPlaying }

    GameObject source;

    public void setMovieRewardSrcObject(GameObject obj) { source = obj; }

    public bool isPreparedMovieReward() { return source != null; }

    // The result comes a frame later, by SendMessage("MovieRewardCallback", ArrayList { (int)status }) to the source object.
    public void playMovieReward()
    {
        Console.WriteLine("[ad] movie reward");
        PluginRunner.Run(Played(source));
    }

    static IEnumerator Played(GameObject target)
    {
        yield return null;
        if (target != null)
            target.SendMessage("MovieRewardCallback", new ArrayList { (int)ADF_MovieStatus.FinishedPlaying }, SendMessageOptions.DontRequireReceiver);
    }
}
