[System.Serializable]
public class MirrorOnly : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject rendsInvisible;

    public UnityEngine.GameObject rendsVisible;
}
