using UnityEngine;
using Xunit;

// The stand-in engine is global state: tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
        Random.InitState(1);
    }
}
