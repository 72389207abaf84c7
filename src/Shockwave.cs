/*
 * Each frame grows the shock sphere by 200 units per second on every axis and lowers this object's
 * material alpha by about 2 per second. The sphere is destroyed once alpha is 0.1 or less, which
 * from alpha 1 takes about 0.45 seconds.
 */
using UnityEngine;

[System.Serializable]
public class Shockwave : MonoBehaviour
{
	public GameObject shockSphere;

    public virtual void Update()
    {
        //Expand shockwave
        shockSphere.transform.localScale = shockSphere.transform.localScale + new Vector3(2*Time.deltaTime*100, 2*Time.deltaTime*100, 2*Time.deltaTime*100);

        //Fade shockwave
        float alphaChange = renderer.material.color.a - 99999f / 100000 * (Time.deltaTime * 2);

        Color matColor = renderer.material.color;
        matColor.a = alphaChange;
        renderer.material.color = matColor;

        //Delete shockwave object when it is mostly invisible
        if (renderer.material.color.a <= 0.1f)
            Destroy(shockSphere);
    }
}
