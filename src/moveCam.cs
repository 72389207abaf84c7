/// <summary>
/// Eases the camera between menu views. Each translate flag, set by one of the setTranslate
/// methods, makes Update move the camera part of the way toward a target every frame. Play moves
/// both position and rotation toward end, while high score and credits rotate toward their own
/// transforms. The two return paths rotate back to origin, the rotation saved in Start. The credits
/// paths also blend the main camera's field of view toward zoomValue or back toward
/// originZoomValue.
/// </summary>
[System.Serializable]
public class moveCam : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform end;
    public UnityEngine.Transform highScoreRotation;
    public UnityEngine.Transform creditsRotation;
    public int HighscoreSpeed;
    public int speed;
    public int CreditsSpeed;
    public float maxRadians;
    public float maxMagnitude;
    public bool translatePlay;
    public bool translateHighScore;
    public bool translateHighScoreToMainMenu;
    public bool translateCredits;
    public bool translateBackFromCredits;
    public float zoomValue;
    public float originZoomValue;
    public int zoomSpeed;
    /// <summary>
    /// A Quaternion boxed in Start and cast back in Update, so Start must have run before either
    /// return flag is set.
    /// </summary>
    public object origin;
    public moveCam() {
        this.HighscoreSpeed = 3;
        this.speed = 2;
        this.CreditsSpeed = 2;
        this.maxRadians = 5;
        this.maxMagnitude = 1;
        this.zoomValue = 4.329655f;
        this.originZoomValue = 60;
        this.zoomSpeed = 2;
    }
    public virtual void Start() => origin = gameObject.transform.rotation;
    public virtual void Update() {
        if (translatePlay) {
            // With t = speed * deltaTime, each frame covers a fixed fraction of the remaining gap,
            // so motion slows near the target. At 60 fps and speed 2, t is about 0.033. A frame
            // longer than 1/speed seconds gives t above 1, which Lerp and Slerp clamp to 1,
            // snapping to end.
            transform.position = (UnityEngine.Vector3.Lerp(transform.position, end.position, (speed * UnityEngine.Time.deltaTime)));
            transform.rotation = (UnityEngine.Quaternion.Slerp(transform.rotation, end.rotation, (speed * UnityEngine.Time.deltaTime)));
        }
        if (translateHighScore) transform.rotation = (UnityEngine.Quaternion.Slerp(transform.rotation, highScoreRotation.rotation, (HighscoreSpeed * UnityEngine.Time.deltaTime)));
        if (translateHighScoreToMainMenu) transform.rotation = (UnityEngine.Quaternion.Slerp(transform.rotation, (UnityEngine.Quaternion)origin, (HighscoreSpeed * UnityEngine.Time.deltaTime)));
        if (translateCredits) {
            transform.rotation = (UnityEngine.Quaternion.Slerp(transform.rotation, creditsRotation.rotation, (CreditsSpeed * UnityEngine.Time.deltaTime)));
            ((UnityEngine.Camera.main).fieldOfView) = (UnityEngine.Mathf.Lerp((((UnityEngine.Camera.main).fieldOfView)), zoomValue, (zoomSpeed * UnityEngine.Time.deltaTime)));
        }
        if (translateBackFromCredits) {
            transform.rotation = (UnityEngine.Quaternion.Slerp(transform.rotation, (UnityEngine.Quaternion)origin, (CreditsSpeed * UnityEngine.Time.deltaTime)));
            UnityEngine.Camera.main.fieldOfView = UnityEngine.Mathf.Lerp(UnityEngine.Camera.main.fieldOfView, originZoomValue, (zoomSpeed * UnityEngine.Time.deltaTime));
        }
    }
    public virtual void setTranslatePlay() {
        translatePlay = true;
        translateHighScoreToMainMenu = false;
        translateHighScore = false;
        translateCredits = false;
        translateBackFromCredits = false;
    }
    /// <summary>
    /// Unlike the play and credits setters, this and setTranslateHighScoreToMainMenu leave
    /// translatePlay and translateCredits as they are, so a running play or credits motion keeps
    /// going in the same frames.
    /// </summary>
    public virtual void setTranslateHighScore() {
        translateHighScoreToMainMenu = false;
        translateHighScore = true;
        translateBackFromCredits = false;
    }
    public virtual void setTranslateHighScoreToMainMenu() {
        translateHighScore = false;
        translateHighScoreToMainMenu = true;
        translateBackFromCredits = false;
    }
    public virtual void setTranslateCredits() {
        translateCredits = true;
        translateHighScore = false;
        translateHighScoreToMainMenu = false;
        translatePlay = false;
        translateBackFromCredits = false;
    }
    public virtual void setTranslateBackFromCredits() {
        translateCredits = false;
        translateHighScore = false;
        translateHighScoreToMainMenu = false;
        translatePlay = false;
        translateBackFromCredits = true;
    }
    public virtual void Main() {
    }
}
