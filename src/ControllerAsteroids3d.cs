/*
 * Acts as the scene's central hub, which other scripts call instead of reaching managers directly.
 * Most methods forward to a component that is either assigned in the inspector or looked up by
 * GameObject name on every call. Start queues the first wave, spawns one enemy, caches the ship's
 * first two lasers and fades the HUD in. A kill flows through one of three coroutines that share
 * the isActive gate, may drop kredits, then passes the target to manageAsteroids and adds bullet
 * time. Removing the last tracked asteroid starts nextLevel, which halts play and opens the
 * market; setContinue reverses that.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControllerAsteroids3d:MonoBehaviour {
	public manageAsteroids asteroidManager;
	/// <summary>
	/// Set only by registerPlayerDestroyScript; shieldIsDead and shieldIsAlive dereference it, so
	/// the ship must register its script before the shield can change state.
	/// </summary>
	private destroyPlayerShip destroyPlayerShip;
	public resourceHolder resourceHolder;
	public javelinController javelinController;
	public laserMarkerController laserMarkerController;
	public particleController particleController;
	private int amPoints;
	public object points;
	public weaponGUI weaponGUI;
	public marketGUI levelChangeGUI;
	public weaponController weaponController;
	public highScoreController highScoreController;
	public soundController soundController;
	public countAsteroids countAsteroids;
	public bool nextLevelCheck = false;
	public levelChanger levelController;
	public tractorBeam tractorBeam;
	public gameOverGUI gameOverGUI;
	public bulletTime bulletTime;
	public ControlShip controlShip;
	public pointsAndKreditsGUI pointsAndKreditsGUI;
	public shieldAndTimeGUI shieldAndTimeGUI;
	public enemyManager enemyManager;
	public metricsManager metricsManager;
	/// <summary>
	/// Gate shared by callPlasmaGun, call and callFromExplosion: while any one of them is waiting,
	/// a new call for any target returns without doing anything.
	/// </summary>
	private bool isActive = false;
	public forceField shield;
	/// <summary>
	/// Filled in Start with the first two LaserFunction components on shipobj; CheckDisableLaser
	/// casts and calls both of them.
	/// </summary>
	private object laserFunction1;
	private object laserFunction2;
	public fireWeapon fireWeapon;
	/// <summary>
	/// Only stored and returned here; setMainVolume applies no clamping.
	/// </summary>
	private float mainVolume = 1.0f;
	public tutorialController tutorialController;
	/// <summary>
	/// Raised by fadeIn in 0.01 steps and never reset, so fadeIn does nothing on a second run.
	/// </summary>
	private float alpha = 0;
	public postFacebook facebook;
	public GUIMessageHandler messageGUI;
	/// <summary>
	/// One-way flag: nothing here sets it back to false.
	/// </summary>
	private bool hasShownMessageAboutCrystals = false;
	/// <summary>
	/// Found once in Start; disableAllGUI, enableAllGUI, healthGUI and fadeIn all cast and use it,
	/// so they rely on Start having run first.
	/// </summary>
	private object shieldClockGUI;
	/// <summary>
	/// Cleared after the first powerless-shield message, so shieldIsDead shows that message once
	/// per controller unless another script sets this back to true.
	/// </summary>
	public bool showShieldMessage = true;
	public virtual void Start() {
		// Looked up before fadeIn starts, because each fade step calls into this component.
		shieldClockGUI = GameObject.Find("shieldClock").GetComponent("shieldClockGUI");
		generateAsteroids(1);
		// The prefab is fetched by name from the resource holder and handed to the enemyManager
		// found in the scene, not to the inspector field.
		var disruptorroid = ((resourceHolder)GameObject.Find("resourceGameObject").GetComponent("resourceHolder")).getResource("disruptorroid");
		((enemyManager)GameObject.Find("enemyManager").GetComponent("enemyManager")).spawnEnemy((GameObject)disruptorroid);
		// GetComponents returns every LaserFunction on the ship. The counter keeps the first two
		// in the order returned and ignores the rest; with fewer than two, a field stays null.
		object lasers=GameObject.Find("shipobj").GetComponents(typeof(LaserFunction));
		var i=0;
		foreach(LaserFunction laser in (lasers as IEnumerable)){
			if(i==0){
				laserFunction1=laser;
			}else if(i==1){
				laserFunction2=laser;
			}
			i++;
		}
		StartCoroutine(fadeIn());
		// Runs only when an object with this name exists in the scene; the ids go to metrics
		// through the lazy lookups in SetUserId and SetUserName.
		if(GameObject.Find("KongregateAPI")){
			var kongregate=(inGameKongregate)GameObject.Find("KongregateAPI").GetComponent("inGameKongregate");
			string userId=(kongregate.GetUserId() as string);
			string username=(kongregate.GetUserName() as string);
			SetUserId(userId);
			SetUserName(username);
		}
	}
	/// <summary>
	/// If the field is unassigned, it finds metricsManager by name, stores it and calls itself
	/// again, so the second pass takes the first branch. The coroutine runs on metricsManager, so
	/// it is owned by that object rather than this one.
	/// </summary>
	public virtual void sendGameOverStatistics() {
		if(metricsManager){
			metricsManager.StartCoroutine(metricsManager.sendGameOverStatistics());
		}else{
			metricsManager=(GameObject.Find("metricsManager").GetComponent("metricsManager") as metricsManager);
			sendGameOverStatistics();
		}
	}
	/// <summary>
	/// Same lazy lookup-then-retry pattern as sendGameOverStatistics.
	/// </summary>
	public virtual void laserBounce(int maxBounce) {
		if(metricsManager){
			metricsManager.updateLaserBounce(maxBounce);
		}else{
			metricsManager=(GameObject.Find("metricsManager").GetComponent("metricsManager") as metricsManager);
			laserBounce(maxBounce);
		}
	}
	/// <summary>
	/// Here the lookup result is used directly instead of recursing.
	/// </summary>
	public virtual void SetUserName(string username) {
		if(metricsManager){
			metricsManager.SetUserName(username);
		}else{
			metricsManager=(GameObject.Find("metricsManager").GetComponent("metricsManager") as metricsManager);
			metricsManager.SetUserName(username);
		}
	}
	public virtual void SetUserId(string userId) {
		if(metricsManager){
			metricsManager.SetUserId(userId);
		}else{
			metricsManager=(GameObject.Find("metricsManager").GetComponent("metricsManager") as metricsManager);
			metricsManager.SetUserId(userId);
		}
	}
	public virtual void enemyCallTractorBeam(bool isCalling) { tractorBeam.enemyCallTractor(isCalling); }
	public virtual void playerCallTractorBeam(bool isCalling) { tractorBeam.playerCallTractor(isCalling); }
	public virtual Vector3 getPositionOfPlayerShip() {
		GameObject ship = GameObject.Find("shipobj");
		return ship.transform.position;
	}
	public virtual bool crystalsMessageShown() { return (hasShownMessageAboutCrystals); }
	public virtual void setCrystalsMessageShown() { hasShownMessageAboutCrystals = true; }
	/// <summary>
	/// The casts need a string, a boxed int and a Texture: a boxed float as time fails when unboxed
	/// to int, while a null picture casts to null.
	/// </summary>
	public virtual void showMessageBox(object message, object time, object picture) { messageGUI.showMessage((string)message, (int)time, (Texture)picture); }
	public virtual void submitScore(int score, string name) { highScoreController.StartCoroutine(highScoreController.submitScore(score, name)); }
	public virtual object getPaused() { return (controlShip.getPaused()); }
	public virtual void setBulletTime(object on) { bulletTime.setBulletTime(on); }
	public virtual bool getBulletTime() { return (bulletTime.getBulletTime()); }
	public virtual float getBTLength() { return (bulletTime.getBTLength()); }
	public virtual void setTimeOnGUI(float time) { shieldAndTimeGUI.setTimeAmount(time); }
	public virtual object getScores() { return (highScoreController.getScores()); }
	/// <summary>
	/// The tutorial is told the player died whatever value status has.
	/// </summary>
	public virtual void setGameOverState(bool status) { gameOverGUI.setGameOverState(status); tutorialController.PlayerDied();}
	public virtual string getPlacement(object score) { return (highScoreController.getPlacement(score)); }
	public virtual void postToFacebook(object score, object placement) { facebook.postScoreAndPlacement(score, placement); }
	public virtual void gotHighestCombo() { metricsManager.setGotHighestCombo(); }
	/// <summary>
	/// Every HUD element is found by name on each call. Besides hiding them, this also resets the
	/// weapon GUI show times and the weapon timers, which enableAllGUI does not restore.
	/// </summary>
	public virtual void disableAllGUI() {
		print("disabled");
		((instructionsGUIButton)GameObject.Find("instructionsGUI").GetComponent("instructionsGUIButton")).disableGUI();
		((pointsAndKreditsGUI)GameObject.Find("pointsAndKreditsGUI").GetComponent("pointsAndKreditsGUI")).disableGUI();
		((shieldAndTimeGUI)GameObject.Find("shieldAndTimeGUI").GetComponent("shieldAndTimeGUI")).disableGUI();
		((weaponGUI)GameObject.Find("weaponGUI").GetComponent("weaponGUI")).disableGUI();
		((ComboSystem)GameObject.Find("ComboSystem").GetComponent("ComboSystem")).deactivate();
		((shieldGUIAlertCircle)GameObject.Find("shieldGUIAlertCircle").GetComponent("shieldGUIAlertCircle")).disableGUI();
		shield.disableGUI();
		messageGUI.disableGUI();
		((ammoGUI)GameObject.Find("missileAmmo").GetComponent("ammoGUI")).deactivate();
		((ammoGUI)GameObject.Find("mineAmmo").GetComponent("ammoGUI")).deactivate();
		((ammoGUI)GameObject.Find("bombAmmo").GetComponent("ammoGUI")).deactivate();
		((ammoGUI)GameObject.Find("laserAmmo").GetComponent("ammoGUI")).deactivate();
		((ammoGUI)GameObject.Find("cigAmmo").GetComponent("ammoGUI")).deactivate();
		((ammoGUI)GameObject.Find("stormAmmo").GetComponent("ammoGUI")).deactivate();
		// Hides the red overlay's renderer and also turns its fade off.
		GameObject.Find("camRedGradient").renderer.enabled=false;
		((FadeInAndOut)GameObject.Find("camRedGradient").GetComponent(typeof(FadeInAndOut))).fadeInAndOut(false);
		((beatHighscoreGUI)GameObject.Find("beatHighscoreGUI").GetComponent("beatHighscoreGUI")).disableGUI();
		((enemyBalancing)GameObject.Find("enemyBalancing").GetComponent(typeof(enemyBalancing))).disable();
		((shieldClockGUI)shieldClockGUI).deactivate();
		((hideRoid)GameObject.Find("weaponClocks").GetComponent(typeof(hideRoid))).hideClocks();
		((weaponGUI)GameObject.Find("weaponGUI").GetComponent("weaponGUI")).resetShowTime();
		((weaponController)GameObject.Find("weaponController").GetComponent("weaponController")).resetTimes();
	}
	/// <summary>
	/// Mirrors disableAllGUI, but leaves the red gradient renderer disabled.
	/// </summary>
	public virtual void enableAllGUI() {
		((instructionsGUIButton)GameObject.Find("instructionsGUI").GetComponent("instructionsGUIButton")).enableGUI();
		((pointsAndKreditsGUI)GameObject.Find("pointsAndKreditsGUI").GetComponent("pointsAndKreditsGUI")).enableGUI();
		((shieldAndTimeGUI)GameObject.Find("shieldAndTimeGUI").GetComponent("shieldAndTimeGUI")).enableGUI();
		((weaponGUI)GameObject.Find("weaponGUI").GetComponent("weaponGUI")).enableGUI();
		((shieldGUIAlertCircle)GameObject.Find("shieldGUIAlertCircle").GetComponent("shieldGUIAlertCircle")).enableGUI();
		shield.enableGUI();
		messageGUI.enableGUI();
		((ammoGUI)GameObject.Find("missileAmmo").GetComponent("ammoGUI")).activate();
		((ammoGUI)GameObject.Find("mineAmmo").GetComponent("ammoGUI")).activate();
		((ammoGUI)GameObject.Find("bombAmmo").GetComponent("ammoGUI")).activate();
		((ammoGUI)GameObject.Find("laserAmmo").GetComponent("ammoGUI")).activate();
		((ammoGUI)GameObject.Find("cigAmmo").GetComponent("ammoGUI")).activate();
		((ammoGUI)GameObject.Find("stormAmmo").GetComponent("ammoGUI")).activate();
		((beatHighscoreGUI)GameObject.Find("beatHighscoreGUI").GetComponent("beatHighscoreGUI")).enableGUI();
		((enemyBalancing)GameObject.Find("enemyBalancing").GetComponent(typeof(enemyBalancing))).enable();
		((shieldClockGUI)shieldClockGUI).activate();
		((ComboSystem)GameObject.Find("ComboSystem").GetComponent("ComboSystem")).activate();
		((hideRoid)GameObject.Find("weaponClocks").GetComponent(typeof(hideRoid))).showClocks();
	}
	/// <summary>
	/// Differs from call: the target takes a hit before the wait, and it is resolved only if it
	/// still reports killable afterwards. The drop chance is also lower, and the gate is released
	/// inside the tag check.
	/// </summary>
	public virtual IEnumerator callPlasmaGun(GameObject go) {
		if (go&&!isActive){
			// Any other tag falls through with isActive untouched.
			if (go.tag=="asteroid"||go.tag.Equals("killable")){
				((hitPoints)go.GetComponent("hitPoints")).hit();
				isActive=true;
				// Waits a short moment before resolving the kill, so the target may already be
				// destroyed when the coroutine resumes; it is re-checked, as in call.
				yield return new WaitForSeconds(0.01f);
				// A destroyed Unity object tests false, so a target removed during the wait is
				// skipped.
				if(go&&((hitPoints)go.GetComponent("hitPoints")).getIsKillable()){
					if (go.GetComponent("dropKreditsCrystal")||go.GetComponent("dropKreditsCore")){
						// Random.value lies in 0 to 1, so drops happen about 60% of the time; for
						// example, 0.35 gives no drop and 0.41 does.
						if (Random.value > 0.4f){
							// Both checks are separate, so a target carrying both components drops
							// both.
							if (go.GetComponent("dropKreditsCrystal")){
								((dropKreditsCrystal)go.GetComponent("dropKreditsCrystal")).drop();
							}
							if (go.GetComponent("dropKreditsCore")){
								((dropKreditsCore)go.GetComponent("dropKreditsCore")).drop();
							}
						}
					}
					((manageAsteroids)asteroidManager.GetComponent("manageAsteroids")).manageAsteroid(go);
					bulletTime.addBulletTime();
				}
				isActive=false;
			}
		}
	}
	/// <summary>
	/// Resolves a kill without applying a hit first, with about an 80% drop chance (Random.value
	/// above 0.2).
	/// </summary>
	public virtual IEnumerator call(GameObject go) {
		if (go&&!isActive){
			if (go.tag=="asteroid"||go.tag.Equals("killable")){
				// Set before the yield, so during the 0.01 s wait a second call is dropped. For
				// example, if two shots hit different asteroids together, only the first shot's
				// target is handled here.
				isActive=true;
				yield return new WaitForSeconds(0.01f);
				if(go){
					if (go.GetComponent("dropKreditsCrystal")||go.GetComponent("dropKreditsCore")){
						if (Random.value > 0.2f){
							if (go.GetComponent("dropKreditsCrystal")){
								((dropKreditsCrystal)go.GetComponent("dropKreditsCrystal")).drop();
							}
							if (go.GetComponent("dropKreditsCore")){
								((dropKreditsCore)go.GetComponent("dropKreditsCore")).drop();
							}
						}
					}
					((manageAsteroids)asteroidManager.GetComponent("manageAsteroids")).manageAsteroid(go);
					bulletTime.addBulletTime();
				}
			}
			// Reset outside the tag check, so it runs whether or not the tag matched.
			isActive=false;
		}
	}
	/// <summary>
	/// Same steps and drop chance as call, kept as a separate entry for explosions.
	/// </summary>
	public virtual IEnumerator callFromExplosion(GameObject go) {
		if (go&&!isActive){
			if (go.tag=="asteroid"||go.tag.Equals("killable")){
				isActive=true;
				yield return new WaitForSeconds(0.01f);
				if(go){
					if (go.GetComponent("dropKreditsCrystal")||go.GetComponent("dropKreditsCore")){
						if (Random.value > 0.2f){
							if (go.GetComponent("dropKreditsCrystal")){
								((dropKreditsCrystal)go.GetComponent("dropKreditsCrystal")).drop();
							}
							if (go.GetComponent("dropKreditsCore")){
								((dropKreditsCore)go.GetComponent("dropKreditsCore")).drop();
							}
						}
					}
					((manageAsteroids)asteroidManager.GetComponent("manageAsteroids")).manageAsteroid(go);
					bulletTime.addBulletTime();
				}
			}
			isActive=false;
		}
	}
	public virtual void upgradeShield(int value) { shield.setMaxHealth(value); }
	public virtual float getShieldMaxHealth() { return (shield.getMaxHealth()); }
	public virtual object getRandomCrystal() { return (resourceHolder.getRandomCrystal()); }
	public virtual object getRandomCore() { return (resourceHolder.getRandomCore()); }
	/// <summary>
	/// GetComponent on the field itself, returning the weaponGUI on that same GameObject.
	/// </summary>
	public virtual void weaponGUISelectWeapon(int weapon) { ((weaponGUI)this.weaponGUI.GetComponent("weaponGUI")).selectWeapon(weapon); }
	public virtual void unlockWeapon(int which) { ((weaponGUI)this.weaponGUI.GetComponent("weaponGUI")).unlockWeapon(which); }
	public virtual void buyAmmo(int which) { ((weaponController)this.weaponController.GetComponent("weaponController")).addAmmo(which); }
	public virtual int getAmmo(int which) { return (((weaponController)this.weaponController.GetComponent("weaponController")).getAmmo(which)); }
	public virtual object getWeaponInUse() { return (((weaponGUI)this.weaponGUI.GetComponent("weaponGUI")).getWeaponInUse()); }
	public virtual void fireSpecial() { ((weaponController)this.weaponController.GetComponent("weaponController")).fireSpecial(); }
	/// <summary>
	/// An index outside weaponStatus throws rather than returning a default.
	/// </summary>
	public virtual object getUnlockedWeapon(int which) { return (this.weaponGUI.weaponStatus[which]); }
	/// <summary>
	/// The parameter hides the private field of the same name, so that field is left unchanged
	/// here.
	/// </summary>
	public virtual void updatePoints(int amPoints) {
		this.pointsAndKreditsGUI.setPointsText(amPoints);
		((beatHighscoreGUI)GameObject.Find("beatHighscoreGUI").GetComponent("beatHighscoreGUI")).updatePoints(amPoints);
	}
	/// <summary>
	/// Weapons and enemy balancing stop at once. After a 2-second pause the level is halted, the
	/// shield is refilled and the market opens.
	/// </summary>
	public virtual IEnumerator nextLevel() {
		((weaponController)this.weaponController.GetComponent("weaponController")).deactivateWeapons();
		((enemyBalancing)GameObject.Find("enemyBalancing").GetComponent(typeof(enemyBalancing))).disable();
		yield return new WaitForSeconds(2);
		((levelChanger)this.levelController.GetComponent("levelChanger")).setHalt();
		fillShield();
		activateMarketGUI();
	}
	public virtual object getLevel() { return (((levelChanger)levelController.GetComponent("levelChanger")).getLevel()); }
	/// <summary>
	/// Reverses nextLevel: resumes the level, closes the market, refills the shield and re-arms
	/// weapons. It then refreshes the six ammo readouts from indices 0 to 5 and reports the current
	/// level.
	/// </summary>
	public virtual void setContinue() {
		((levelChanger)this.levelController.GetComponent("levelChanger")).setContinue();
		deactivateMarketGUI();
		fillShield();
		((weaponController)this.weaponController.GetComponent("weaponController")).activateWeapons();
		((ammoGUI)GameObject.Find("missileAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(0));
		((ammoGUI)GameObject.Find("mineAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(1));
		((ammoGUI)GameObject.Find("bombAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(2));
		((ammoGUI)GameObject.Find("laserAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(3));
		((ammoGUI)GameObject.Find("cigAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(4));
		((ammoGUI)GameObject.Find("stormAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(5));
		// SendMessage reaches every script on the enemyBalancing GameObject that has a
		// ChangedLevel method.
		GameObject.Find("enemyBalancing").GetComponent("enemyBalancing").SendMessage("ChangedLevel", getLevel());
	}
	public virtual int getPoints() { return (this.pointsAndKreditsGUI.getPoints()); }
	public virtual void activateMarketGUI() { ((marketGUI)this.levelChangeGUI.GetComponent("marketGUI")).activateGUI(); }
	public virtual void deactivateMarketGUI() { ((marketGUI)this.levelChangeGUI.GetComponent("marketGUI")).deactivateGUI(); }
	/// <summary>
	/// The coroutine runs on enemyManager, so it belongs to that object.
	/// </summary>
	public virtual void generateAsteroids(int levelInt) { enemyManager.StartCoroutine(enemyManager.generateAsteroids(levelInt)); }
	public virtual void addAnActiveAsteroid(GameObject asteroidToArray) { ((countAsteroids)this.countAsteroids.GetComponent("countAsteroids")).addToActive(asteroidToArray); }
	/// <summary>
	/// Removal must come before checkIfNextLevel so the count it checks no longer includes this
	/// asteroid.
	/// </summary>
	public virtual void removeAnActiveAsteroid(GameObject asteroidFromArray) {
		((countAsteroids)this.countAsteroids.GetComponent("countAsteroids")).removeFromActive(asteroidFromArray);
		((countAsteroids)this.countAsteroids.GetComponent("countAsteroids")).checkIfNextLevel();
		// When the count says the level is clear, the level-end sequence starts on this object.
		if (((countAsteroids)this.countAsteroids.GetComponent("countAsteroids")).check == true){
			StartCoroutine(nextLevel());
		}
	}
	public virtual object getTarget() { return (((countAsteroids)this.countAsteroids.GetComponent("countAsteroids")).checkClosest()); }
	public virtual void lightUpLaser(Transform beginPosition, Transform endPosition, GameObject target, GameObject missile) { ((laserMarkerController)this.laserMarkerController.GetComponent("laserMarkerController")).laserMarkerInstantiate(beginPosition, endPosition, target, missile); }
	/// <summary>
	/// Arms the kill switch so a collision now destroys the ship; the boxed 8 matches the int cast
	/// in showMessageBox.
	/// </summary>
	public virtual void shieldIsDead() {
		((destroyPlayerShip)this.destroyPlayerShip.GetComponent("destroyPlayerShip")).flipKillSwitch(true);
		if(showShieldMessage) {
			showMessageBox("Your shield is powerless. It will recharge shortly but if you collide with an asteroid you'll die.", 8, null);
			showShieldMessage = false; 
		} 
	}
	public virtual void shieldIsAlive() {
		((destroyPlayerShip)this.destroyPlayerShip.GetComponent("destroyPlayerShip")).flipKillSwitch(false);
	}
	public virtual void registerPlayerShip(GameObject newShip) { ((javelinController)this.javelinController.GetComponent("javelinController")).registerNewShip(newShip); }
	public virtual void registerPlayerShield(GameObject newShield) { ((javelinController)this.javelinController.GetComponent("javelinController")).registerNewShield(newShield); }
	public virtual void registerPlayerDestroyScript(destroyPlayerShip script) { this.destroyPlayerShip = script; }
	/// <summary>
	/// Keeps the bar and the clock display in step with the same health value.
	/// </summary>
	public virtual void healthGUI(float health) {
		((shieldAndTimeGUI)this.shieldAndTimeGUI.GetComponent("shieldAndTimeGUI")).setHealth(health);
		((shieldClockGUI)shieldClockGUI).setHealth(health);
	}
	public virtual object getParticleSystem(string name) { return (((particleController)this.particleController.GetComponent("particleController")).returnParticles(name)); }
	public virtual object getSound(string name) { return (((soundController)this.soundController.GetComponent("soundController")).returnSound(name)); }
	public virtual AudioClip getCrashSound() { return (this.resourceHolder.getCrashSound()); }
	public virtual UnityEngine.Object getResource(string name) { return (this.resourceHolder.getResource(name)); }
	public virtual void showTime(bool show, int whichWeapon) { this.weaponGUI.setShowTime(show, whichWeapon); }
	/// <summary>
	/// Indexes the controller's time array directly; an out-of-range weapon number throws.
	/// </summary>
	public virtual float getTime(int whichWeapon) { return (this.weaponController.time[whichWeapon]); }
	public virtual void giveKredits(int amount) { ((marketGUI)this.levelChangeGUI.GetComponent("marketGUI")).giveKredits(amount); }
	public virtual object getKredits() { return (((marketGUI)this.levelChangeGUI.GetComponent("marketGUI")).getKredits()); }
	public virtual void fillShield() { shield.fillShield(); }
	public virtual void setMainVolume(float newVolume) { mainVolume = newVolume; }
	public virtual float getMainVolume() { return (mainVolume); }
	/// <summary>
	/// Clears everything left from the tutorial, then starts real play with a level-1 wave and
	/// reports the level to enemy balancing.
	/// </summary>
	public virtual void DeactivateTutorial() {
		countAsteroids.deactivateTutorial();
		// Destroy takes effect at the end of the frame, so objects found here still exist while
		// the loops run.
		GameObject[] asteroids = GameObject.FindGameObjectsWithTag("asteroid"),draggable,killables;
		foreach(GameObject asteroid in asteroids){
			((countAsteroids)countAsteroids.GetComponent("countAsteroids")).removeFromActive(asteroid);
			Destroy(asteroid);
		}
		// Draggables are only destroyed, since they are never removed from the active list here.
		draggable = GameObject.FindGameObjectsWithTag("draggable");
		foreach(GameObject draggableObject in draggable){
			Destroy(draggableObject);
		}
		killables = GameObject.FindGameObjectsWithTag("killable");
		foreach(GameObject killable in killables){
			((countAsteroids)countAsteroids.GetComponent("countAsteroids")).removeFromActive(killable);
			// The kill particles are spawned at the object's pose before that object is destroyed.
			Instantiate(getParticleSystem("asteroidKill") as UnityEngine.Object, killable.transform.position, killable.transform.rotation);
			Destroy(killable);
		}
		enemyCallTractorBeam(false);
		// Only the missile readout (index 0) is refreshed here; the other five readouts are not.
		generateAsteroids(1);
		((ammoGUI)GameObject.Find("missileAmmo").GetComponent("ammoGUI")).updateAmmo(getAmmo(0));
		((beatHighscoreGUI)GameObject.Find("beatHighscoreGUI").GetComponent("beatHighscoreGUI")).notTutorial();
		((manageAsteroids)asteroidManager.GetComponent("manageAsteroids")).notTutorial();
		GameObject.Find("enemyBalancing").GetComponent("enemyBalancing").SendMessage("ChangedLevel", getLevel());
	}
	/// <summary>
	/// Both cast fields come from Start, so calling this before Start, or with fewer than two
	/// lasers, fails.
	/// </summary>
	public virtual void CheckDisableLaser() {
		((LaserFunction)laserFunction1).CheckDisableLaser();
		((LaserFunction)laserFunction2).CheckDisableLaser();
	}
	public virtual void CheckDisableWeapons() { this.fireWeapon.CheckDisableWeapons(); }
	/// <summary>
	/// Each step adds 0.01 and then waits at least one frame, so there are about 100 steps; at 60
	/// fps that is roughly 1.7 s. Rounding can take alpha slightly past 1 on the last step.
	/// </summary>
	public virtual IEnumerator fadeIn() {
		while (alpha < 1) {
			alpha += 0.01f;
			((instructionsGUIButton)GameObject.Find("instructionsGUI").GetComponent("instructionsGUIButton")).fadeIn(alpha);
			((instructionsGUI)GameObject.Find("instructionsGUI").GetComponent("instructionsGUI")).fadeIn(alpha);
			((pointsAndKreditsGUI)GameObject.Find("pointsAndKreditsGUI").GetComponent("pointsAndKreditsGUI")).fadeIn(alpha);
			((shieldAndTimeGUI)GameObject.Find("shieldAndTimeGUI").GetComponent("shieldAndTimeGUI")).fadeIn(alpha);
			((shieldClockGUI)shieldClockGUI).fadeIn(alpha);
			((weaponGUI)GameObject.Find("weaponGUI").GetComponent("weaponGUI")).fadeIn(alpha);
			((ammoGUI)GameObject.Find("missileAmmo").GetComponent("ammoGUI")).fadeIn(alpha);
			((ammoGUI)GameObject.Find("mineAmmo").GetComponent("ammoGUI")).fadeIn(alpha);
			((ammoGUI)GameObject.Find("bombAmmo").GetComponent("ammoGUI")).fadeIn(alpha);
			((ammoGUI)GameObject.Find("laserAmmo").GetComponent("ammoGUI")).fadeIn(alpha);
			((ammoGUI)GameObject.Find("cigAmmo").GetComponent("ammoGUI")).fadeIn(alpha);
			((ammoGUI)GameObject.Find("stormAmmo").GetComponent("ammoGUI")).fadeIn(alpha);
			yield return new WaitForSeconds(0.01f);
		}
	}
	public virtual void increaseShieldLvl() { ((shieldAndTimeGUI)shieldAndTimeGUI.GetComponent("shieldAndTimeGUI")).increaseShieldLvl(); }
	public virtual object getShieldLvl() { return (((shieldAndTimeGUI)shieldAndTimeGUI.GetComponent("shieldAndTimeGUI")).getShieldLvl()); }
	public virtual void shieldLights() { ((shieldAndTimeGUI)shieldAndTimeGUI.GetComponent("shieldAndTimeGUI")).lightsOn(); }
	public virtual void hitByLaser() { ((forceField)shield.GetComponent("forceField")).hitByLaser(); }
}
