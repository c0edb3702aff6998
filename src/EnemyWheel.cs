/// <summary>
/// Spins the object around its local z axis at speed degrees per second, for example 1 degree on a
/// 0.02 second frame, and stops for good once the player's won or warp flag is set.
/// </summary>
[System.Serializable]
public class EnemyWheel : UnityEngine.MonoBehaviour
{
    public EnemyWheel() {
        speed = 50.0F;
    }
    
    private UnityEngine.GameObject player;
    
    public float speed;
    
    public virtual void Start()
    {
        player = UnityEngine.GameObject.Find("Jessica");
    }
    
    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
        if (player.GetComponent<PlayerMove>().won == true
            || player.GetComponent<PlayerMove>().warp == true)
        {
            speed = 0;
        }
    }
}
