/*
 * Drives a rolling physics ball controlled by the player, along with its death, fall, win and warp
 * sequences. Start copies level settings from the spawner's PlayerSpawner, sets global gravity and
 * time scale, and picks a material and a death sound. FixedUpdate turns held keys into
 * camera-relative torque and force, and Update handles jumping, dashing, drag and gravity for each
 * medium, looping sounds, and every countdown timer. Die, Fall, Win and Warp only set flags;
 * Update advances those flags into fades or pixelation and then loads a scene. The collision
 * callbacks keep grounded, climb and touchingAnything current, and FixedUpdate and Update read
 * these flags to gate braking and jumping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

[System.Serializable]
public class PlayerMove : MonoBehaviour 
{

	public GameObject spawner;
	public Rigidbody rb;
	public GameObject cam;
	public GameObject camHand;
	public AudioSource camAudio;
	public AudioSource camAudioWin;
	public AudioMixer mixerMain;

	public float moveForce = 20f;
	public float moveTorque = 40f;
	public float swimForce = 20f;

	public ParticleSystem jumpEffect;
	public ParticleSystem hitEffect;
	/// <summary>
	/// After a jump, jumpReady stays false until jumpTimer has counted down 0.1 s, so holding space
	/// does not re-trigger the jump on every frame.
	/// </summary>
	bool jumpReady = true;
	float jumpTimer = .1f;
	bool grounded;
	bool touchingAnything;
	bool climb;
	public LayerMask playerIgnoreMask;
	public RaycastHit hit;
	public float jumpVelocity = 10f;
	float dashForce = 40f;
	public bool dashIsAThing;

	public GameObject forcefieldCollisionParticles;
	public GameObject deathEffect;
	public GameObject explosionTrigger;
	public GameObject rend;
	public bool alive = true;
	/// <summary>
	/// World height below which Update calls Fall. Start overwrites it with the spawner's
	/// playerFallDistance.
	/// </summary>
	public int fall = -100;
	bool falling;
	bool fallen;
	/// <summary>
	/// Grows by 50 per second while falling, and the camera distance grows by this value each
	/// second, so the zoom-out accelerates.
	/// </summary>
	float zoomOutSpeed = 1f;

	public GameObject angel;
	public GameObject angelShoulder;
	public GameObject angelForearm;
	public Vector3 angelShoulderTargetRotation;
	public Vector3 angelForearmTargetRotation;

	public bool inWater;
	public bool inSea;
	public bool inSlime;
	public bool inStars;

	public bool won;
	bool winning;
	float winTimer = 1f;
	public bool warp;
	/// <summary>
	/// During a warp this rises by 10 per second from 1 to 32, so the ramp takes about 3.1 s before
	/// a scene loads.
	/// </summary>
	float pixelize = 1f;
	public GameObject win;
	public RawImage overlayBlack;
	public RawImage overlayWhite;
	bool fadeToBlack;
	bool fadeToWhite;
	AudioClip audioDie;
	public bool hacking;
	public AudioClip audioDie1;
	public AudioClip audioDie2;
	public AudioClip audioDie3;
	public AudioClip audioJump;
	public AudioClip audioHitHard;
	public AudioClip audioHitSoft;
	public AudioClip audioHitForcefield;
	public AudioClip audioHitMeat;
	public AudioClip audioHitDigital;
	public AudioClip audioHitGrassHard;
	public AudioClip audioHitGrassSoft;
	public GameObject audioSwim;
	public GameObject audioHack;
	public GameObject audioClimb;
	public AudioClip audioFall;
	public AudioClip audioWin;
	public AudioClip audioWarp;
	public GameObject audioMusic;
	public AudioClip audioDash;
	/// <summary>
	/// Base volume for one-shot sounds. Each call scales it, for example 2.5 times for the win
	/// sound.
	/// </summary>
	float vol = .05f;
	public int currentLevelNumber;
	public string nextLevel;
	/// <summary>
	/// Update sets this and makes the rigidbody non-kinematic on the first frame a move or jump key
	/// goes down.
	/// </summary>
	bool start;
	public bool returnWarp;
	public GameObject canvasLoading;
	public GameObject loadingWarpOverlay;
	public GameObject loadingWinOverlay;
	public GameObject loadingDie;
	public GameObject loadingWarp;
	public GameObject loadingWin;
	public bool musicOverlapToNextLevel;
	GameObject warpZoneMusicManager;
	public bool launching;
	float launchingTimer = 1f;
	float fxTimer = 10f;
	public bool fxOn;
	public bool tutorial;

	public GameObject colorPicker;
	public Renderer rendy;
	public Material color0;
	public Material color1;
	public Material color2;
	public Material color3;
	public Material color4;
	public Material color5;
	public Material color6;
	public Material color7;
	public Material color8;
	public Material color9;
	public Material color10;

	bool dying;
	float dyingTimer = .75f;
	bool fallingToDeath;
	float fallingToDeathTimer = 1.5f;

	void Start()
	{
		// Each level setting is read from the PlayerSpawner component on spawner, so per-level
		// tuning lives there and not on this component.
		currentLevelNumber = spawner.GetComponent<PlayerSpawner>().currentLevelNumber;
		nextLevel = spawner.GetComponent<PlayerSpawner>().nextLevelName;
		musicOverlapToNextLevel = spawner.GetComponent<PlayerSpawner>().musicOverlapToNextLevel;
		tutorial = spawner.GetComponent<PlayerSpawner>().tutorialLevel;
		fall = spawner.GetComponent<PlayerSpawner>().playerFallDistance;
		inWater = spawner.GetComponent<PlayerSpawner>().playerStartInWater;
		inSlime = spawner.GetComponent<PlayerSpawner>().playerStartInSlime;
		inSea = spawner.GetComponent<PlayerSpawner>().playerStartInSea;
		// If no object named Music exists, audioMusic keeps whatever was assigned in the
		// Inspector.
		if (GameObject.Find("Music"))
		{
			audioMusic = GameObject.Find("Music");
		}
		if (GameObject.Find("MusicManager"))
		{
			warpZoneMusicManager = GameObject.Find("MusicManager");
		}
		// Both settings are global. Gravity of -25 applies to every rigidbody in the scene, not
		// just the player.
		Time.timeScale = 1;
		Vector3 gravity = Physics.gravity;
		gravity.y = -25;
		Physics.gravity = gravity;
		if (GameObject.Find("ColorPicker"))
		{
			colorPicker = GameObject.Find("ColorPicker");
			// The material is chosen by exact float equality on the picker's height, so only
			// whole-number heights from 0 to 10 change it. Any other height leaves the current
			// material.
			if (colorPicker.transform.position.y == 0) rendy.material = color0;
			if (colorPicker.transform.position.y == 1) rendy.material = color1;
			if (colorPicker.transform.position.y == 2) rendy.material = color2;
			if (colorPicker.transform.position.y == 3) rendy.material = color3;
			if (colorPicker.transform.position.y == 4) rendy.material = color4;
			if (colorPicker.transform.position.y == 5) rendy.material = color5;
			if (colorPicker.transform.position.y == 6) rendy.material = color6;
			if (colorPicker.transform.position.y == 7) rendy.material = color7;
			if (colorPicker.transform.position.y == 8) rendy.material = color8;
			if (colorPicker.transform.position.y == 9) rendy.material = color9;
			if (colorPicker.transform.position.y == 10) rendy.material = color10;
		}
		// Random.Range with int arguments excludes the upper bound, so n is 1, 2 or 3 and one of
		// the three death clips is always picked.
		int n = Random.Range(1,4);
		if (n == 1)
		{
			audioDie = audioDie1;
		}
		else if (n == 2)
		{
			audioDie = audioDie2;
		}
		else if (n == 3)
		{
			audioDie = audioDie3;
		}
		// Music carried over from the previous scene replaces this scene's own track. It is
		// renamed back to Music so the next transition can carry it on again.
		if (GameObject.Find("MusicOverlap") != null)
		{
			Destroy(audioMusic);
			audioMusic = GameObject.Find("MusicOverlap");
			audioMusic.name = "Music";
		}
	}

	public void SetColor(int colorId)
	{
		// An id outside 0 to 10 leaves the material unchanged.
		if (colorId == 0) rendy.material = color0;
		if (colorId == 1) rendy.material = color1;
		if (colorId == 2) rendy.material = color2;
		if (colorId == 3) rendy.material = color3;
		if (colorId == 4) rendy.material = color4;
		if (colorId == 5) rendy.material = color5;
		if (colorId == 6) rendy.material = color6;
		if (colorId == 7) rendy.material = color7;
		if (colorId == 8) rendy.material = color8;
		if (colorId == 9) rendy.material = color9;
		if (colorId == 10) rendy.material = color10;
	}

	void FixedUpdate()
	{
		// Land steering applies unless the player is in water, slime or stars. inSea is not
		// checked here, so the sea uses land movement with Update's sea drag.
		if (inWater == false && inSlime == false && inStars == false)
		{
			// While shift is held on the ground, each physics step scales speed by 0.875 and spin
			// by 0.9375. After 10 steps about 26% of the speed remains. The return skips all
			// steering for that step.
			if ((Input.GetKey("left shift") || Input.GetKey("right shift")) && grounded == true)
			{
				rb.velocity = rb.velocity * 0.875f;
				rb.angularVelocity = rb.angularVelocity * 0.9375f;
				if (tutorial == true)
				{
					GetComponent<PlayerTutorial>().braked = true;
					GetComponent<PlayerTutorial>().textBrake.SetActive(false);
				}
				return;
			}
			else if (Input.GetKey("w") ||  Input.GetKey("up"))
			{ 
				// Torque about the camera's right axis rolls the ball forward. The force along
				// CameraManager's flatForward pushes it horizontally, and Acceleration mode
				// ignores mass.
				rb.AddTorque(cam.transform.right * moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.GetComponent<CameraManager>().flatForward * moveForce, ForceMode.Acceleration);
			}
			else if (Input.GetKey("s") || Input.GetKey("down"))
			{
				rb.AddTorque(cam.transform.right * -moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.GetComponent<CameraManager>().flatForward * -moveForce, ForceMode.Acceleration);
			}
			// This check is separate from the forward/back chain, so a diagonal key pair applies
			// both pushes.
			if (Input.GetKey("d") || Input.GetKey("right"))
			{
				rb.AddTorque(cam.GetComponent<CameraManager>().flatForward * -moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.transform.right * moveForce, ForceMode.Acceleration);
			}
			else if (Input.GetKey("a") || Input.GetKey("left"))
			{
				rb.AddTorque(cam.GetComponent<CameraManager>().flatForward * moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.transform.right * -moveForce, ForceMode.Acceleration);
			}
		}
		else
		{
			// OnCollisionStay does not update grounded in these media, so braking here relies on
			// the last value set before entering.
			if ((Input.GetKey("left shift") || Input.GetKey("right shift")) && grounded == true)
			{
				rb.velocity = rb.velocity * 0.875f;
				rb.angularVelocity = rb.angularVelocity * 0.9375f;
				return;
			}
			if (Input.GetKey("w") ||  Input.GetKey("up"))
			{ 
				rb.AddTorque(cam.transform.right * moveTorque, ForceMode.Acceleration);
				// Swimming pushes along the camera's full forward vector, so pitching the camera
				// up or down lets the player rise or dive. Sideways movement still uses moveForce.
				rb.AddForce(cam.transform.forward * swimForce, ForceMode.Acceleration);
			}
			else if (Input.GetKey("s") || Input.GetKey("down"))
			{
				rb.AddTorque(cam.transform.right * -moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.transform.forward * -swimForce, ForceMode.Acceleration);
			}
			if (Input.GetKey("d") || Input.GetKey("right"))
			{
				rb.AddTorque(cam.GetComponent<CameraManager>().flatForward * -moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.transform.right * moveForce, ForceMode.Acceleration);
			}
			else if (Input.GetKey("a") || Input.GetKey("left"))
			{
				rb.AddTorque(cam.GetComponent<CameraManager>().flatForward * moveTorque, ForceMode.Acceleration);
				rb.AddForce(cam.transform.right * -moveForce, ForceMode.Acceleration);
			}
		}
	}

	void Update()
	{
		// After Die, the player waits 0.75 s, then reloads the current scene through the black
		// fade.
		if (dying == true && fadeToBlack == false)
		{
			if (dyingTimer > 0) dyingTimer -= Time.deltaTime;
			else
			{
				nextLevel = Application.loadedLevelName;
				fadeToBlack = true;
			}
		}
		// Fall only starts this 1.5 s countdown, after which Die runs. fallen makes sure Die is
		// reached only once by this path.
		if (fallingToDeath == true && fallen == false)
		{
			if (fallingToDeathTimer > 0) fallingToDeathTimer -= Time.deltaTime;
			else
			{
				fallen = true;
				Die();
			}
		}
		// Once fxOn is set, the colour effects on the camera turn off after 10 s, and the timer
		// resets for the next time.
		if (fxOn == true)
		{
			if (fxTimer > 0) fxTimer -= Time.deltaTime;
			else
			{
				if (cam.GetComponent<ColorCorrectionCurves>()) cam.GetComponent<ColorCorrectionCurves>().enabled = false;
				if (cam.GetComponent<SimpleLUT>()) cam.GetComponent<SimpleLUT>().enabled = false;
				fxTimer = 10;
				fxOn = false;
			}
		}
		if (won == true || warp == true)
		{
			// The main mixer's exposed volume parameter is driven to -80 dB on every frame of a
			// win or warp.
			mixerMain.SetFloat("volume", -80);
		}
		if (start == false)
		{
			if ( Input.GetKeyDown("w") || Input.GetKeyDown("a") || Input.GetKeyDown("d") || Input.GetKeyDown("s") || Input.GetKeyDown("up") || Input.GetKeyDown("down") || Input.GetKeyDown("right") || Input.GetKeyDown("left") || Input.GetKeyDown("space"))
			{
				rb.isKinematic = false;
				start = true;
			}
		}
		jumpEffect.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
		// Only the first matching medium applies, in the order water, sea, slime, stars. A dead
		// player falls through to the last branch, with gravity on and no drag.
		if (inWater == true && alive == true)
		{
			rb.useGravity = false;
			rb.drag = 1;
			rb.angularDrag = 1;
			if (rb.velocity.magnitude > 5) audioSwim.SetActive(true);
			else audioSwim.SetActive(false);
		}
		else if (inSea == true && alive == true)
		{
			rb.useGravity = true;
			rb.drag = 0.5f;
			rb.angularDrag = .5f;
			if (rb.velocity.magnitude > 5) audioSwim.SetActive(true);
			else audioSwim.SetActive(false);
		}
		else if (inSlime == true && alive == true)
		{
			rb.useGravity = false;
			rb.drag = 3;
			rb.angularDrag = 3;
			// The swim sound threshold is lower in slime because its drag of 3 keeps speeds low.
			if (rb.velocity.magnitude > 1.666f) audioSwim.SetActive(true);
			else audioSwim.SetActive(false);
		}
		else if (inStars == true && alive == true)
		{
			rb.useGravity = false;
			rb.drag = 0.5f;
			rb.angularDrag = .5f;
			audioSwim.SetActive(false);
		}
		else
		{
			rb.useGravity = true;
			rb.drag = 0;
			rb.angularDrag = 0;
			audioSwim.SetActive(false);
		}
		if (hacking == true && alive == true) audioHack.SetActive(true);
		else audioHack.SetActive(false);
		// A jump raises the vertical velocity to jumpVelocity only if it is lower, so a faster
		// upward motion is kept. No jump happens while time is paused. Climb jumps skip the sound
		// and particles.
		if (Input.GetKey("space") && alive == true)
		{
			if (grounded == true || climb == true)
			{
				if (jumpReady == true)
				{
					if (Time.timeScale > 0)
					{
						if (rb.velocity.y < jumpVelocity) rb.velocity = new Vector3(rb.velocity.x, jumpVelocity, rb.velocity.z);
						jumpReady = false;
						if (!climb)
						{
							camAudio.PlayOneShot(audioJump, vol);
							jumpEffect.Emit(25);
							if (tutorial == true)
							{
								GetComponent<PlayerTutorial>().jumped = true;
								GetComponent<PlayerTutorial>().textJump.SetActive(false);
							}
						}
					}
				}
			}
		}
		else if (Input.GetKey("w") || Input.GetKey("up"))
		{
			if (climb == true)
			{
				if (rb.velocity.y < jumpVelocity) rb.velocity = new Vector3(rb.velocity.x, jumpVelocity, rb.velocity.z);
				jumpReady = false;
			}
		}
		if (jumpReady == false)
		{
			if (jumpTimer > 0) jumpTimer -= Time.deltaTime;
			else
			{
				jumpTimer = .1f;
				jumpReady = true;
			}
		}
		// A left click zeroes the velocity, then a VelocityChange of dashForce sets the speed to
		// exactly 40 along flatForward, whatever the mass.
		if (dashIsAThing == true && alive == true)
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (Time.timeScale > 0)
				{
					rb.velocity = Vector3.zero;
					rb.AddForce(cam.GetComponent<CameraManager>().flatForward * dashForce, ForceMode.VelocityChange);
					camAudio.PlayOneShot(audioDash, vol * .5f);
					jumpEffect.Emit(25);
				}
			}
		}
		if (alive == true && (Input.GetKey("space") || Input.GetKey("w") || Input.GetKey("up"))) 
		{
			if (climb == true) audioClimb.SetActive(true); 
			else audioClimb.SetActive(false);
		}
		else audioClimb.SetActive(false);
		// Once falling starts, the else branch runs on every frame. The camera zooms out until its
		// distance reaches 50 or the fall ends in death, and the angel follows the ball.
		if (falling == false)
		{
			if (transform.position.y < fall)
			{
				falling = true;
				Fall();
			}
		}
		else
		{
			if (fallen == false)
			{
				if (camHand.GetComponent<UltimateOrbitCamera>().distance < 50)
				{
					zoomOutSpeed = zoomOutSpeed + (50 * Time.deltaTime);
					camHand.GetComponent<UltimateOrbitCamera>().minDistance += zoomOutSpeed * Time.deltaTime;
					camHand.GetComponent<UltimateOrbitCamera>().maxDistance += zoomOutSpeed * Time.deltaTime;
					camHand.GetComponent<UltimateOrbitCamera>().distance += zoomOutSpeed * Time.deltaTime;
				}
			}
			angel.SetActive(true);
			angel.transform.position = transform.position;
			// Slerp with a factor of 4 times deltaTime eases each arm joint toward its target
			// angle, moving quickly at first and slowly near the end.
			angelShoulder.transform.localRotation = Quaternion.Slerp(angelShoulder.transform.localRotation, Quaternion.Euler(angelShoulderTargetRotation), 4 * Time.deltaTime);
			angelForearm.transform.localRotation = Quaternion.Slerp(angelForearm.transform.localRotation, Quaternion.Euler(angelForearmTargetRotation), 4 * Time.deltaTime);
		}
		if (fadeToBlack == true)
		{
			// At 3.75 alpha per second, the overlay goes from clear to opaque in about 0.27 s.
			if (overlayBlack.color.a < 1) 
			{
				Color newColor = overlayBlack.color;
				newColor.a += 3.75f * Time.deltaTime;
				overlayBlack.color = newColor;
			}
			else
			{
				// The music is renamed and kept alive through the load so the next scene's Start
				// adopts it.
				audioMusic.name = "MusicOverlap";
				DontDestroyOnLoad(audioMusic);
				canvasLoading.SetActive(true);
				loadingDie.SetActive(true);
				Application.LoadLevel( nextLevel );
			}
		}
		if (fadeToWhite == true)
		{
			if (overlayWhite.color.a < 1) 
			{
				Color newColor = overlayWhite.color;
				// At 1.25 alpha per second, the white fade takes about 0.8 s, after the 1 s
				// winTimer delay.
				newColor.a += 1.25f * Time.deltaTime;
				overlayWhite.color = newColor;
			}
			else
			{
				canvasLoading.SetActive(true);
				loadingWinOverlay.SetActive(true);
				loadingWin.SetActive(true);
				// The track survives into the next level only when the spawner asked for music
				// overlap.
				if (!musicOverlapToNextLevel) Destroy(audioMusic);
				else
				{
					audioMusic.name = "MusicOverlap";
					DontDestroyOnLoad(audioMusic);
				}
				Application.LoadLevel( nextLevel );
			}
		}
		if (winning == true)
		{
			if (winTimer > 0) winTimer -= Time.deltaTime;
			else fadeToWhite = true;
		}
		if (warp == true)
		{
			if (pixelize < 32) 
			{
				pixelize = pixelize + (10 * Time.deltaTime);
				cam.GetComponent<SimplePixelizer>().pixelize = pixelize;
			}
			else
			{
				cam.GetComponent<SimplePixelizer>().pixelize = 32;
				canvasLoading.SetActive(true);
				loadingWarpOverlay.SetActive(true);
				loadingWarp.SetActive(true);
				// A warp from a normal level goes to the warp zone scene, and a return warp goes
				// on to nextLevel.
				if (returnWarp == false) Application.LoadLevel( "warp zone" );
				else Application.LoadLevel( nextLevel );
			}
		}
		// launching clears itself 1 s after it is set.
		if (launching == true)
		{
			if (launchingTimer > 0) launchingTimer -= Time.deltaTime;
			else
			{
				launchingTimer = 1;
				launching = false;
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// Impact particles scale with relative speed: 25 at 50 or more, 10 at 25 or more. For
		// example, a hit at 30 emits 10 particles.
		if (collision.relativeVelocity.magnitude >= 50) hitEffect.Emit(25);
		else if (collision.relativeVelocity.magnitude >= 25) hitEffect.Emit(10);
		// The sound is chosen by tag. Meat sounds at speeds of 5 or more, grass and climb surfaces
		// use the 50 and 25 thresholds, and Blob is silent.
		if (collision.transform.tag == "Forcefield") camAudio.PlayOneShot(audioHitForcefield, vol);
		else if (collision.transform.tag == "Meat")
		{
			if (collision.relativeVelocity.magnitude >= 5)
			{
				camAudio.PlayOneShot(audioHitMeat, vol);
				return;
			}
		}
		else if (collision.transform.tag == "Grass" || collision.transform.tag == "Climb")
		{
			if (collision.relativeVelocity.magnitude >= 50) camAudio.PlayOneShot(audioHitGrassHard, vol * 0.5f);
			else if (collision.relativeVelocity.magnitude >= 25) camAudio.PlayOneShot(audioHitGrassSoft, vol);
		}
		else if (collision.transform.tag != "Blob")
		{
			if (collision.relativeVelocity.magnitude >= 50)
			{
				if (collision.transform.tag == "Digital") camAudio.PlayOneShot(audioHitDigital, vol);
				else camAudio.PlayOneShot(audioHitHard, vol);
			}
			else if (collision.relativeVelocity.magnitude >= 25) camAudio.PlayOneShot(audioHitSoft, vol);
		}
	}

	void OnCollisionStay(Collision collision)
	{
		if (inWater == false && inSlime == false && inStars == false)
		{
			// The sphere cast has radius 0.375 times scale.y and reaches 0.375 downward, against
			// playerIgnoreMask. A hit on an object with a Hot component does not count as ground.
			if (Physics.SphereCast(transform.position, 0.5f * .75f * transform.localScale.y, -Vector3.up, out hit, 0.5f * .75f, playerIgnoreMask.value))
			{
				if (hit.transform.GetComponent<Hot>()) grounded = false;
				else grounded = true;
			}
			else grounded = false;
		}
		// climb is set on any contact tagged Climb and is only cleared in OnCollisionExit.
		touchingAnything = true;
		if (collision.transform.tag == "Climb") climb = true;
		if (collision.transform.tag == "Forcefield")
		{
			// Forcefield particles move to the first contact point and emit while the contact
			// lasts.
			forcefieldCollisionParticles.transform.position = collision.contacts[0].point;
			forcefieldCollisionParticles.GetComponent<ParticleSystem>().emissionRate = 25;
		}
	}

	void OnCollisionExit(Collision collision)
	{
		// Any single exit clears these flags, even if other contacts remain. OnCollisionStay sets
		// them again on the next physics step.
		touchingAnything = false;
		grounded = false;
		climb = false;
		if (collision.transform.tag == "Forcefield") forcefieldCollisionParticles.GetComponent<ParticleSystem>().emissionRate = 0;
	}

	/// <summary>
	/// Freezes and hides the ball and disables its collider. Setting dying starts Update's 0.75 s
	/// countdown to a reload.
	/// </summary>
	public void Die()
	{
		alive = false;
		camAudio.PlayOneShot(audioDie, vol);
		rb.isKinematic = true;
		deathEffect.SetActive(true);
		explosionTrigger.SetActive(true);
		rend.SetActive(false);
		GetComponent<Collider>().enabled = false;
		dying = true;
	}

	/// <summary>
	/// Only plays the fall sound and starts the countdown. Death follows 1.5 s later from Update.
	/// </summary>
	public void Fall()
	{
		camAudio.PlayOneShot(audioFall, vol * 1.25f);
		fallingToDeath = true;
	}

	public void Win()
	{
		// The guard lets a win happen only once, and never after a fall or death has begun.
		if (alive == true && falling == false && fallen == false && won == false)
		{
			won = true;
			camAudioWin.PlayOneShot(audioWin, vol * 2.5f);
			rb.isKinematic = true;
			GetComponent<Collider>().enabled = false;
			cam.GetComponent<Grayscale>().enabled = true;
			// Progress stores the highest unlocked level. For example, winning level 4 with stored
			// progress 3 writes 5, while a stored 7 stays 7.
			if (PlayerPrefs.GetInt("progress", 1) < currentLevelNumber + 1) PlayerPrefs.SetInt("progress", currentLevelNumber + 1);
			if (PlayerPrefs.GetInt("win" + currentLevelNumber, 0) == 0) PlayerPrefs.SetInt("win" + currentLevelNumber, 1);
			win.SetActive(true);
			winning = true;
		}
	}

	public void Warp()
	{
		if (warp == false && alive == true && falling == false && fallen == false && won == false)
		{
			warp = true;
			Destroy(audioMusic);
			if (returnWarp == false)
			{
				// warpTotal is incremented only the first time this level's warp is taken. Return
				// warps disable the warp zone music manager instead.
				if (PlayerPrefs.GetInt("warp" + currentLevelNumber, 0) == 0)
				{
					PlayerPrefs.SetInt("warpTotal", PlayerPrefs.GetInt("warpTotal", 0) + 1);
					PlayerPrefs.SetInt("warp" + currentLevelNumber, 1);
				}
			}
			else warpZoneMusicManager.SetActive(false);
			camAudioWin.PlayOneShot(audioWarp, vol * .625f);
			rb.isKinematic = true;
			GetComponent<Collider>().enabled = false;
			// Update then ramps the pixelizer up to 32 before loading the scene.
			cam.GetComponent<SimplePixelizer>().enabled = true;
		}
	}
}
