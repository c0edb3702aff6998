/// <summary>
/// While permanentOverride is set, shows one object and hides the other on every frame.
/// </summary>
[System.Serializable]
public class MirrorOnly : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject rendsInvisible;

    public UnityEngine.GameObject rendsVisible;

    public bool permanentOverride;

    public virtual void Update()
    {
        // When the flag is false nothing is touched, so the objects keep their current states.
        if (permanentOverride)
        {
            rendsVisible.SetActive(true);
            rendsInvisible.SetActive(false);
        }
    }
}
