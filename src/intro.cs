/// <summary>
/// Runs the intro screen and hands off to the menu after waitTime seconds or on the first left
/// click, whichever comes first. The hand-off calls switchToMenu, fadeOut and fadeIn by name on the
/// MenuManager, skipIntroGUI and logoGUI objects. It then sets fadeOut, which makes Update lower
/// the material alpha of three cached renderers every frame. Start launches the timer coroutine and
/// finds those renderers by the object names AGameByText, logoPlane and logoRoidsPlane. hasSwitched
/// ensures the hand-off happens at most once.
/// </summary>
[System.Serializable]
public class intro : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Seconds the wait coroutine sleeps before handing off on its own; 3 by default.
    /// </summary>
    public float waitTime;
    private bool fadeOut;
    /// <summary>
    /// Renderers cached in Start and typed as object, so every read or write of their material
    /// colour goes through late-bound property calls.
    /// </summary>
    private object aGame;
    private object logo;
    private object roidsLogo;
    /// <summary>
    /// Alpha taken off each material per frame, not per second; at 0.05 an alpha of 1 reaches zero
    /// in about 20 frames.
    /// </summary>
    public float fadeOutSpeed;
    /// <summary>
    /// Set by whichever of the click or the timer fires first; once it is true, neither path hands
    /// off again.
    /// </summary>
    public bool hasSwitched;
    public intro() {
        this.waitTime = 3;
        this.fadeOutSpeed = 0.05f;
    }
    public virtual void Start() {
        StartCoroutine_Auto(wait());
        aGame = UnityEngine.GameObject.Find("AGameByText").renderer;
        logo = UnityEngine.GameObject.Find("logoPlane").renderer;
        roidsLogo = UnityEngine.GameObject.Find("logoRoidsPlane").renderer;
    }
    public virtual void Update() {
        // Only the frame in which button 0 goes down counts, and only before any hand-off, so
        // later clicks do nothing.
        if (UnityEngine.Input.GetMouseButtonDown(0) && !hasSwitched) {
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find("MenuManager").GetComponent("MenuManager"), "switchToMenu", new object[0], typeof(UnityEngine.MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find("skipIntroGUI").GetComponent("skipIntroGUI"), "fadeOut", new object[0], typeof(UnityEngine.MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find("logoGUI").GetComponent("logoGUI"), "fadeIn", new object[0], typeof(UnityEngine.MonoBehaviour));
            fadeOut = true;
            hasSwitched = true;
        }
        // Only aGame's alpha is tested, and the other two renderers drop by the same step, so they
        // stay in step only if they start equal. The last step can push alpha below zero. Once
        // aGame's alpha is at or below zero, the else branch clears fadeOut, and hasSwitched keeps
        // it from being set again.
        if (fadeOut && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(aGame, "material"), "color"), "a"), 0))) {
            {
                object newAlpha = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(aGame, "material"), "color"), "a"), fadeOutSpeed);
                object material = UnityScript.Lang.UnityRuntimeServices.GetProperty(aGame, "material");
                object color = UnityScript.Lang.UnityRuntimeServices.GetProperty(material, "color");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(color, "a", newAlpha);
                // Color is a struct, so setting a on the fetched copy does not change the material
                // by itself; this writes the copy back into material.color and then the material
                // back into the renderer.
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(aGame, "material", material)});
            }
            {
                object newAlpha = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(logo, "material"), "color"), "a"), fadeOutSpeed);
                object material = UnityScript.Lang.UnityRuntimeServices.GetProperty(logo, "material");
                object color = UnityScript.Lang.UnityRuntimeServices.GetProperty(material, "color");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(color, "a", newAlpha);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(logo, "material", material)});
            }
            {
                object newAlpha = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(roidsLogo, "material"), "color"), "a"), fadeOutSpeed);
                object material = UnityScript.Lang.UnityRuntimeServices.GetProperty(roidsLogo, "material");
                object color = UnityScript.Lang.UnityRuntimeServices.GetProperty(material, "color");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(color, "a", newAlpha);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(roidsLogo, "material", material)});
            }
        } else {
            fadeOut = false;
        }
    }
    /// <summary>
    /// Started once from Start; after waitTime seconds it performs the same hand-off as a click,
    /// unless a click has already done it.
    /// </summary>
    public virtual System.Collections.IEnumerator wait() {
        yield return new UnityEngine.WaitForSeconds(waitTime);
        if (!fadeOut && !hasSwitched) {
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find("MenuManager").GetComponent("MenuManager"), "switchToMenu", new object[0], typeof(UnityEngine.MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find("skipIntroGUI").GetComponent("skipIntroGUI"), "fadeOut", new object[0], typeof(UnityEngine.MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityEngine.GameObject.Find("logoGUI").GetComponent("logoGUI"), "fadeIn", new object[0], typeof(UnityEngine.MonoBehaviour));
            fadeOut = true;
            hasSwitched = true;
        }
    }
    public virtual void Main() {
    }
}
