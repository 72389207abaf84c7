/*
 * Makes a mine explode on any trigger contact, once two seconds have passed since Start. The
 * explosion spawns hit particles and a shockwave at the mine and starts the controller's call
 * coroutine on what touched it. It then destroys the mine's parent object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mineCheck : MonoBehaviour {

    public object controller;
    public object mineBeep;

	public virtual void Update () {
		
	}



    Collider collisionObject;

    bool canCollide;

	public virtual IEnumerator Start () {

        controller = GameObject.Find("Controller");

        mineBeep = ((GameObject)controller).GetComponent<ControllerAsteroids3d>().getSound("mine beep");

        // Unity runs an IEnumerator Start as a coroutine, so contacts in the first two seconds are
        // ignored while canCollide is false.
        yield return new WaitForSeconds(2); 
        collide();

    }

    public virtual void collide(){
        canCollide = true;

    }

    




	public virtual void OnTriggerEnter (Collider collision) {
        // Stored even when the contact is ignored, so destroy acts on the most recent contact.
        collisionObject = collision;

        if (canCollide && (bool)gameObject)
            destroy();

    }

    public virtual void destroy(){

        object mineParticles = Instantiate((GameObject)((GameObject)controller).GetComponent<ControllerAsteroids3d>().getParticleSystem("mineHit"), gameObject.transform.position, gameObject.transform.rotation);
        object shockwave = Instantiate((GameObject)((GameObject)controller).GetComponent<ControllerAsteroids3d>().getResource("mineShockwave"), gameObject.transform.position, gameObject.transform.rotation);
        if (collisionObject)
            ((GameObject)controller).GetComponent<ControllerAsteroids3d>().StartCoroutine(((GameObject)controller).GetComponent<ControllerAsteroids3d>().call(collisionObject.gameObject));

        // The parent is destroyed, so this script must sit on a child of the mine object.
        Destroy(transform.parent.gameObject);
    }

    public virtual void damagePlayerShield() {}
}
