using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine for each test, and the few objects every scene keeps.</summary>
public abstract class Play
{
    protected Play()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.FilePath = null;
    }

    /// <summary>The kept SoundManager, with its AudioSource and the eleven clips it plays.</summary>
    protected static SoundManager Sounds()
    {
        SoundManager sounds = null;
        Engine.Build(() =>
        {
            var go = new GameObject("SoundManager", typeof(AudioSource));
            sounds = go.AddComponent<SoundManager>();
            sounds.SoundClip = Enumerable.Range(0, 11).Select(_ => new AudioClip()).ToArray();
        });
        return sounds;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step();
    }
}
