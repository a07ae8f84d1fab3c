using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty PlayerPrefs, with the levels the example builds.
public abstract class Cena : IDisposable
{
    readonly StringWriter saida = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Cena()
    {
        Engine.Reset();
        Engine.BuildLevel = Program.Build;
        Console.SetOut(saida);
    }

    public void Dispose() { Console.SetOut(console); }

    // What the scripts and the stand-ins printed.
    protected string Saida { get { return saida.ToString(); } }

    protected static void Segundos(float s) { Engine.Step((int)Math.Round(s / Time.deltaTime)); }

    // Steps until the condition holds, for at most the given seconds.
    protected static void Ate(Func<bool> condicao, float max = 5)
    {
        for (float t = 0; t < max && !condicao(); t += Time.deltaTime) Engine.Step();
        Assert.True(condicao());
    }

    protected static void Carrega(string level)
    {
        Application.LoadLevel(level);
        Engine.Step(2);
    }

    // The main menu, whose objects last, then the match, as the game loads them.
    protected static CameraFollow Jogo()
    {
        Carrega("MainMenu");
        Carrega("Game");
        return Camera.main.GetComponent<CameraFollow>();
    }

    protected static T Novo<T>(string tag = "Untagged") where T : Component, new()
    {
        GameObject g = new GameObject(typeof(T).Name);
        g.tag = tag;
        return g.AddComponent<T>();
    }

    protected static Vector3 V(float x, float z) { return new Vector3(x, 0, z); }
}
