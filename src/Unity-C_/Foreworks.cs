[System.Serializable]
public class FireworksMachine : UnityEngine.MonoBehaviour
{
    public FireworksMachine() {
        interval = 10.0F;
    }
    
    public float interval;
    
    public UnityEngine.GameObject[] fireworks;
    
    public virtual System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds((interval * UnityEngine.Time.deltaTime));
        fireworks[0].SetActive(true);
        yield return new UnityEngine.WaitForSeconds(((interval * 2) * UnityEngine.Time.deltaTime));
        fireworks[1].SetActive(true);
        yield return new UnityEngine.WaitForSeconds((interval * UnityEngine.Time.deltaTime));
        fireworks[2].SetActive(true);
        yield return new UnityEngine.WaitForSeconds(((interval * 2) * UnityEngine.Time.deltaTime));
        fireworks[3].SetActive(true);
        yield return new UnityEngine.WaitForSeconds((interval * UnityEngine.Time.deltaTime));
        fireworks[4].SetActive(true);
    }
}
