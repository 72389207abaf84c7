/// <summary>
/// Defines postScoreAndPlacement, which takes untyped score and placement values and does nothing
/// with them.
/// </summary>
[System.Serializable]
public class postFacebook : UnityEngine.MonoBehaviour {
    public postFacebook() {
    }
    public virtual void postScoreAndPlacement(object score, object placement) {
    }
    public virtual void Main() {
    }
}
