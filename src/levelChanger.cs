/// <summary>
/// Tracks the wave number and moves to the next wave. setContinue and setHalt set doContinue and
/// call nextLevel. nextLevel reports one completed wave to metricsManager and sets killThem. When
/// continuing, it also raises levelInt and asks the controller to generate asteroids for that
/// number. Update destroys one Laser(Clone) per frame, or, when none is left, one
/// asteroidExplosion(Clone), and clears killThem once neither is found.
/// </summary>
[System.Serializable]
public class levelChanger : UnityEngine.MonoBehaviour {
    private int levelInt;
    private bool killThem;
    public ControllerAsteroids3d controller;
    private bool doContinue;
    private object metrics;
    public levelChanger() {
        // Waves start at 1, so the first continuing nextLevel generates asteroids for level 2.
        this.levelInt = 1;
    }
    public virtual void Awake() => metrics = UnityEngine.GameObject.Find("metricsManager").GetComponent("metricsManager");
    public virtual void Update() {
        if (killThem && UnityEngine.GameObject.Find("Laser(Clone)")) UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Laser(Clone)"));
         else {
            if (killThem && UnityEngine.GameObject.Find("asteroidExplosion(Clone)")) UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("asteroidExplosion(Clone)"));
             else {
                killThem = false;
            }
        }
    }
    public virtual void nextLevel() {
        UnityScript.Lang.UnityRuntimeServices.Invoke(metrics, "UpdateWavesCompleted", new object[]{1}, typeof(UnityEngine.MonoBehaviour));
        killStuff();
        if (doContinue) {
            levelInt = checked(levelInt + 1);
            UnityScript.Lang.UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "generateAsteroids", new object[]{levelInt}, typeof(UnityEngine.MonoBehaviour));
        }
    }
    public virtual int getLevel() => levelInt;
    public virtual void setContinue() {
        doContinue = true;
        nextLevel();
    }
    public virtual void setHalt() {
        doContinue = false;
        nextLevel();
    }
    public virtual void playerDied() {
    }
    public virtual void killStuff() {
        killThem = true;
    }
    public virtual void Main() {
    }
}
