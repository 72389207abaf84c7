/// <summary>
/// Shows a score string on a TextMesh, reading it by a late-bound call to getScores on the
/// highScoreController component. Start only caches that value. printScores reads it again and
/// shows it if it is neither empty nor one of two placeholder strings. Otherwise it shows a waiting
/// message and starts yieldAndFetch, which waits two seconds, reads again and calls printScores, so
/// the check repeats until a real string arrives.
/// </summary>
[System.Serializable]
public class getHighscore : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject highscore;
    public UnityEngine.GameObject textMesh;
    public object highscoreText;
    public getHighscore() {
    }
    public virtual void Start() => highscoreText = UnityScript.Lang.UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getScores", new object[0], typeof(UnityEngine.MonoBehaviour));
    public virtual void printScores() {
        highscoreText = UnityScript.Lang.UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getScores", new object[0], typeof(UnityEngine.MonoBehaviour));
        // The comparisons are late-bound, so highscoreText may be any object; anything other than
        // these three values counts as ready and is written to the TextMesh text.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(highscoreText, "not done yet") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(highscoreText, string.Empty) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(highscoreText, "Hello World")) Boo.Lang.Runtime.RuntimeServices.SetProperty(textMesh.GetComponent(typeof(UnityEngine.TextMesh)), "text", highscoreText); else {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(textMesh.GetComponent(typeof(UnityEngine.TextMesh)), "text", "fetching scores in 2 seconds");
            // Each not-ready pass starts one coroutine, and that coroutine calls printScores
            // again, so retries follow one another about two seconds apart.
            StartCoroutine_Auto(yieldAndFetch());
        }
    }
    public virtual System.Collections.IEnumerator yieldAndFetch() {
        highscoreText = UnityScript.Lang.UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getScores", new object[0], typeof(UnityEngine.MonoBehaviour));
        yield return new UnityEngine.WaitForSeconds(2);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(textMesh.GetComponent(typeof(UnityEngine.TextMesh)), "text", "fetching scores...");
        highscoreText = UnityScript.Lang.UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getScores", new object[0], typeof(UnityEngine.MonoBehaviour));
        printScores();
    }
    public virtual void Main() {
    }
}
