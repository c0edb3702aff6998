/// <summary>
/// Creates one copy of prefab at trans's position and rotation, multiplies its scale by
/// scaleMultiplier, then removes its own object.
/// </summary>
[System.Serializable]
public class InstantSpawner : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform trans;
    
    public UnityEngine.GameObject prefab;
    
    /// <summary>
    /// Defaults to 0, which gives the copy zero scale; a value of 2 doubles it.
    /// </summary>
    public float scaleMultiplier;
    
    public virtual void Start()
    {
        UnityEngine.GameObject indicatorInstance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab, trans.position, trans.rotation);
        indicatorInstance.transform.localScale = indicatorInstance.transform.localScale * scaleMultiplier;
        UnityEngine.Object.Destroy(gameObject);
    }
}
