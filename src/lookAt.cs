/// <summary>
/// Each frame turns this transform to face target, using worldUp, which defaults to Vector3.up, as
/// the up hint.
/// </summary>
[System.Serializable]
public class lookAt : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform target;
    public UnityEngine.Vector3 worldUp;
    public lookAt() {
        this.worldUp = UnityEngine.Vector3.up;
    }
    public virtual void Update() => transform.LookAt(target, worldUp);
    public virtual void Main() {
    }
}
