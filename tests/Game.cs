// A game started on one scene with its own temporary PlayerPrefs file, driven through the
// player's Host as a person drives it. Tests share the engine, so none runs in parallel.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public const string Played = "FirstRun 2\nFirstStart 2\n", Stage3 = Played + "CurrentStage 3\n";
    readonly string prefs = Path.GetTempFileName();

    public Game(int scene, string saved = "")
    {
        File.WriteAllText(prefs, saved);
        Restart(scene);
    }

    public void Restart(int scene) => Host.Start(prefs, scene);

    public static GameObject O(string name) => Host.Named(name);
    public static T C<T>(string name) => Host.Named(name).GetComponent<T>();
    public static float Alpha(string name) => C<SpriteRenderer>(name).material.color.a;
    public static float X(string name) => O(name).transform.localPosition.x;
    public static string Digits(string name) => Host.Digits(O(name).transform.GetChild(0));
    public static string State => C<UpgradeBtn>("DigStation").State;

    public void Dispose()
    {
        File.Delete(prefs);
        Assert.Empty(Engine.Errors);
    }
}
