/// <summary>
/// Drives a two-part ring that alerts in red or blue. showRed and showBlue write red (1,0,0) or
/// blue (0,0,1) to the emission, specular and main colours of both parts' materials, with alpha 1
/// when on and 0 when off. They then set the FadeInAndOut flasher's speed and tell it to flash or
/// stop. Turning one colour on clears the other's flag. disableGUI and enableGUI hide and restore
/// the renderers, and every method relies on the parts that Start finds.
/// </summary>
[System.Serializable]
public class shieldGUIAlertCircle : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Transforms of the children named innerPart and outerPart, found in Start and typed as
    /// object, so their renderer and material are reached by late-bound calls.
    /// </summary>
    private object innerPart;
    private object outerPart;
    public bool doBlue;
    public bool doRed;
    /// <summary>
    /// First FadeInAndOut on this object or its children; it is given a fade speed of 4 for red or
    /// 2 for blue, and whether to flash.
    /// </summary>
    private object flasher;
    /// <summary>
    /// Only 0 or 1 is assigned here: 1 while the matching flag and showGUI are both true, otherwise
    /// 0.
    /// </summary>
    public int redAlpha;
    public int blueAlpha;
    /// <summary>
    /// While false, showRed and showBlue still update the flags and the flasher but write alpha 0.
    /// </summary>
    private bool showGUI;
    public shieldGUIAlertCircle() {
        this.showGUI = true;
    }
    public virtual void Start() {
        innerPart = transform.Find("innerPart");
        outerPart = transform.Find("outerPart");
        flasher = GetComponentInChildren(typeof(FadeInAndOut));
        // With doBlue false, this writes alpha-0 red to both parts and stops the flasher; if
        // doBlue is already true, the early return leaves everything as it is.
        showRed(false);
    }
    public virtual void showRed(bool doItr) {
        doRed = doItr;
        // doBlue is cleared directly, not through showBlue; the red writes below overwrite all
        // three blue colours anyway.
        if (doItr) doBlue = false;
        // Red is off while blue shows, so turning it off leaves the blue alert as it is.
        if (!doItr && doBlue) return;
        // For example, showRed(true) gives alpha 1, but after disableGUI it gives alpha 0 while
        // doRed stays true, so enableGUI can replay it.
        if (doRed && showGUI) redAlpha = 1; else redAlpha = 0;
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer")), "material")), "SetColor", new object[]{"_Emission", new UnityEngine.Color(1, 0, 0, redAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer")), "material")), "SetColor", new object[]{"_SpecColor", new UnityEngine.Color(1, 0, 0, redAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer")), "material")), "SetColor", new object[]{"_Color", new UnityEngine.Color(1, 0, 0, redAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer")), "material")), "SetColor", new object[]{"_Emission", new UnityEngine.Color(1, 0, 0, redAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer")), "material")), "SetColor", new object[]{"_SpecColor", new UnityEngine.Color(1, 0, 0, redAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer")), "material")), "SetColor", new object[]{"_Color", new UnityEngine.Color(1, 0, 0, redAlpha)}, typeof(UnityEngine.MonoBehaviour));
        // The speed is sent first and then doRed, so the flasher has speed 4 before it is told to
        // flash or stop.
        UnityScript.Lang.UnityRuntimeServices.Invoke(flasher, "setFadeSpeed", new object[]{4}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(flasher, "fadeInAndOut", new object[]{doRed}, typeof(UnityEngine.MonoBehaviour));
    }
    public virtual bool getShowRed() => doRed;
    public virtual void showBlue(bool doItb) {
        doBlue = doItb;
        if (doItb) doRed = false;
        // This mirrors the red guard: turning blue off while red is on returns early, so the red
        // alert is kept.
        if (!doItb && doRed) return;
        if (doBlue && showGUI) blueAlpha = 1; else blueAlpha = 0;
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer")), "material")), "SetColor", new object[]{"_Emission", new UnityEngine.Color(0, 0, 1, blueAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer")), "material")), "SetColor", new object[]{"_SpecColor", new UnityEngine.Color(0, 0, 1, blueAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer")), "material")), "SetColor", new object[]{"_Color", new UnityEngine.Color(0, 0, 1, blueAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer")), "material")), "SetColor", new object[]{"_Emission", new UnityEngine.Color(0, 0, 1, blueAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer")), "material")), "SetColor", new object[]{"_SpecColor", new UnityEngine.Color(0, 0, 1, blueAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke((UnityScript.Lang.UnityRuntimeServices.GetProperty((UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer")), "material")), "SetColor", new object[]{"_Color", new UnityEngine.Color(0, 0, 1, blueAlpha)}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(flasher, "setFadeSpeed", new object[]{2}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(flasher, "fadeInAndOut", new object[]{doBlue}, typeof(UnityEngine.MonoBehaviour));
    }
    public virtual bool getShowBlue() => doBlue;
    /// <summary>
    /// Hides both renderers and clears showGUI; doRed, doBlue and the flasher keep their state.
    /// </summary>
    public virtual void disableGUI() {
        showGUI = false;
        {
            object innerRenderer = UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(innerRenderer, "enabled", (object)false);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(innerPart, "renderer", innerRenderer)});
        }
        {
            object outerRenderer = UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(outerRenderer, "enabled", (object)false);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(outerPart, "renderer", outerRenderer)});
        }
    }
    /// <summary>
    /// Turns the renderers back on and shows the stored red or blue alert again.
    /// </summary>
    public virtual void enableGUI() {
        // Must come before the replay below, or showRed and showBlue would write alpha 0.
        showGUI = true;
        {
            object innerRenderer = UnityScript.Lang.UnityRuntimeServices.GetProperty(innerPart, "renderer");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(innerRenderer, "enabled", (object)true);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(innerPart, "renderer", innerRenderer)});
        }
        {
            object outerRenderer = UnityScript.Lang.UnityRuntimeServices.GetProperty(outerPart, "renderer");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(outerRenderer, "enabled", (object)true);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(outerPart, "renderer", outerRenderer)});
        }
        // Blue is replayed first, and showBlue(true) clears doRed, so if both flags were set, blue
        // wins and red is skipped; with one flag set, it is shown again at alpha 1.
        if (doBlue) showBlue(true);
        if (doRed) showRed(true);
    }
    public virtual void Main() {
    }
}
