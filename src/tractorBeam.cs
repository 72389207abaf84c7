/*
 * Pulls tagged objects toward the ship while either the player or an enemy requests it. tractor
 * records the ship as tracker and, when a request is active, takes a snapshot of all draggable,
 * asteroid and killable objects. Each active Update pulls every target within maxDistance toward
 * the tracker and makes sure a beam, named from the target's name and instance id, links the two.
 * Out-of-range targets that still have a beam lose it and are destroyed. When inactive, Update
 * removes all beams and empties the list.
 */
using UnityEngine;
using System.Linq;

//Drar in object med denn devicen
public class tractorBeam : MonoBehaviour {
	public GameObject tracker;
	public UnityScript.Lang.Array targetList = new UnityScript.Lang.Array();
	
	public bool tractorBeamActive = false;
	public object beamPrefab;
	public object hook;
	public dynamic controller;
	public float maxDistance = 300;
	public object distance;
	private bool resetCrystalVelocity = true;
	private bool enemyCall = false;
	private bool playerCall = false;
	
	public void Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		beamPrefab = controller.getResource("tractorBeam");
	}
	
	public void createTrackerBeam (GameObject start, GameObject end) {
		dynamic tractorBeam = Instantiate((Object)beamPrefab, start.transform.position, Random.rotation);
		tractorBeam.name = ("tractorBeam" + end.name + end.GetInstanceID().ToString());
		tractorBeam.GetComponent("beamStartToEnd").setDrawPoints(start.transform, end.transform);
	}

	public void Update () {
		if(tractorBeamActive) {
			foreach (GameObject target in targetList){
				if(target && tracker) {
					distance = Vector3.Distance(target.transform.position, tracker.transform.position);
					if((float)distance < maxDistance) {
						if(target.tag == "asteroid" || target.tag == "draggable" || target.tag.Equals("killable")) {
							// A hook object named after the target is created the first time the
							// target is in range, and a beam is drawn along with it.
							if(GameObject.Find("hook" + target.name)) hook = GameObject.Find("hook" + target.name);
							else {
								hook = new GameObject ("hook" + target.name);
								createTrackerBeam(tracker, target);
							}
							if(GameObject.Find("tractorBeam" + target.name + target.GetInstanceID().ToString())) {
							}
							else createTrackerBeam(tracker, target);
							// The force grows linearly with distance, so a target 100 units away
							// gets a pull of magnitude 100 toward the ship.
							Vector3 pull = tracker.transform.position - target.transform.position;
							// resetCrystalVelocity is cleared after the first active frame, so
							// draggable targets are stopped only once per activation before the
							// pull takes over.
							if(target.tag == "draggable" && resetCrystalVelocity)
							{
								target.rigidbody.velocity = new Vector3(0,0,0);
							}
							target.rigidbody.AddForceAtPosition(pull, tracker.transform.position, ForceMode.Force);
						}
					}
					else {
						if(target) {
							var beam = GameObject.Find("tractorBeam" + target.name + target.GetInstanceID().ToString());
							if(beam) {
								Destroy(GameObject.Find("tractorBeam" + target.name + target.GetInstanceID().ToString()));
								Destroy(target);
							}
						}
					}
				}
			}
			resetCrystalVelocity = false;
		}
		else {
			foreach (GameObject target in targetList){
				if(target) {
					var beam = GameObject.Find("tractorBeam" + target.name + target.GetInstanceID().ToString());
					if(beam) {
						Destroy(GameObject.Find("tractorBeam" + target.name + target.GetInstanceID().ToString()));
					}
				}
			}
			targetList.Clear();
		}
	}
	public void enemyCallTractor(bool isCalling) {
		enemyCall = isCalling;
		tractor();
	}
	public void playerCallTractor(bool isCalling) {
		playerCall = isCalling;
		tractor();
	}
	public void tractor() {
		tracker = GameObject.Find("shipobj");
		// Only a fresh activation re-arms the one-time velocity reset.
		if(!tractorBeamActive) resetCrystalVelocity = true;
		// The beam stays on while either caller still wants it. Each call refreshes the target
		// snapshot, so objects tagged later are missed until the next call.
		if(playerCall || enemyCall) {
			gatherTargets();
			tractorBeamActive = true;
		}
		else tractorBeamActive = false;
	}
	public void gatherTargets () {
		// Replaces the whole list. Targets are gathered by tag only, and range is checked later in
		// Update.
		targetList =  GameObject.FindGameObjectsWithTag("draggable").Concat(GameObject.FindGameObjectsWithTag("asteroid")).Concat(GameObject.FindGameObjectsWithTag("killable")).ToArray();
	}
}
