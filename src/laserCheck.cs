/*
 * Handles what a laser shot does when its trigger touches something. Most objects start the
 * controller's plasma-gun coroutine on the object hit, spawn a hit effect and remove the laser.
 * Draggable objects are pushed along the laser's path and the laser flies on. Ironroids are told
 * of the hit, and the laser counts a reflection and resets its self-destruct. ironroidHit and
 * shipHit are entry points for other scripts and use the same removal, which waits for the shot's
 * sound: components are stripped, readyToDie is set, and Update destroys the object once the
 * AudioSource stops.
 */
using ProgressBar;
using UnityEngine;
using UnityEngine.UI;

//attach to an instance of laser

[System.Serializable]
public class laserCheck : MonoBehaviour {

    /// <summary>
    /// Found by name in Start; every hit path uses its ControllerAsteroids3d, so a hit before Start
    /// runs would fail.
    /// </summary>
    GameObject controller;


    

    /// <summary>
    /// Multiplied by the laser's normalized velocity, so the push has magnitude 1500 however fast
    /// the laser moves.
    /// </summary>
    int forceToPushAwayCrystalsWith = 1500;

    bool readyToDie;
    

    static int count;
    Collider objectHit;

    /// <summary>
    /// Starts at zero and grows by one per ironroid contact.
    /// </summary>
    public int nmbrOfReflections;


    /// <summary>
    /// The hit effect appears this far behind the laser along its forward axis; a laser at (0,0,10)
    /// facing +z spawns it at (0,0,6).
    /// </summary>
    int impactMove = 4;


    public virtual void Start() {


        controller = GameObject.Find("Controller");


    }

    public virtual void OnTriggerEnter(Collider collision) {
        // Contacts with drainSphere objects are ignored completely.
        if (!collision.gameObject.name.Contains("drainSphere")) {

            // Any name containing "ronroid" skips this branch, so ironroid and ironroid(Clone)
            // reach the last branch; Laser-tagged and MouseDetector contacts match no branch and
            // are ignored.
            if (collision.tag != "Laser" && !collision.name.Contains("MouseDetector") && collision.tag != "draggable" && !collision.name.Contains("ronroid")) {
                // The coroutine runs on the controller, so destroying this laser does not stop it.
                controller.GetComponent<ControllerAsteroids3d>().StartCoroutine(controller.GetComponent<ControllerAsteroids3d>().callPlasmaGun(collision.gameObject));

                Instantiate((GameObject)controller.GetComponent<ControllerAsteroids3d>().getParticleSystem("laserHit"), gameObject.transform.position - gameObject.transform.forward * impactMove, gameObject.transform.rotation);

                // A laser whose sound is still playing is stripped and flagged; Update then
                // destroys it once the sound ends, so the shot sound is not cut off. One whose
                // sound has ended goes at once.
                if (GetComponent<AudioSource>().isPlaying) {
                    //must destroy existing children before ship then will be gone AND can see explosion animation

                    Transform laserLight = transform.Find("Laser Light");
                    Destroy(laserLight.GetComponent<BoxCollider>());

                    // The AudioSource stays on this object, so the sound plays on while the laser
                    // can no longer be seen or collide.
                    Destroy(laserLight.gameObject);
                    Destroy(GetComponent<Rigidbody>());
                    Destroy(GetComponent<MeshRenderer>());
                    Destroy(GetComponent<SphereCollider>());
                    Destroy(GetComponent<TrailRenderer>());

                    // Its Update passes this object's collider to Physics.IgnoreCollision every
                    // frame, so it goes with the colliders.
                    Destroy(GetComponent<laserCollisionFix>());

                    readyToDie = true;

                }
                else {
                    Destroy(gameObject);
                }
            }
            else if (collision.tag == "draggable") {
                // The laser is not destroyed here.
                collision.GetComponent<Rigidbody>().AddForce(GetComponent<Rigidbody>().velocity.normalized * forceToPushAwayCrystalsWith);

            }
            else if (collision.name == "ironroid(Clone)" || collision.name == "ironroid") {
                collision.gameObject.transform.GetComponent<ironroid>().laserHit(gameObject);
                nmbrOfReflections++;
                // A reflected laser gets a fresh lifetime instead of expiring on its old timer.
                GetComponent<selfDestruct>().resetSelfDestruct();


            }
        }

    }

    /// <summary>
    /// Checks each frame, so a stripped laser lasts until the first frame its sound has stopped.
    /// </summary>
    public virtual void Update() {
        if (readyToDie) {

            if (!GetComponent<AudioSource>().isPlaying) {
                Destroy(gameObject);
            }
        }

    }

    /// <summary>
    /// Same as the general hit path, but the ironroid is passed in rather than taken from a trigger
    /// contact.
    /// </summary>
    public virtual void ironroidHit(GameObject roid) {
        controller.GetComponent<ControllerAsteroids3d>().StartCoroutine(controller.GetComponent<ControllerAsteroids3d>().callPlasmaGun(roid));

        Instantiate((GameObject)controller.GetComponent<ControllerAsteroids3d>().getParticleSystem("laserHit"), gameObject.transform.position - gameObject.transform.forward * impactMove, gameObject.transform.rotation);

        if (GetComponent<AudioSource>().isPlaying) {
            //must destroy existing children before ship then will be gone AND can see explosion animation

            Transform laserLight = transform.Find("Laser Light");
            Destroy(laserLight.GetComponent<BoxCollider>());

            Destroy(laserLight.gameObject);
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<MeshRenderer>());
            Destroy(GetComponent<SphereCollider>());
            Destroy(GetComponent<TrailRenderer>());

            Destroy(GetComponent<laserCollisionFix>());

            readyToDie = true;

        }
        else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Unlike the other hits, this starts no plasma-gun coroutine; the controller's hitByLaser is
    /// called instead.
    /// </summary>
    public virtual void shipHit() {
       
        Instantiate((GameObject)controller.GetComponent<ControllerAsteroids3d>().getParticleSystem("laserHit"), gameObject.transform.position - gameObject.transform.forward * impactMove, gameObject.transform.rotation);
        controller.GetComponent<ControllerAsteroids3d>().hitByLaser();

        if (GetComponent<AudioSource>().isPlaying) {
            //must destroy existing children before ship then will be gone AND can see explosion animation

            Transform laserLight = transform.Find("Laser Light");
            Destroy(laserLight.GetComponent<BoxCollider>());

            Destroy(laserLight.gameObject);
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<MeshRenderer>());
            Destroy(GetComponent<SphereCollider>());
            Destroy(GetComponent<TrailRenderer>());

            Destroy(GetComponent<laserCollisionFix>());

            readyToDie = true;

        }
        else {
            Destroy(gameObject);
        }
    }


}
