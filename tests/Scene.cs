/*
 * Holds the shared setup and helpers: the constructor resets the host scene, the helpers create
 * collider boxes, triggers and inactive objects, read the last played clip, and run frames until a
 * condition holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, level 1, with the stand-in's statics put back.
public abstract class Scene
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test; tests that
    /// need another scene reset again.
    /// </summary>
    protected Scene()
    {
        Host.Reset("level 1");
    }

    protected static GameObject Box(string name, Vector3 position, bool active = true)
    {
        GameObject box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<Collider>();
        box.SetActive(active);
        return box;
    }

    protected static GameObject Trigger(string name, Vector3 position, Vector3 scale)
    {
        GameObject box = Box(name, position);
        box.transform.localScale = scale;
        box.GetComponent<Collider>().isTrigger = true;
        return box;
    }

    protected static GameObject[] Objects(int count, bool active = false) =>
        Enumerable.Range(0, count).Select(i => { GameObject o = new GameObject("object " + i); o.SetActive(active); return o; }).ToArray();

    /// <summary>
    /// Gives the clip of the latest play on the source, or null when nothing has played.
    /// </summary>
    protected static AudioClip LastSound(AudioSource source) => source.played.Count == 0 ? null : source.played[^1].clip;

    /// <summary>
    /// Checks done before each frame and stops after most frames even if done never holds, so
    /// callers assert afterwards; no frame runs when done already holds.
    /// </summary>
    protected static void FrameUntil(System.Func<bool> done, int most = 1000)
    {
        for (int i = 0; i < most && !done(); i++)
            Host.Frame();
    }
}
