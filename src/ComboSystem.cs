/*
 * Counts objects destroyed in a row, turns that count into a combo multiplier, and uses it to
 * drive two pieces of on-screen text and the ship's laser strength. objectDestroyed raises the
 * count and reads the multiplier from levels, while collided and notTutorial reset it to 1. Every
 * change goes through updateMultiplier, which updates the text, notifies the asteroid manager and
 * the controller, and moves the laser's power and fire-rate levels to the values tied to the new
 * multiplier. Update runs the per-frame fades and the size pop of the text, using flags and times
 * that those calls set. Start creates the text objects and finds the laser component that all
 * later calls use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class ComboSystem : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Kill counts at which the multiplier steps up, checked in order; reaching levels[i] gives a
    /// multiplier of i + 2, so the defaults give 2 to 5.
    /// </summary>
    public int[] levels;
    
    public GameObject comboTextPrefab;
    
    public GameObject multiplierTextPrefab;
    
    public Vector3 multiplierPos;
    
    /// <summary>
    /// Seconds the congratulation text stays fully visible before its fade-out starts.
    /// </summary>
    public float flashTime;
    
    public Vector3 congratsPos;
    
    private GameObject newComboText;
    
    private GameObject multiplierText;
    
    private GameObject congratsText;
    
    /// <summary>
    /// Objects destroyed since the last collided call.
    /// </summary>
    private int destroyedInARow;
    
    /// <summary>
    /// The multiplier now shown and applied to the laser; newComboMultiplier holds the value
    /// computed by objectDestroyed and is copied here only by updateMultiplier.
    /// </summary>
    private int currentComboMultiplier;
    
    private int newComboMultiplier;
    
    private bool doFadeIn;
    
    private bool doFadeOut;
    
    /// <summary>
    /// Opacity of the multiplier text, stepped in Update; it starts at 0, so the text stays hidden
    /// until the multiplier exceeds 1.
    /// </summary>
    private float alpha;
    
    private object textMesh;
    
    /// <summary>
    /// Assigned only in Main and called by method name in updateMultiplier, so it stays null until
    /// Main runs.
    /// </summary>
    private object roidManager;
    
    /// <summary>
    /// Opacity of the congratulation text: set to 1 by congratulatePlayer and lowered by Update
    /// while congratsDoFadeOut is true.
    /// </summary>
    private float congratsAlpha;
    
    private bool congratsDoFadeOut;
    
    /// <summary>
    /// While true, combo changes still apply but no congratulation is shown; notTutorial clears it.
    /// </summary>
    private bool tutorial;
    
    /// <summary>
    /// Found by name in Start; every power and fire-rate read or change goes through it by calls
    /// made by method name.
    /// </summary>
    private object laserProperties;
    
    /// <summary>
    /// Set by updateMultiplier together with popTimeStart; Update enlarges the text until popTime
    /// seconds have passed since then.
    /// </summary>
    private bool popMultiplierText;
    
    private object startScale;
    
    private float popTimeStart;
    
    private float popTime;
    
    /// <summary>
    /// When false, Update hides both texts every frame but leaves alpha and congratsAlpha as they
    /// are.
    /// </summary>
    private bool show;
    
    public object controller;
    
    public ComboSystem()
    {
        this.levels = new int[] {
                5,
                10,
                20,
                40};
        this.multiplierPos = new Vector3(0, 0, 0);
        this.flashTime = 1;
        this.congratsPos = new Vector3(100, 0, 100);
        this.currentComboMultiplier = 1;
        this.newComboMultiplier = 1;
        this.tutorial = true;
        this.popTime = 0.2f;
        this.show = true;
    }
    
    public virtual void Start()
    {
        // Created with this component's rotation; alpha is still 0 here, so the text appears fully
        // transparent.
        this.multiplierText = ((GameObject)(UnityEngine.Object.Instantiate(this.multiplierTextPrefab, this.multiplierPos, this.transform.rotation)));
        this.multiplierText.GetComponent<TextMesh>().text = ("x"  + this.currentComboMultiplier);
        this.setAlpha(this.multiplierText, this.alpha);
        // The congratulation text reuses the multiplier prefab and gets its own opacity, 0 until
        // congratulatePlayer runs.
        this.congratsText = ((GameObject)(UnityEngine.Object.Instantiate(this.multiplierTextPrefab, this.congratsPos, this.transform.rotation)));
        this.setAlpha(this.congratsText, this.congratsAlpha);
        // GameObject.Find returns null when no object has this name, and the chained call then
        // throws, so Start needs this object and "Controller" present in the scene.
        this.laserProperties = GameObject.Find("shipobj").GetComponent("laserProperties");
        this.startScale = this.multiplierText.transform.localScale;
        // Overwrites any controller assigned in the inspector.
        this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
    }
    
    public virtual void Update()
    {
        if (this.show)
        {
            // Fades in by 0.1 per frame while a combo is active, about ten frames from 0 to 1; the
            // rate depends on frame rate, not time.
            if (this.currentComboMultiplier > 1)
            {
                if (this.alpha < 1)
                {
                    this.alpha += 0.1f;
                    this.setAlpha(this.multiplierText, this.alpha);
                }
            }
            else
            {
                // Fades out the same way once the multiplier falls back to 1.
                if (this.alpha > 0)
                {
                    this.alpha -= 0.1f;
                    this.setAlpha(this.multiplierText, this.alpha);
                }
            }
            // Steps down by 0.05 per frame, about twenty frames from 1; the flag is cleared once
            // the value reaches 0 or below, so the material is no longer written.
            if (this.congratsDoFadeOut)
            {
                if (this.congratsAlpha > 0)
                {
                    this.congratsAlpha -= 0.05f;
                    this.setAlpha(this.congratsText, this.congratsAlpha);
                }
                else
                {
                    this.congratsDoFadeOut = false;
                }
            }
            // Both checks run every frame while the flag holds: this one sets 3.8, and once
            // popTime seconds have passed the next one overwrites it with 3.5 in the same frame,
            // so the enlarged size lasts 0.2 s by default.
            if (this.popMultiplierText)
            {
                this.multiplierText.transform.localScale = new Vector3(3.8f, 3.8f, 1);
            }
            if ((this.popMultiplierText && (Time.time - this.popTimeStart) > this.popTime))
            {
                this.multiplierText.transform.localScale = new Vector3(3.5f, 3.5f, 1);
            }
        }
        else
        {
            // Forced to 0 on every frame while hidden.
            this.setAlpha(this.multiplierText, 0);
            this.setAlpha(this.congratsText, 0);
        }
    }
    
    /// <summary>
    /// Color is a struct, so it is copied, only its alpha is changed, and it is written back; rgb
    /// stays as it was. The target needs a MeshRenderer with at least one material.
    /// </summary>
    private void setAlpha(GameObject target, float value)
    {
        Material material = target.GetComponent<MeshRenderer>().materials[0];
        Color color = material.color;
        color.a = value;
        material.color = color;
    }
    
    public virtual void objectDestroyed(Vector3 pos)
    {
        // The loop keeps the last i + 2 whose threshold is met and stops at the first unmet one,
        // so levels must ascend. Example: a count of 12 with the defaults passes 5 and 10, stops
        // at 20, and gives 3. newComboMultiplier is never lowered here and keeps its value until
        // collided.
        this.destroyedInARow++;
        for (int i = 0; i < this.levels.Length && this.destroyedInARow >= this.levels[i]; i++)
        {
            this.newComboMultiplier = (i + 2);
        }
        // Only real changes above 1 continue: at 6 kills the value is still 2, so nothing is
        // updated or shown.
        if ((this.newComboMultiplier > 1 && this.newComboMultiplier != this.currentComboMultiplier))
        {
            this.updateMultiplier();
            if (!this.tutorial)
            {
                // Started after updateMultiplier, so the text reports the laser level already set
                // for the new multiplier.
                this.StartCoroutine_Auto(this.congratulatePlayer());
            }
        }
    }
    
    /// <summary>
    /// Calls updateMultiplier even when the multiplier is already 1, so the text pops and the laser
    /// drops back on every call.
    /// </summary>
    public virtual void collided()
    {
        this.destroyedInARow = 0;
        this.newComboMultiplier = 1;
        this.updateMultiplier();
    }
    
    public virtual void updateMultiplier()
    {
        // The new value is committed before anything else, since the text, the asteroid manager
        // call and both laser methods all read currentComboMultiplier.
        this.currentComboMultiplier = this.newComboMultiplier;
        this.multiplierText.GetComponent<TextMesh>().text = ("x"  + this.currentComboMultiplier);
        this.popMultiplierText = true;
        this.popTimeStart = Time.time;
        UnityRuntimeServices.Invoke(this.roidManager, "updateMultiplier", new object[] {this.currentComboMultiplier}, typeof(MonoBehaviour));
        this.updateLaserpower();
        this.updateLaserfirerate();
        // The multiplier can reach at most levels.Length + 1, so this needs levels to have at
        // least eight entries.
        if (this.currentComboMultiplier >= 9)
        {
            UnityRuntimeServices.Invoke(this.controller, "gotHighestCombo", new object[] {}, typeof(MonoBehaviour));
        }
    }
    
    private float getPowerLevel()
    {
        // The call is made by method name and its result is converted to float, so the laser
        // component must provide this method.
        return Convert.ToSingle(Boo.Lang.Runtime.RuntimeServices.Invoke(this.laserProperties, "GetPowerLevel", new object[] {}));
    }
    
    private float getFirerateLevel()
    {
        return Convert.ToSingle(Boo.Lang.Runtime.RuntimeServices.Invoke(this.laserProperties, "GetFirerateLevel", new object[] {}));
    }
    
    /// <summary>
    /// Target power by multiplier: 1–2 gives at most 1, 3–4 gives 2, 5–6 gives 3, and 7 or more
    /// gives 4. Each loop reads the level again after every call and ends only when the reported
    /// level reaches the target.
    /// </summary>
    public virtual void updateLaserpower()
    {
        if (this.currentComboMultiplier < 3)
        {
            // Below 3 the level is only lowered; a level already under 1 is left as it is.
            while ((this.getPowerLevel() > 1))
            {
                UnityRuntimeServices.Invoke(this.laserProperties, "DecreasePower", new object[] {}, typeof(MonoBehaviour));
            }
        }
        else
        {
            // Each band first lowers the level, then raises it, so it ends on the target from
            // either side; for example, multiplier 4 targets 2.
            if (((this.currentComboMultiplier < 5) && (this.currentComboMultiplier >= 3)))
            {
                while ((this.getPowerLevel() > 2))
                {
                    UnityRuntimeServices.Invoke(this.laserProperties, "DecreasePower", new object[] {}, typeof(MonoBehaviour));
                }
                while ((this.getPowerLevel() < 2))
                {
                    UnityRuntimeServices.Invoke(this.laserProperties, "IncreasePower", new object[] {}, typeof(MonoBehaviour));
                }
            }
            else
            {
                if (((this.currentComboMultiplier < 7) && (this.currentComboMultiplier >= 5)))
                {
                    while ((this.getPowerLevel() > 3))
                    {
                        UnityRuntimeServices.Invoke(this.laserProperties, "DecreasePower", new object[] {}, typeof(MonoBehaviour));
                    }
                    while ((this.getPowerLevel() < 3))
                    {
                        UnityRuntimeServices.Invoke(this.laserProperties, "IncreasePower", new object[] {}, typeof(MonoBehaviour));
                    }
                }
                else
                {
                    if ((this.currentComboMultiplier >= 7))
                    {
                        while ((this.getPowerLevel() > 4))
                        {
                            UnityRuntimeServices.Invoke(this.laserProperties, "DecreasePower", new object[] {}, typeof(MonoBehaviour));
                        }
                        while ((this.getPowerLevel() < 4))
                        {
                            UnityRuntimeServices.Invoke(this.laserProperties, "IncreasePower", new object[] {}, typeof(MonoBehaviour));
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Target fire-rate level equals the multiplier, capped at 9; every band here is one value
    /// wide. For example, multiplier 5 targets 5, and 12 targets 9.
    /// </summary>
    public virtual void updateLaserfirerate()
    {
        // Below 2 the level is only lowered; a level already under 1 is left as it is.
        if (this.currentComboMultiplier < 2)
        {
            while ((this.getFirerateLevel() > 1))
            {
                UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
            }
        }
        else
        {
            if (((this.currentComboMultiplier < 3) && (this.currentComboMultiplier >= 2)))
            {
                while ((this.getFirerateLevel() > 2))
                {
                    UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                }
                while ((this.getFirerateLevel() < 2))
                {
                    UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                }
            }
            else
            {
                if (((this.currentComboMultiplier < 4) && (this.currentComboMultiplier >= 3)))
                {
                    while ((this.getFirerateLevel() > 3))
                    {
                        UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                    }
                    while ((this.getFirerateLevel() < 3))
                    {
                        UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                    }
                }
                else
                {
                    if (((this.currentComboMultiplier < 5) && (this.currentComboMultiplier >= 4)))
                    {
                        while ((this.getFirerateLevel() > 4))
                        {
                            UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                        }
                        while ((this.getFirerateLevel() < 4))
                        {
                            UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                        }
                    }
                    else
                    {
                        if (((this.currentComboMultiplier < 6) && (this.currentComboMultiplier >= 5)))
                        {
                            while ((this.getFirerateLevel() > 5))
                            {
                                UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                            }
                            while ((this.getFirerateLevel() < 5))
                            {
                                UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                            }
                        }
                        else
                        {
                            if (((this.currentComboMultiplier < 7) && (this.currentComboMultiplier >= 6)))
                            {
                                while ((this.getFirerateLevel() > 6))
                                {
                                    UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                }
                                while ((this.getFirerateLevel() < 6))
                                {
                                    UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                }
                            }
                            else
                            {
                                if (((this.currentComboMultiplier < 8) && (this.currentComboMultiplier >= 7)))
                                {
                                    while ((this.getFirerateLevel() > 7))
                                    {
                                        UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                    }
                                    while ((this.getFirerateLevel() < 7))
                                    {
                                        UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                    }
                                }
                                else
                                {
                                    if (((this.currentComboMultiplier < 9) && (this.currentComboMultiplier >= 8)))
                                    {
                                        while ((this.getFirerateLevel() > 8))
                                        {
                                            UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                        }
                                        while ((this.getFirerateLevel() < 8))
                                        {
                                            UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                        }
                                    }
                                    else
                                    {
                                        // The top band covers every multiplier from 9 up.
                                        if ((this.currentComboMultiplier >= 9))
                                        {
                                            while ((this.getFirerateLevel() > 9))
                                            {
                                                UnityRuntimeServices.Invoke(this.laserProperties, "DecreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                            }
                                            while ((this.getFirerateLevel() < 9))
                                            {
                                                UnityRuntimeServices.Invoke(this.laserProperties, "IncreaseFirerate", new object[] {}, typeof(MonoBehaviour));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    public virtual void flash()
    {
        this.alpha = 0;
        this.doFadeIn = true;
    }
    
    public virtual System.Collections.IEnumerator fadeOut()
    {
        yield return new WaitForSeconds(this.flashTime);
        this.doFadeOut = true;
    }
    
    /// <summary>
    /// Shows the congratulation text at full opacity for flashTime seconds, then hands it to
    /// Update's fade-out. A fade-out still running from the last one is stopped.
    /// </summary>
    public virtual System.Collections.IEnumerator congratulatePlayer()
    {
        this.congratsAlpha = 1;
        this.congratsDoFadeOut = false;
        // Built from the current multiplier and the power level as read at this moment.
        this.congratsText.GetComponent<TextMesh>().text = ("Combo level "  + this.currentComboMultiplier + "\n" + "Laser level "  + this.getPowerLevel() + "\n" + "Points x"  + this.currentComboMultiplier);
        this.setAlpha(this.congratsText, this.congratsAlpha);
        yield return new WaitForSeconds(this.flashTime);
        // After the wait, Update's fade-out takes over from full opacity.
        this.congratsDoFadeOut = true;
    }
    
    /// <summary>
    /// Ends the tutorial and resets the combo to 1 through collided, which also sets the laser back
    /// to its base levels.
    /// </summary>
    public virtual void notTutorial()
    {
        this.tutorial = false;
        this.collided();
    }
    
    public virtual void deactivate()
    {
        this.show = false;
    }
    
    public virtual void activate()
    {
        this.show = true;
    }
    
    /// <summary>
    /// Fills roidManager by object and component name; updateMultiplier depends on it.
    /// </summary>
    public virtual void Main()
    {
        this.roidManager = GameObject.Find("asteroidManager").GetComponent("manageAsteroids");
    }
}
