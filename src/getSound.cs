/// <summary>
/// Holds a public name string that starts as "what sound?"; its Update does nothing.
/// </summary>
[System.Serializable]
public class getSound : UnityEngine.MonoBehaviour {
    public string name;
    public getSound() {
        this.name = "what sound?";
    }
    public virtual void Update() {
    }
    public virtual void Main() {
    }
}
