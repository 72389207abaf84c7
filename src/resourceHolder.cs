/// <summary>
/// Acts as a central lookup for prefabs, Rigidbodies and audio clips held in public fields.
/// getResource maps a string key to one field and returns null for any unknown key.
/// getRandomCrystal, getRandomCore and getCrashSound each return one entry picked uniformly at
/// random from crystalList, coreList or crashSounds. Awake fills crystalList and coreList from the
/// colour fields, so the crystal and core getters depend on Awake having run.
/// </summary>
[System.Serializable]
public class resourceHolder : UnityEngine.MonoBehaviour {
    public UnityScript.Lang.Array resourceArray;
    public UnityEngine.GameObject laser;
    public UnityEngine.GameObject tractorBeam;
    public UnityEngine.GameObject deadPlayer;
    public UnityEngine.GameObject LightningLight;
    public UnityEngine.GameObject mine;
    public UnityEngine.GameObject mineBig;
    public UnityEngine.GameObject mineShockwave;
    public UnityEngine.GameObject mineShockwaveBig;
    public UnityEngine.AudioClip shockwaveSound;
    public UnityEngine.AudioClip mineBigShockwaveSound;
    public UnityEngine.AudioClip booster;
    public UnityEngine.AudioClip boosterReverse;
    public UnityEngine.AudioClip boosterBrake;
    public UnityEngine.GameObject cutLaserPrefab;
    public UnityScript.Lang.Array crystalList;
    public UnityScript.Lang.Array coreList;
    public UnityEngine.GameObject greenCrystal;
    public UnityEngine.GameObject redCrystal;
    public UnityEngine.GameObject blueCrystal;
    public UnityEngine.AudioClip pickUp;
    public UnityEngine.GameObject greenCore;
    public UnityEngine.GameObject redCore;
    public UnityEngine.GameObject blueCore;
    public UnityEngine.GameObject drainroid;
    public UnityEngine.GameObject ironroid;
    public UnityEngine.GameObject disruptorroid;
    public UnityEngine.GameObject hunter;
    public UnityEngine.AudioClip[] crashSounds;
    public UnityEngine.Rigidbody laserYellow;
    public UnityEngine.Rigidbody laserOrange;
    public UnityEngine.Rigidbody laserRed;
    public UnityEngine.Rigidbody laserBlue;
    public UnityEngine.GameObject laserImpactShockwave;
    public UnityEngine.GameObject missileSmokeTrail;
    public UnityEngine.GameObject heatwave;
    public resourceHolder() {
        this.resourceArray = new UnityScript.Lang.Array();
        this.crystalList = new UnityScript.Lang.Array();
        this.coreList = new UnityScript.Lang.Array();
    }
    public virtual void Awake() {
        // Push appends, so each list holds three entries in green, red, blue order at indices 0, 1
        // and 2.
        crystalList.Push(greenCrystal, redCrystal, blueCrystal);
        coreList.Push(greenCore, redCore, blueCore);
    }
    /// <summary>
    /// A null name passes every == test but throws at the first Equals call, so it never reaches
    /// the null fallback.
    /// </summary>
    public virtual UnityEngine.Object getResource(string name) {
        UnityEngine.Object resource;
        // Branches are tested in order and the first match wins; keys are exact and
        // case-sensitive, so "Mine" gives null, and "Dead Player" needs its space.
        if (name == "pickUp") resource = pickUp;
        else if (name == "Dead Player") resource = deadPlayer;
        else if (name == "mine") resource = mine;
        else if (name == "mineShockwave") resource = this.mineShockwave;
        else if (name == "mineShockwaveBig") resource = mineShockwaveBig;
        else if (name == "mineBig") resource = mineBig;
        else if (name == "cutLaserPrefab") resource = cutLaserPrefab;
        else if (name == "tractorBeam") resource = tractorBeam;
        else if (name == "shockwaveSound") resource = shockwaveSound;
        else if (name == "mineBigShockwaveSound") resource = mineBigShockwaveSound;
        else if (name == "LightningLight") resource = LightningLight;
        else if (name == "booster") resource = booster;
        else if (name == "boosterReverse") resource = boosterReverse;
        else if (name == "boosterBrake") resource = boosterBrake;
        else if (name == "laserYellow") resource = laserYellow;
        else if (name == "laserOrange") resource = laserOrange;
        else if (name == "laserRed") resource = laserRed;
        else if (name == "laserBlue") resource = laserBlue;
        else if (name.Equals("drainroid")) resource = drainroid;
        else if (name.Equals("ironroid")) resource = ironroid;
        else if (name.Equals("disruptorroid")) resource = disruptorroid;
        else if (name.Equals("hunter")) resource = hunter;
        else if (name.Equals("laserImpactShockwave")) resource = laserImpactShockwave;
        else if (name.Equals("missileSmokeTrail")) resource = missileSmokeTrail;
        else if (name.Equals("heatwave")) resource = heatwave;
        else resource = null;
        // The return type is Object because GameObject prefabs, AudioClips and Rigidbodies all
        // come back here; callers must cast to the type they expect.
        return resource;
    }
    public virtual object getRandomCrystal() {
        // The integer Random.Range excludes its upper bound, so with three entries the index is 0,
        // 1 or 2, each equally likely.
        return crystalList[UnityEngine.Random.Range(0, crystalList.length)];
    }
    public virtual object getRandomCore() {
        return coreList[UnityEngine.Random.Range(0, coreList.length)];
    }
    public virtual UnityEngine.AudioClip getCrashSound() {
        int number = crashSounds.Length;
        // Same exclusive upper bound: with 4 clips the index is 0 to 3.
        return crashSounds[UnityEngine.Random.Range(0, number)];
    }
    public virtual void Main() {
    }
}
