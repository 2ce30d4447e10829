// The host's part shared by the tests: a clean engine and save folder for each test, as a new run of the game.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected Play()
    {
        Host.Reset();
        ES2.Folder = saveFolder;
    }

    public virtual void Dispose()
    {
        Host.Reset();
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }

    // A scene object with one component, its fields set by `set` before it wakes, as a scene holds it.
    protected static T Make<T>(string name, Action<T> set = null) where T : Component
    {
        T c = null;
        Host.Build(() => { c = new GameObject(name).AddComponent<T>(); if (set != null) set(c); });
        return c;
    }
}
