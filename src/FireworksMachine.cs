/// <summary>
/// Runs Start as a coroutine that switches on five firework objects one after another. With
/// interval 10, they turn on at 10, 30, 40, 60 and 70 seconds of scaled time.
/// </summary>
[System.Serializable]
public class FireworksMachine : UnityEngine.MonoBehaviour
{
    public FireworksMachine() {
        interval = 10.0F;
    }
    
    public float interval;
    
    /// <summary>
    /// Needs at least five entries, indexes 0 to 4.
    /// </summary>
    public UnityEngine.GameObject[] fireworks;
    
    public virtual System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds(interval);
        fireworks[0].SetActive(true);
        yield return new UnityEngine.WaitForSeconds(interval * 2);
        fireworks[1].SetActive(true);
        yield return new UnityEngine.WaitForSeconds(interval);
        fireworks[2].SetActive(true);
        yield return new UnityEngine.WaitForSeconds(interval * 2);
        fireworks[3].SetActive(true);
        yield return new UnityEngine.WaitForSeconds(interval);
        fireworks[4].SetActive(true);
    }
}
