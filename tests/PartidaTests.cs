/*
 * Plays parts of a match from the loaded Game level and checks Germans waiting for Brazil's first
 * touch, who carries the ball and whether the carrier shoots or passes back, lob heights and
 * times, roaming team mates, goals with their pause and restart, fouls and sending the score.
 * Positions are set directly and time advanced with Segundos, then fields, Animator states and the
 * printed narration are read.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PartidaTests : Cena
{
    /// <summary>
    /// Putting the player on the ball and stepping a frame counts as Brazil's touch.
    /// </summary>
    static void Toca(CameraFollow cf)
    {
        cf.Player.transform.position = cf.BolaPG.transform.position;
        Engine.Step();
    }

    [Fact]
    public void GermansStandStillUntilBrazilsFirstTouch()
    {
        CameraFollow cf = Jogo();
        AlemaoAI alemao = cf.BolaPG.Alemaes[2];
        Vector3 inicio = alemao.transform.position;
        Segundos(2);
        Assert.Equal(0, alemao.speedLimit);
        Assert.Equal(inicio, alemao.transform.position);
        Assert.True(cf.BarreiraEsperaChuteBrasil.activeSelf);
        Toca(cf);
        Assert.False(cf.BarreiraEsperaChuteBrasil.activeSelf);
        Assert.True(cf.BolaPG.BrasilTocou && cf.BolaPG.UltimoTocadoBrasileiro);
        Assert.Same(cf.Player, cf.BolaPG.UltimoBrasileiroTocado);
        // The touch lifts the barrier and gives the Germans a speed limit of 6.5, which doubles to
        // 13 about five seconds later.
        Assert.Equal(6.5f, alemao.speedLimit);
        Segundos(5.1f);
        Assert.Equal(13, alemao.speedLimit);
        Assert.NotEqual(inicio, alemao.transform.position);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheCarrierChangesOnlyToAPlayerStrictlyNearerTheBall(bool argentina)
    {
        PulaProGol bola = Jogo().BolaPG;
        if (argentina)
        {
            // The Germans double as the Argentine side here, with Alemaes[0] as its carrier, so
            // the same moves test boleiroArgentino.
            bola.PartidaArgentina = true;
            bola.Argentinos = bola.Alemaes;
            bola.boleiroArgentino = bola.Alemaes[0];
        }
        AlemaoAI antigo = bola.Alemaes[0], novo = bola.Alemaes[2];
        // Three units from the origin, this German becomes the carrier within 0.4 seconds and
        // targets the ball.
        novo.transform.position = V(0, 3);
        Segundos(0.4f);
        Assert.Same(novo, argentina ? bola.boleiroArgentino : bola.boleiro);
        Assert.True(novo.boleiro);
        Assert.False(antigo.boleiro);
        Assert.Same(bola.gameObject, novo.target);
        // Another German at the same distance, (0, -3), does not take the ball: only a strictly
        // nearer player does.
        bola.Alemaes[1].transform.position = V(0, -3);
        Segundos(0.4f);
        Assert.Same(novo, argentina ? bola.boleiroArgentino : bola.boleiro);
    }

    // Facing -x is within the quaternion band (-0.9, -0.1): a German passes back there, an
    // Argentine shoots; facing Brazil's goal, the other way round.
    [Theory]
    [InlineData(false, 0, true)]
    [InlineData(false, -90, false)]
    [InlineData(true, -90, true)]
    [InlineData(true, 0, false)]
    public void TheCarrierShootsOrPassesBackByItsHeading(bool argentina, float rumo, bool chuta)
    {
        PulaProGol bola = Jogo().BolaPG;
        AlemaoAI alemao = bola.Alemaes[2];
        alemao.argentina = argentina;
        // Yaw 0 faces +z and gives a quaternion y of 0; yaw -90 faces -x and gives y = sin(-45°) ≈
        // -0.707, inside the band.
        alemao.transform.rotation = Quaternion.Euler(0, rumo, 0);
        alemao.transform.position = V(0, -1.5f);
        Segundos(0.3f);
        Assert.Same(alemao, argentina ? bola.boleiroArgentino : bola.boleiro);
        // A shot leaves the ball rising toward +z; a pass back leaves it kinematic and at rest.
        Assert.Equal(chuta, bola.rigidbody.velocity.z > 0 && bola.rigidbody.velocity.y > 0);
        Assert.Equal(!chuta, bola.rigidbody.isKinematic && bola.rigidbody.velocity.magnitude == 0);
    }

    [Theory]
    [InlineData(10, 2, 0.5)]
    [InlineData(20, 2, 1.2)]
    [InlineData(40, 7, 1.6)]
    [InlineData(60, 12, 1.8)]
    [InlineData(80, 16, 2)]
    [InlineData(20, 2, 1.2, true)]
    public void PulaLobsIntoItsTargetGoalByItsDistance(float distancia, float altura, float tempo, bool argentina = false)
    {
        CameraFollow cf = Jogo();
        PulaProGol bola = cf.BolaPG;
        bola.UltimaAITocada = bola.Alemaes[0];
        bola.UltimaAITocada.argentina = argentina;
        // The ball starts the given distance along +x from its target goal: Brazil's for a German,
        // the German goal for an Argentine.
        bola.transform.position = (argentina ? bola.GolAlemao : bola.GolDoBrasil).transform.position + V(distancia, 0);
        bola.Pula();
        float inicio = Time.time, pico = 0;
        // Tracks the highest local y of the ball's inner object until the goal registers, e.g. 2
        // units and about 1.3 to 1.37 seconds for a lob from 20.
        Ate(() => { pico = Mathf.Max(pico, bola.InsideObject.transform.localPosition.y); return cf.TaNoGol; });
        Assert.Equal(altura, pico, 3);
        Assert.InRange(Time.time - inicio, tempo + 0.1f, tempo + 0.17f);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DistanceBasedPulaLobsOnlyWithin15OfItsTargetGoal(bool argentina)
    {
        PulaProGol bola = Jogo().BolaPG;
        bola.UltimaAITocada = bola.Alemaes[0];
        bola.UltimaAITocada.argentina = argentina;
        GameObject gol = argentina ? bola.GolAlemao : bola.GolDoBrasil;
        bola.transform.position = gol.transform.position + V(15, 0);
        // Exactly 15 units away gives no lob, which leaves the ball non-kinematic; at 14.9 the lob
        // starts and the ball turns kinematic.
        bola.DistanceBasedPula();
        Assert.False(bola.rigidbody.isKinematic);
        bola.transform.position = gol.transform.position + V(14.9f, 0);
        bola.DistanceBasedPula();
        Assert.True(bola.rigidbody.isKinematic);
    }

    [Fact]
    public void APassLandingHighIsPushedTowardBrazilsGoal()
    {
        PulaProGol bola = Jogo().BolaPG;
        GameObject alto = new GameObject("alto");
        alto.transform.position = new Vector3(0, 2, 10);
        // A pass target two units up is reached within a second; the ball then goes to physics
        // there with upward speed 7 and a push toward +z.
        bola.PassaPraTras(alto);
        Ate(() => !bola.rigidbody.isKinematic, 1);
        Assert.Equal(alto.transform.position, bola.transform.position);
        Assert.Equal(7, bola.rigidbody.velocity.y, 3);
        Assert.True(bola.rigidbody.velocity.z > 0);
    }

    [Fact]
    public void TeamMatesRoamTheBallsRandomPlaces()
    {
        CameraFollow cf = Jogo();
        BrasileiroAI brasileiro = Object.FindObjectOfType<BrasileiroAI>();
        Assert.Contains(brasileiro.target, cf.BolaPG.RandomPlaces);
        float antes = Vector3.Distance(brasileiro.transform.position, brasileiro.target.transform.position);
        Segundos(1);
        // Within a second the team mate closes more than one unit on its chosen place.
        Assert.True(Vector3.Distance(brasileiro.transform.position, brasileiro.target.transform.position) < antes - 1);
    }

    [Fact]
    public void AGoalIsCountedTheGermansCheerAndPlayRestartsFromTheKickOff()
    {
        CameraFollow cf = Jogo();
        PulaProGol bola = cf.BolaPG;
        Toca(cf);
        // Moved away so the player does not touch the ball during the lob.
        cf.Player.transform.position = V(20, -20);
        Segundos(1);
        // A German as last toucher makes Pula aim at Brazil's goal.
        bola.UltimaAITocada = bola.Alemaes[0];
        bola.Pula();
        Ate(() => cf.TaNoGol);
        Assert.Equal(1, cf.GolsDaAlemanhaTrue);
        Assert.False(cf.GolBrasil);
        Assert.Equal("Gol", bola.GolDoBrasil.GetComponent<BalancaREde>().RedeAnimator.state);
        Assert.True(Object.FindObjectOfType<GUITexture>().enabled);
        Assert.Contains("plays NarGolAlemanha", Saida);
        Engine.Step();
        Assert.True(bola.Alemaes[1].animatorController.GetBool("Cheering"));
        // The goal pause lasts one second: still on at 0.9, then the ball is back at the origin,
        // Brazil's touch is reset and the barrier returns.
        Segundos(0.9f);
        Assert.True(cf.TaNoGol);
        Segundos(0.1f);
        Assert.False(cf.TaNoGol);
        Assert.Equal(Vector3.zero, bola.transform.position);
        Assert.False(bola.BrasilTocou);
        Assert.True(cf.BarreiraEsperaChuteBrasil.activeSelf);
        Engine.Step();
        // One frame later the cheering stops and the Germans stand still again.
        Assert.False(bola.Alemaes[1].animatorController.GetBool("Cheering"));
        Assert.Equal(0, bola.Alemaes[1].speedLimit);

        bola.transform.position = bola.GolAlemao.transform.position;
        Engine.Step();
        // A Brazilian goal counts for Brazil, sets GolBrasil and does not make the Germans cheer.
        Assert.Equal(1, cf.GolsDoBrasil);
        Assert.True(cf.TaNoGol && cf.GolBrasil);
        Assert.Contains("plays NarGolBrasil", Saida);
        Engine.Step();
        Assert.False(bola.Alemaes[1].animatorController.GetBool("Cheering"));
    }

    [Fact]
    public void PlayerAsksForAFoulWhenAGermanTouchesHim()
    {
        CameraFollow cf = Jogo();
        Animator animacao = cf.Player.GetComponent<Animator>();
        cf.BolaPG.Alemaes[1].transform.position = cf.Player.transform.position;
        Engine.Step();
        // Either fall animation may play; the foul request lasts three seconds.
        Assert.Contains(animacao.state, new[] { "Die1", "Die2" });
        Assert.True(animacao.GetBool("PedeFalta"));
        Segundos(2.9f);
        Assert.True(animacao.GetBool("PedeFalta"));
        Segundos(0.1f);
        Assert.False(animacao.GetBool("PedeFalta"));
    }

    [Fact]
    public void SendScoreSendsTheNameAndGermanysGoalsUnder1000()
    {
        CameraFollow cf = Jogo();
        nguidreamloSEND envio = Object.FindObjectOfType<nguidreamloSEND>();
        dreamloLeaderBoard placar = Object.FindObjectOfType<dreamloLeaderBoard>();
        envio.GetComponent<UILabel>().text = "Ze";
        cf.GolsDaAlemanhaTrue = 7;
        // Sends the name typed in the label with the German goals, 7, then swaps Enviar for
        // Enviado.
        envio.SendScore();
        Assert.Equal(new KeyValuePair<string, int>("Ze", 7), Assert.Single(placar.scores));
        Assert.True(envio.Enviado.activeSelf);
        Assert.False(envio.Enviar.activeSelf);
        envio.Enviado.SetActive(false);
        envio.Enviar.SetActive(true);
        cf.GolsDaAlemanhaTrue = 1000;
        // At 1000 goals nothing reaches the board, though the buttons swap the same way.
        envio.SendScore();
        Assert.Single(placar.scores);
        Assert.True(envio.Enviado.activeSelf);
        Assert.False(envio.Enviar.activeSelf);
    }
}
