/*
 * Checks a match's achievements by teleporting the player, ball and cone onto one another and
 * reading the HUD lines and PlayerPrefs keys they leave: each unlocks once, keeps its score and
 * touch rules and stays off with RealGame off, and Zerou is sent once, only with all six held.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConquistasTests : Cena
{
    /// <summary>
    /// Teleports, then steps one frame so the scripts can react to the new overlap before the next
    /// move.
    /// </summary>
    static void Leva(GameObject objeto, GameObject destino)
    {
        objeto.transform.position = destino.transform.position;
        Engine.Step();
    }

    [Fact]
    public void MatchAchievementsAreShownAndUnlocked()
    {
        CameraFollow cf = Jogo();
        PulaProGol bola = cf.BolaPG;
        GameObject cone = GameObject.FindWithTag("Cone");
        Leva(cf.Player, bola.gameObject);
        Leva(bola.gameObject, cone);
        Leva(cone, bola.GolAlemao);
        Leva(bola.gameObject, bola.GolDoBrasil);
        // Waits past the one-second goal pause, so the next goal is counted.
        Segundos(1.1f);
        Leva(bola.gameObject, bola.GolAlemao);
        Segundos(1.1f);
        // With Brazil's goal from two moves earlier, this German goal makes the score 7 to 1, the
        // score Realismo needs.
        cf.GolsDaAlemanhaTrue = 6;
        Leva(bola.gameObject, bola.GolDoBrasil);
        foreach (string texto in new[] { "TOCA PRO CONE!", "TRABALHA CONE!", "AI NAO!!", "GOL! ... Do Brasil?", "REALISMO!" })
            Assert.Contains("HUDText: Conquista!! " + texto, Saida);
        foreach (string conquista in new[] { "TocaProCone", "TrabalhaCone", "AiNao", "GolBrasil", "Realismo" })
            Assert.Equal(1, PlayerPrefs.GetInt(conquista));
    }

    [Fact]
    public void GoalAchievementsKeepTheirRules()
    {
        CameraFollow cf = Jogo();
        PulaProGol bola = cf.BolaPG;
        // No own goal without a Brazilian touch, and no Realismo at 8 to 1.
        cf.GolsDaAlemanhaTrue = 7;
        cf.GolsDoBrasil = 1;
        Leva(bola.gameObject, bola.GolDoBrasil);
        Segundos(1.1f);
        // The cone hit by a ball that a German touched last.
        bola.UltimoTocadoBrasileiro = false;
        Leva(bola.gameObject, GameObject.FindWithTag("Cone"));
        Segundos(1.1f);
        Assert.DoesNotContain("Conquista", Saida);
        // Each is unlocked once.
        Leva(bola.gameObject, bola.GolAlemao);
        Segundos(1.1f);
        Leva(bola.gameObject, bola.GolAlemao);
        // Two Brazilian goals still leave a single achievement line in the output.
        Assert.Single(Saida.Split('\n'), l => l.Contains("Conquista!!"));
        // None when RealGame is off.
        PlayerPrefs.SetInt("GolBrasil", 0);
        Carrega("Game");
        cf = Camera.main.GetComponent<CameraFollow>();
        bola = cf.BolaPG;
        foreach (GameObject gol in new[] { bola.GolAlemao, bola.GolDoBrasil }) gol.GetComponent<Gol>().RealGame = false;
        // At 6 to 1, a German goal would make the 7 to 1 Realismo score.
        cf.GolsDaAlemanhaTrue = 6;
        cf.GolsDoBrasil = 1;
        Leva(cf.Player, bola.gameObject);
        GameObject cone = GameObject.FindWithTag("Cone");
        Leva(cone, bola.GolAlemao);
        Leva(cone, cf.BarreiraEsperaChuteBrasil);
        Leva(bola.gameObject, bola.GolDoBrasil);
        Segundos(1.1f);
        Leva(bola.gameObject, bola.GolAlemao);
        // The output still holds the one line from before the reload, so a single line means
        // nothing unlocked with RealGame off.
        Assert.Single(Saida.Split('\n'), l => l.Contains("Conquista!!"));
    }

    [Fact]
    public void ZerouIsSentOnceAndOnlyWhenAllSixAreHeld()
    {
        Novo<Achievements>();
        Engine.Step();
        Analytics.gua.hits.Clear();
        string[] todas = { "TocaProCone", "Realismo", "TrabalhaCone", "AiNao", "Campeao", "GolBrasil" };
        foreach (string conquista in todas.Skip(1)) Achievements.inst.Unlock(conquista);
        Assert.Equal(1, PlayerPrefs.GetInt("Campeao"));
        Assert.Empty(Analytics.gua.hits);
        // The sixth, unlocked twice, sends exactly one Zerou hit; the first five, Campeao among
        // them, sent none.
        Achievements.inst.Unlock(todas[0]);
        Achievements.inst.Unlock(todas[0]);
        Assert.Equal("Zerou/Zerou//-1", Assert.Single(Analytics.gua.hits));
    }
}
