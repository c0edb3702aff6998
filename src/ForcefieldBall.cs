/// <summary>
/// Shows an interior renderer while the camera is inside the ball, treating half the object's y
/// scale as its radius: a scale of 20 gives a radius of 10.
/// </summary>
[System.Serializable]
public class ForcefieldBall : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject cam;
    
    private bool interiorRendererActive;
    
    public UnityEngine.GameObject interiorRenderer;
    
    public virtual void Start()
    {
        cam = UnityEngine.GameObject.Find("Camera");
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Vector3.Distance(transform.position, cam.transform.position) < transform.localScale.y * 0.5F)
        {
            interiorRenderer.SetActive(true);
            interiorRendererActive = true;
        }
        else
        {
            // The flag makes the hide call happen once on leaving, rather than every frame the
            // camera is outside.
            if (interiorRendererActive == true)
            {
                interiorRendererActive = false;
                interiorRenderer.SetActive(false);
            }
        }
    }
}
