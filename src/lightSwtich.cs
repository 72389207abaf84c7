/// <summary>
/// Flickers the attached Light. Every frame Update draws a random value in [0, 1] and starts a new
/// coroutine. That coroutine turns the light off, waits that many seconds and turns it back on, so
/// many overlapping coroutines toggle the light at once.
/// </summary>
[System.Serializable]
public class lightSwtich : UnityEngine.MonoBehaviour {
    public object flickerValue;
    public lightSwtich() {
    }
    public virtual void Update() {
        flickerValue = UnityEngine.Random.value;
        StartCoroutine_Auto(flickerLight());
    }
    public virtual System.Collections.IEnumerator flickerLight() {
        Boo.Lang.Runtime.RuntimeServices.SetProperty(gameObject.GetComponent(typeof(UnityEngine.Light)), "enabled", false);
        yield return new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(flickerValue));
        Boo.Lang.Runtime.RuntimeServices.SetProperty(gameObject.GetComponent(typeof(UnityEngine.Light)), "enabled", true);
        yield return new UnityEngine.WaitForSeconds(0.1f);
    }
    public virtual void Main() {
    }
}
