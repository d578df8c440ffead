// Stand-in for the LeanTween plug-in: the move tween, run by the iTween stand-in's mover.
using UnityEngine;

public static class LeanTween {

    // Moves to a world position in `time` seconds of game time.
    public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
        iTween.MoveTo(gameObject, iTween.Hash("position", to, "time", time));
        return new LTDescr();
    }
}

// LeanTween's handle on a started tween.
public class LTDescr {
}
