using UnityEngine;

[System.Serializable]
public class forceFieldController : MonoBehaviour {
	
	public GameObject forceField;
	public GameObject forceFieldIgnoreCollision;
	public GameObject ship;
	
	public Color emissionColor = new Color(0,0,0);
	
	public int forceFieldHealth = 100;
	
	// Use this for initialization
	public virtual void Start () {
		
		// there's a shield around the ship that's invisible during normal play
		Color shieldColor = forceField.renderer.material.color;
		// Alpha 0 keeps the shield invisible until something hits it.
		shieldColor.a = 0;
		forceField.renderer.material.color = shieldColor;
		
		// Contacts between the shield and the forceFieldIgnoreCollision object are ignored.
		Physics.IgnoreCollision(forceField.collider, forceFieldIgnoreCollision.collider);

	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		forceField.transform.position = ship.transform.position;
		
		// to smoothly deactivate the shields.
		if (renderer.material.color.b < 1) {
			float blue = renderer.material.color.b + Time.deltaTime;
			Color fadedColor = renderer.material.color;
			fadedColor.b = blue;
			renderer.material.color = fadedColor;
		}
		
	}

	// triggers for the invisible shield.
	public virtual void OnCollisionEnter (Collision collision) {
		// Contacts on layer 8 keep the shield hidden and add no glow. Any other contact shows the
		// shield and adds glow scaled by the impact speed.
		if (collision.gameObject.layer != 8) {
			manageForceField(collision.relativeVelocity.magnitude);
			
			Color shieldColor = forceField.renderer.material.color;
			shieldColor.a = 1;
			forceField.renderer.material.color = shieldColor;
		}
		else{
			Color shieldColor = forceField.renderer.material.color;
			shieldColor.a = 0;
			forceField.renderer.material.color = shieldColor;
		}
	}
	
	// triggers for the invisible shield.
	public virtual void OnCollisionExit (Collision collision) {
		Color shieldColor = forceField.renderer.material.color;
		shieldColor.a = 0;
		forceField.renderer.material.color = shieldColor;
	
		//to constantly fade the glow upon enemy impact.
		emissionColor.r = (emissionColor.r+Time.deltaTime/10);
		
		
	}
	
	
	public virtual void manageForceField (double magnitude) {
		
		
		// Red grows by the impact speed divided by 100; for example a relative speed of 50 adds
		// 0.5. The value is not clamped here.
		emissionColor.r = System.Convert.ToSingle(emissionColor.r+(magnitude/100));
		Debug.Log(emissionColor.r);
		
		
		renderer.material.SetColor("_Emission", emissionColor);
		renderer.material.SetColor("_SpecColor", emissionColor);
		
	}
	
	
	


} // end of class
