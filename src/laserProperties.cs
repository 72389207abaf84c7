using ProgressBar;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class laserProperties : MonoBehaviour
{
    //This script is the meat and bones of the operator's company-given laser gun
    //Very few publicly accessible vairbales as this script can be morphed into different lasers quite easily.
    //Careful, using different numbers than what a particular gun was initiated with can break things (Progressbar length is receiving same value as it was given at start to establish size.)
    //Multiplies these quantities by that factor

    public float shotsPerSecond = 1.5f; //1.5 is standard 1 is very easy, 2 is really high, above 3 it's overkill.
    int firerateLevel = 1;
    public float power = 1;
    int powerLevel = 1;

    public int maxPowerLevel = 3;

    // Use this for initialization
    public virtual void Start()
    {

        GameObject.Find("Force field").GetComponent<forceField>().setLaserDamage(power);

    }

    //RATE
    public virtual void IncreaseFirerate()
    {
        shotsPerSecond += 0.5f;
        firerateLevel++;
    }

    public virtual void DecreaseFirerate()
    {
        shotsPerSecond -= 0.5f;
        firerateLevel--;
    }

    public virtual float GetFirerate()
    {
        return shotsPerSecond;
    }

    public virtual int GetFirerateLevel(){
        return firerateLevel;
    }
    //POWER
    public virtual void IncreasePower()
    {
        // Capped at maxPowerLevel; each step multiplies by 1.5, e.g. 1 to 1.5 to 2.25 at level 3.
        if (powerLevel < maxPowerLevel)
        {
            power *= 1.5f;
            powerLevel++;

            // Force field damage and particle level update only when both objects exist.
            if (GameObject.Find("Force field") && GameObject.Find("particleController"))
            {

                GameObject.Find("Force field").GetComponent<forceField>().setLaserDamage(power);
                if (GameObject.Find("particleController"))
                    GameObject.Find("particleController").GetComponent<particleController>().updateLaserPowerLevel(powerLevel);
            }

        }
    }


    /// <summary>
    /// Has no lower bound, unlike IncreasePower; each call divides by 1.5.
    /// </summary>
    public virtual void DecreasePower()
    {
        power /= 1.5f;
        powerLevel--;
        if (GameObject.Find("Force field") && GameObject.Find("particleController"))
        {
           GameObject.Find("Force field").GetComponent<forceField>().setLaserDamage(power);
           GameObject.Find("particleController").GetComponent<particleController>().updateLaserPowerLevel(powerLevel);
        }
    }

    public virtual float GetPower()
    {
        return power;
    }

    public virtual int GetPowerLevel()
    {
        return powerLevel;
    }
}
