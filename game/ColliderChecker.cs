/*
 * Makes opponents entering this trigger cross-fade into Jump, with Gallop queued to play after it.
 */
using System;
using UnityEngine;

public class ColliderChecker : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag.Equals("Opponent"))
        {
            other.gameObject.animation.CrossFade("Jump");
            other.gameObject.animation.PlayQueued("Gallop");
        } 
    }
}
