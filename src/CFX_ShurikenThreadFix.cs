/*
 * On enable, it turns off emission on every ParticleSystem on this object and its children. One
 * frame later it turns emission back on and plays each system together with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{

    ParticleSystem[] systems;
    ParticleSystem.EmissionModule em;

    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach (var ps in systems)
        {
            em = ps.emission;
            em.enabled = false;
        }
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;
        foreach (var ps in systems)
        {

            em = ps.emission;
            em.enabled = true;
            ps.Play(true);
        }
    }
}
