// Stand-ins for the outside scripts the game uses (the orbit camera and the camera image effects): plain
// components holding the members the game sets; they neither orbit nor draw.
using UnityEngine;

public class UltimateOrbitCamera : MonoBehaviour
{
    public float distance = 10;
    public float minDistance = 10;
    public float maxDistance = 10;
    public float xSpeed = 0.5f;
    public float ySpeed = 0.5f;
}

public class ColorCorrectionCurves : MonoBehaviour
{
}

public class SimpleLUT : MonoBehaviour
{
}

public class Grayscale : MonoBehaviour
{
}

public class SimplePixelizer : MonoBehaviour
{
    public float pixelize = 1;
}
