using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine: no objects, no saved values, time at zero.</summary>
public abstract class TestBase : IDisposable
{
    protected TestBase() { EngineHost.Reset(); }
    public void Dispose() { EngineHost.Reset(); }
}
