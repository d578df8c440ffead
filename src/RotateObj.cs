/*
 * Spins its object about the local Z axis at Speed degrees per second. When isIgnoreTimeScale is
 * set it uses unscaled time, so it keeps turning while the time scale is 0.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour 
{
    public float Speed;
    public bool isIgnoreTimeScale = false;
    private Transform tr;

    void Awake()
    {
        tr = GetComponent<Transform>();
    }

    void Update()
    {
        tr.localEulerAngles += new Vector3(0, 0, Speed * (isIgnoreTimeScale ? Time.unscaledDeltaTime : Time.smoothDeltaTime));
    }

}
