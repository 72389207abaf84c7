/// <summary>
/// Hides or shows every GameObject in clocks. Hiding also stops and rewinds each one's animation
/// and sets its main texture offset to (0, 0). showClocks only turns the renderers back on, so the
/// clocks come back in that reset state.
/// </summary>
[System.Serializable]
public class hideRoid : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject[] clocks;
    public hideRoid() {
    }
    public virtual void hideClocks() {
        int index = 0;
        UnityEngine.GameObject[] clockList = clocks;
        for (int count = clockList.Length; index < count; index = checked(index + 1)) {
            clockList[index].renderer.enabled = false;
            clockList[index].animation.Stop();
            clockList[index].animation.Rewind();
            clockList[index].renderer.material.mainTextureOffset = new UnityEngine.Vector2(0, 0);
        }
    }
    public virtual void showClocks() {
        int index = 0;
        UnityEngine.GameObject[] clockList = clocks;
        for (int count = clockList.Length; index < count; index = checked(index + 1)) {
            clockList[index].renderer.enabled = true;
        }
    }
    public virtual void Main() {
    }
}
