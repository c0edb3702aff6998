/*
 * Sets up a level when it starts: detaches the player, effects, camera rig and UI objects from
 * this object so each becomes a scene root, puts the level name in the title text and shows the
 * menu and overlay canvases. Its public level settings are read by other scripts, such as the
 * tutorial flag that PlayerTutorial checks.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    public int currentLevelNumber;
    public string currentLevelName;
    public string nextLevelName;
    public bool musicOverlapToNextLevel;
    public int playerFallDistance;
    public bool playerStartInWater;
    public bool playerStartInSlime;
    public bool playerStartInSea;
    public bool tutorialLevel;

    public GameObject jessica;
    public GameObject jumpParticles;
    public GameObject forcefieldParticles;
    public GameObject angel;
    public GameObject camHand;
    public GameObject camTarget;
    public GameObject camStabilizer;
    public GameObject lensFlare;
    public GameObject canvasMenu;
    public GameObject canvasLoading;
    public GameObject canvasOverlay;
    public GameObject eventSystem;
    public UnityEngine.UI.Text titleText;
    public GameObject loadingOverlayWarp;
    public GameObject loadingTextWarp;

    public PlayerSpawner()
    {
        // Default that Unity replaces with any serialized inspector value after construction.
        playerFallDistance = -150;
    }

    public virtual void Start()
    {
        // SetParent with only a transform keeps each world position, so the objects stay where
        // they were placed under the spawner.
        jessica.transform.SetParent(null);
        jumpParticles.transform.SetParent(null);
        forcefieldParticles.transform.SetParent(null);
        angel.transform.SetParent(null);
        camHand.transform.SetParent(null);
        camTarget.transform.SetParent(null);
        camStabilizer.transform.SetParent(null);
        lensFlare.transform.SetParent(null);
        canvasMenu.transform.SetParent(null);
        canvasLoading.transform.SetParent(null);
        canvasOverlay.transform.SetParent(null);
        eventSystem.transform.SetParent(null);

        titleText.text = currentLevelName;
        canvasMenu.SetActive(true);
        canvasOverlay.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
