using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, level 1, with the stand-in's statics put back.
public abstract class Scene
{
    protected Scene()
    {
        Host.Reset("level 1");
    }
}
