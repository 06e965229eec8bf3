/*
 * Animates a floating heart that grows and drifts up to y 1200 at a random x over 5 seconds, then
 * destroys itself after 6. A tap runs selected, hides the image, plays the particle burst, and
 * destroys the object one second later.
 */
using UnityEngine;
using System;

public class HeartItem : MonoBehaviour
{
    public ParticleSystem particle;
    public System.Action selected;

    void Start()
    {
        transform.localScale = Vector3.one * 0.1f;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc, "time", 5));
        iTween.MoveTo(gameObject, iTween.Hash("y", 1200, "x", UnityEngine.Random.Range(-500, 500), "islocal", true, "easetype", iTween.EaseType.easeInCirc, "time", 5));
        DestroyObject(gameObject,6);
    }

    public void OnClickHeart()
    {
        if (selected != null)
            selected();
        // The object stays alive for one more second so the particle burst can play.
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        particle.Play();
        DestroyObject(gameObject, 1);
    }
}
