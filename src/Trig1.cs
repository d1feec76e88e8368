/*
 * Any collider entering sets StoryHandler.trigger1, which ends tutorial stage 2.
 */
using UnityEngine;

public class Trig1 : MonoBehaviour
{
    public StoryHandler storyHandler;

    void OnTriggerEnter(Collider col)
    {
        storyHandler.trigger1 = true;
    }
}
