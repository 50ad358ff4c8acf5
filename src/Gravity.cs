/*
 * On each physics step, pulls rigidbodies tagged Green that lie within range toward this object.
 * The force is the offset to the body scaled by EnemyImpulse + 0.5, so it grows with distance
 * inside the sphere and with each stage.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gravity : MonoBehaviour 
{
    public static float range = 0.8f;
    void FixedUpdate()
    {
        Collider[] contacts = Physics.OverlapSphere(transform.position, range);
        List<Rigidbody> processedBodies = new List<Rigidbody>();

        foreach (Collider contact in contacts)
        {
            Rigidbody body = contact.attachedRigidbody;
            if (!body) continue;
            if (body == rigidbody) continue;
            // A body with several colliders shows up once per collider, so the list stops it from
            // being pulled more than once per step.
            if (processedBodies.Contains(body)) continue;
            if(body.gameObject.tag != "Green") continue;

                processedBodies.Add(body);

                Vector3 deltaPos = transform.position - contact.transform.position;

                body.AddForce(deltaPos * (GameplayManager.EnemyImpulse + 0.5f));
        }
    }
}
