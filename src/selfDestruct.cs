/// <summary>
/// Destroys its GameObject once timeToWait seconds, 7 by default, have passed since its first
/// Update; resetSelfDestruct restarts the countdown from the current time.
/// </summary>
[System.Serializable]
public class selfDestruct : UnityEngine.MonoBehaviour {
    public float timeToWait;
    private float startTime;
    private bool started;
    public selfDestruct() {
        this.timeToWait = 7;
    }
    public virtual void Update() {
        if (!started) {
            startTime = UnityEngine.Time.time;
            started = true;
        }
        if ((UnityEngine.Time.time - startTime) >= timeToWait) UnityEngine.Object.Destroy(gameObject);
    }
    public virtual void resetSelfDestruct() => startTime = UnityEngine.Time.time;
    public virtual void Main() {
    }
}
