/*
 * Keeps one of the first three worlds active, chosen at random in Start, and deactivates every
 * other entry.
 */
using UnityEngine;

public class Randomizer : MonoBehaviour
{
    int rando;
    public GameObject[] worlds;

    public virtual void Start()
    {
        rando = Random.Range(0, 3);
        for (int i = 0; i < worlds.Length; i++)
        {
            if (rando != i)
                worlds[i].SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
