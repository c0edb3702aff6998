/*
 * Builds a level as a tree of new GameObjects and wires its parts to the scripts that use them.
 * Build makes a Spawner root, creates the player, camera, particle, canvas and loading objects
 * through Child, and stores each in the PlayerSpawner, PlayerMove or CameraManager field that
 * expects it, often in several fields at once through chained assignment. Objects created inactive
 * are passed over by GameObject.Find and the physics step until SetActive(true) reaches them and
 * their parents. Music, Floor and Cake are separate roots, and the returned Level keeps the main
 * objects for the caller.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// One level as its scene joins the game's classes: the spawner with Jessica and the camera rig under it, the
// canvases, the music, a floor and a cake ahead of Jessica.
public class Level
{
    public PlayerSpawner spawner;
    public PlayerMove player;
    public GameObject jessica;
    public GameObject cam;
    public GameObject camHand;
    public GameObject floor;
    public GameObject cake;

    /// <summary>
    /// For Build(1, "level 2") the spawner gets currentLevelNumber 1, currentLevelName "level 1"
    /// and nextLevelName "level 2"; each call adds a new set of root objects.
    /// </summary>
    public static Level Build(int number, string nextLevelName)
    {
        Level level = new Level();
        GameObject spawnerObject = new GameObject("Spawner");
        PlayerSpawner spawner = level.spawner = spawnerObject.AddComponent<PlayerSpawner>();
        spawner.currentLevelNumber = number;
        spawner.currentLevelName = "level " + number;
        spawner.nextLevelName = nextLevelName;

        // The Spawner sits at the origin, so Jessica's world position is (0, 0.5, 0); with scale 1
        // her box spans y 0 to 1 and rests on the Floor's top face at y 0.
        GameObject jessica = level.jessica = Child("Jessica", spawnerObject, new Vector3(0, 0.5f, 0));
        Rigidbody rb = jessica.AddComponent<Rigidbody>();
        // While kinematic, Jessica is never moved by gravity, velocity or Separate; her Rigidbody
        // still makes the physics step test her against Floor and Cake, which have none.
        rb.isKinematic = true;
        jessica.AddComponent<Collider>();
        PlayerMove player = level.player = jessica.AddComponent<PlayerMove>();
        jessica.AddComponent<PlayerTutorial>();
        player.spawner = spawnerObject;
        player.rb = rb;
        player.rend = Child("Body", jessica, Vector3.zero);
        player.rendy = player.rend.AddComponent<Renderer>();
        player.deathEffect = Child("DeathEffect", jessica, Vector3.zero, false);
        player.explosionTrigger = Child("ExplosionTrigger", jessica, Vector3.zero, false);
        player.hitEffect = Child("HitParticles", jessica, Vector3.zero).AddComponent<ParticleSystem>();
        player.audioSwim = Child("AudioSwim", jessica, Vector3.zero, false);
        player.audioHack = Child("AudioHack", jessica, Vector3.zero, false);
        player.audioClimb = Child("AudioClimb", jessica, Vector3.zero, false);
        player.color0 = new Material();
        player.color1 = new Material();
        // ~0 sets all 32 bits, so a layer test of the form (1 << layer) & mask is non-zero for any
        // layer 0 to 31.
        player.playerIgnoreMask.value = ~0;
        player.audioDie1 = player.audioDie2 = player.audioDie3 = new AudioClip { name = "die" };
        player.audioJump = new AudioClip { name = "jump" };
        player.audioWin = new AudioClip { name = "win" };
        player.audioWarp = new AudioClip { name = "warp" };
        player.audioFall = new AudioClip { name = "fall" };
        player.audioDash = new AudioClip { name = "dash" };
        player.mixerMain = new AudioMixer();

        spawner.jessica = jessica;
        // These particle objects hang under the Spawner, not Jessica, so her movement does not
        // carry them along.
        GameObject jumpParticles = spawner.jumpParticles = Child("JumpParticles", spawnerObject, Vector3.zero);
        player.jumpEffect = jumpParticles.AddComponent<ParticleSystem>();
        GameObject forcefieldParticles = spawner.forcefieldParticles = Child("ForcefieldParticles", spawnerObject, Vector3.zero);
        player.forcefieldCollisionParticles = forcefieldParticles;
        forcefieldParticles.AddComponent<ParticleSystem>().emissionRate = 0;
        // Angel is created inactive, so Shoulder and Forearm under it are inactive in the
        // hierarchy even though their own activeSelf is true.
        GameObject angel = player.angel = spawner.angel = Child("Angel", spawnerObject, Vector3.zero, false);
        player.angelShoulder = Child("Shoulder", angel, Vector3.zero);
        player.angelForearm = Child("Forearm", player.angelShoulder, Vector3.zero);

        GameObject camHand = level.camHand = player.camHand = spawner.camHand = Child("CamHand", spawnerObject, new Vector3(0, 0.5f, 0));
        camHand.AddComponent<UltimateOrbitCamera>();
        // CamHand sits at (0, 0.5, 0) with no rotation, so the camera starts at world (0, 3, -10),
        // above and behind Jessica.
        GameObject cam = level.cam = player.cam = Child("Camera", camHand, new Vector3(0, 2.5f, -10));
        CameraManager camManager = cam.AddComponent<CameraManager>();
        camManager.player = jessica;
        camManager.compass = Child("Compass", cam, new Vector3(0, 0, 1)).transform;
        camManager.overlayWater = Child("OverlayWater", cam, Vector3.zero, false);
        camManager.overlaySea = Child("OverlaySea", cam, Vector3.zero, false);
        player.camAudio = cam.AddComponent<AudioSource>();
        player.camAudioWin = Child("AudioWin", cam, Vector3.zero).AddComponent<AudioSource>();
        cam.AddComponent<Grayscale>().enabled = false;
        cam.AddComponent<SimplePixelizer>().enabled = false;
        cam.AddComponent<ColorCorrectionCurves>().enabled = false;
        cam.AddComponent<SimpleLUT>().enabled = false;
        spawner.camTarget = Child("CamTarget", spawnerObject, Vector3.zero);
        camManager.target = spawner.camTarget.transform;
        spawner.camStabilizer = Child("CamStabilizer", spawnerObject, Vector3.zero);
        spawner.lensFlare = Child("LensFlare", spawnerObject, Vector3.zero);
        spawner.eventSystem = Child("EventSystem", spawnerObject, Vector3.zero);

        spawner.canvasMenu = Child("CanvasMenu", spawnerObject, Vector3.zero, false);
        spawner.titleText = Child("Title", spawner.canvasMenu, Vector3.zero).AddComponent<Text>();
        GameObject overlay = spawner.canvasOverlay = Child("CanvasOverlay", spawnerObject, Vector3.zero, false);
        player.win = Child("Win", overlay, Vector3.zero, false);
        player.overlayBlack = Child("OverlayBlack", overlay, Vector3.zero).AddComponent<RawImage>();
        // Alpha 0 makes the black and white overlays start fully transparent rather than the
        // opaque white RawImage default.
        player.overlayBlack.color = new Color(0, 0, 0, 0);
        player.overlayWhite = Child("OverlayWhite", overlay, Vector3.zero).AddComponent<RawImage>();
        player.overlayWhite.color = new Color(1, 1, 1, 0);
        // CanvasLoading starts inactive, and its five children are created inactive too, so
        // activating the canvas alone leaves each of them inactive in the hierarchy.
        GameObject loading = player.canvasLoading = spawner.canvasLoading = Child("CanvasLoading", spawnerObject, Vector3.zero, false);
        player.loadingWarpOverlay = spawner.loadingOverlayWarp = Child("LoadingWarpOverlay", loading, Vector3.zero, false);
        player.loadingWarp = spawner.loadingTextWarp = Child("LoadingWarp", loading, Vector3.zero, false);
        player.loadingWinOverlay = Child("LoadingWinOverlay", loading, Vector3.zero, false);
        player.loadingWin = Child("LoadingWin", loading, Vector3.zero, false);
        player.loadingDie = Child("LoadingDie", loading, Vector3.zero, false);

        new GameObject("Music").AddComponent<AudioSource>();
        // At y -0.5 with scale (100, 1, 100), the Floor's box runs from -50 to 50 in x and z and
        // from -1 to 0 in y.
        level.floor = new GameObject("Floor");
        level.floor.transform.position = new Vector3(0, -0.5f, 0);
        level.floor.transform.localScale = new Vector3(100, 1, 100);
        level.floor.AddComponent<Collider>();
        // The Cake at z 5 with scale 1 spans z 4.5 to 5.5, so Jessica's box (z -0.5 to 0.5)
        // touches it after she moves about 4 units forward.
        level.cake = new GameObject("Cake");
        level.cake.transform.position = new Vector3(0, 0.5f, 5);
        level.cake.AddComponent<Collider>();
        level.cake.AddComponent<Cake>();
        return level;
    }

    public static GameObject Child(string name, GameObject parent, Vector3 localPosition, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        // SetParent keeps the new object's world position at the origin, so localPosition is set
        // afterwards to place it relative to the parent; Compass at (0, 0, 1) under the camera at
        // world (0, 3, -10) lands at (0, 3, -9).
        child.transform.localPosition = localPosition;
        child.SetActive(active);
        return child;
    }
}
