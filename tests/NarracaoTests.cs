/*
 * Checks the narrator's random lines on a nine-second cycle and the order in which important,
 * queued and requested lines play, counting the printed play lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NarracaoTests : Cena
{
    /// <summary>
    /// A group also matches longer names that contain it, such as ArgentinaAleatorio for Aleatorio.
    /// </summary>
    int Linhas(string grupo) { return Saida.Split('\n').Count(l => l.Contains("plays") && l.Contains(grupo)); }

    [Fact]
    public void ARandomLinePlaysEveryNineSecondsInTheMatch()
    {
        Jogo();
        narracao narrador = narracao.inst;
        Segundos(8.9f);
        // One random line by 8.9 seconds, the second by 9.1.
        Assert.Equal(1, Linhas("Aleatorio"));
        Segundos(0.2f);
        Assert.Equal(2, Linhas("Aleatorio"));
        narrador.Argentina = true;
        Segundos(9);
        Assert.Equal(1, Linhas("ArgentinaAleatorio"));
    }

    [Fact]
    public void AnImportantLineInterruptsAndTheQueuedLinePlaysAfterIt()
    {
        narracao narrador = Novo<narracao>();
        Engine.Step();
        narrador.TocaImportante("NarGolAlemanha");
        narrador.QueuePraTocar("NarChute");
        // The interrupted line's end does not release the narration.
        Segundos(1);
        Assert.Equal(0, Linhas("NarChute"));
        Segundos(2.3f);
        Assert.Equal(1, Linhas("NarChute"));
        // A line asked for while another plays waits for it.
        narrador.TocaNarracao("NarGolBrasil");
        Ate(() => Linhas("NarGolBrasil") == 1);
    }
}
