/*
 * Checks the menu-side scripts one scene or component at a time: which level each menu button
 * loads, the screen fade, first-run defaults, quality and volume settings, the anthems, the
 * achievement display, the tutorial, hints, credits links and the viewport math. Each test either
 * loads a level and steps it or builds bare objects with Novo, then reads PlayerPrefs, component
 * fields and the printed output.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenusTests : Cena
{
    [Fact]
    public void EachMenuButtonLoadsItsLevel()
    {
        // Parallel to niveis: click i must load niveis[i]; m is the menu and f the fade script of
        // the freshly loaded MainMenu.
        Action<MainMenu, SceneFadeInOut>[] cliques = {
            (m, f) => m.StartJogo(), (m, f) => m.VaiOpcoes(), (m, f) => m.VaiCreditos(), (m, f) => m.VoltaMenu(),
            (m, f) => f.StartJogo(), (m, f) => f.StartArgentina(), (m, f) => f.StartCoop(), (m, f) => f.StartVS(),
            (m, f) => f.VaiAchievements(), (m, f) => f.VoltaMenu() };
        string[] niveis = { "HinoAlemanha", "Opcoes", "Creditos", "MainMenu", "HinoAlemanha", "GameArgentina",
            "CoopGame", "VsGame", "Achievements", "MainMenu" };
        for (int i = 0; i < cliques.Length; i++)
        {
            Carrega("MainMenu");
            MainMenu menu = Object.FindObjectOfType<MainMenu>();
            // Set before each click, so the assertion below shows that only going back to MainMenu
            // turns it off.
            narracao.inst.jogando = true;
            cliques[i](menu, Object.FindObjectOfType<SceneFadeInOut>());
            Engine.Step();
            // The old scene's menu has been destroyed, which an Object's bool conversion reads as
            // false.
            Assert.False(menu);
            Assert.Equal(niveis[i], Application.loadedLevelName);
            Assert.Equal(niveis[i] != "MainMenu", narracao.inst.jogando);
        }
        // Back in the menu, the match's random lines stop.
        int linhas = Saida.Split("Aleatorio").Length;
        // Ten seconds is longer than the nine-second cycle of random lines, so an unchanged count
        // means none played.
        Segundos(10);
        Assert.Equal(linhas, Saida.Split("Aleatorio").Length);
        Object.FindObjectOfType<SceneFadeInOut>().Ragequit();
        Assert.Contains("Application.Quit", Saida);
    }

    [Fact]
    public void ScreenFadesInFromBlackAndAfterAGermanGoal()
    {
        Carrega("MainMenu");
        GUITexture tela = Object.FindObjectOfType<GUITexture>();
        // The scene opens fully black: the fade texture is on with alpha above 0.9, and three
        // seconds later it is off and fully clear.
        Assert.True(tela.enabled && tela.color.a > 0.9f);
        Segundos(3);
        Assert.False(tela.enabled);
        Assert.Equal(0, tela.color.a);
        // A German goal darkens the screen again: past 0.7 alpha after one second, then gone
        // within three more.
        Object.FindObjectOfType<SceneFadeInOut>().GolDaAlemanha();
        Segundos(1);
        Assert.True(tela.enabled && tela.color.a > 0.7f);
        Segundos(3);
        Assert.False(tela.enabled);
    }

    [Fact]
    public void FirstInitWritesTheDefaultsOnlyOnTheFirstRun()
    {
        Novo<FirstInit>();
        Engine.Step();
        // With empty PlayerPrefs the defaults are full music and effects volume and quality 3,
        // which is also applied.
        Assert.Equal(1, PlayerPrefs.GetFloat("Music"));
        Assert.Equal(1, PlayerPrefs.GetFloat("SFX"));
        Assert.Equal(3, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        PlayerPrefs.SetInt("Quality", 1);
        PlayerPrefs.SetFloat("Music", 0.5f);
        // A second FirstInit keeps the stored values: quality 1 is applied and Music stays 0.5.
        Novo<FirstInit>();
        Engine.Step();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Music"));
    }

    [Fact]
    public void SelectQualityShowsTheLevelAndAppliesTheChosenLabel()
    {
        QualitySettings.SetQualityLevel(2, true);
        UIPopupList lista = Novo<UIPopupList>();
        SelectQuality qualidade = lista.gameObject.AddComponent<SelectQuality>();
        Engine.Step();
        Assert.Equal("Jogando num computador", lista.value);
        lista.value = "Jogando na calculadora";
        // Choosing the calculator label applies quality 1 and stores it.
        qualidade.UpdateQuality();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
        // A label that matches nothing changes nothing.
        lista.value = "Jogando no relogio";
        qualidade.UpdateQuality();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
    }

    [Fact]
    public void VolumeSlidersShowSaveAndApplyTheVolumes()
    {
        // On the first run, before FirstInit writes them, the volumes are full.
        Novo<UpdateMusicSettings>();
        Engine.Step();
        Assert.Contains("SFX volume 1", Saida);
        Assert.Contains("music volume 1", Saida);
        PlayerPrefs.SetFloat("Music", 0.4f);
        PlayerPrefs.SetFloat("SFX", 0.8f);
        UISlider musica = Novo<UISlider>();
        VolumeMusicSlider volumeMusica = musica.gameObject.AddComponent<VolumeMusicSlider>();
        // This slider is tied to Music; the other, left at the default, to SFX.
        volumeMusica.isMusic = true;
        UISlider sfx = Novo<UISlider>();
        VolumeMusicSlider volumeSfx = sfx.gameObject.AddComponent<VolumeMusicSlider>();
        Novo<UpdateMusicSettings>();
        Engine.Step();
        // The sliders take the stored 0.4 and 0.8, and the printed volumes show them applied.
        Assert.Equal(0.4f, musica.value);
        Assert.Equal(0.8f, sfx.value);
        Assert.Contains("SFX volume 0.8", Saida);
        Assert.Contains("music volume 0.4", Saida);
        musica.value = 0.7f;
        // Each UpdatePPrefs writes its slider's value to its key and applies it at once.
        volumeMusica.UpdatePPrefs();
        sfx.value = 0.2f;
        volumeSfx.UpdatePPrefs();
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Music"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SFX"));
        Assert.Contains("music volume 0.7", Saida);
        Assert.Contains("SFX volume 0.2", Saida);
    }

    [Fact]
    public void AnthemsPlayInTurnSkippedByAKeyOrEndedByThemselves()
    {
        Carrega("HinoAlemanha");
        Segundos(0.2f);
        Assert.Contains("plays NarHinoAlemanha", Saida);
        // Space skips the German anthem: within two frames the Brazilian one is loaded.
        Input.Press("space");
        Engine.Step();
        Engine.Step();
        Assert.Equal("HinoBrasil", Application.loadedLevelName);
        // Left alone, the Brazilian anthem lasts between about 63 and 63.3 seconds before the
        // match loads.
        Segundos(63);
        Assert.Contains("plays NarHinoBrasil", Saida);
        Assert.Equal("HinoBrasil", Application.loadedLevelName);
        Segundos(0.3f);
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void MostrarConquistaShowsTheGotOrTheNotGotObject()
    {
        PlayerPrefs.SetInt("AiNao", 1);
        MostrarConquista tenho = Mostrar("AiNao"), naoTenho = Mostrar("Realismo");
        Engine.Step();
        // AiNao, stored as 1, shows its tem object; Realismo, never stored, shows naotem instead.
        Assert.True(tenho.tem.activeSelf);
        Assert.False(tenho.naotem.activeSelf);
        Assert.False(naoTenho.tem.activeSelf);
        Assert.True(naoTenho.naotem.activeSelf);
    }

    /// <summary>
    /// Builds a display for one achievement with fresh tem and naotem objects, both active until
    /// its first frame.
    /// </summary>
    static MostrarConquista Mostrar(string conquista)
    {
        MostrarConquista m = Novo<MostrarConquista>();
        m.Conquista = conquista;
        m.tem = new GameObject("tem");
        m.naotem = new GameObject("naotem");
        return m;
    }

    [Fact]
    public void TutorialStaysTenSecondsOnTheFirstRunAndClosesAtOnceLater()
    {
        // On a first run the tutorial stays up for ten seconds: still shown after 9.9, closed by
        // 10.1.
        CloseTutorial primeira = Novo<CloseTutorial>();
        Segundos(9.9f);
        Assert.True(primeira.gameObject.activeSelf);
        Segundos(0.2f);
        Assert.False(primeira.gameObject.activeSelf);
        CloseTutorial depois = Novo<CloseTutorial>();
        Engine.Step();
        Assert.False(depois.gameObject.activeSelf);
    }

    [Fact]
    public void FechaClosesTheTutorialAndStopsItsTimer()
    {
        CloseTutorial painel = Novo<CloseTutorial>();
        Engine.Step();
        painel.Fecha();
        Assert.False(painel.gameObject.activeSelf);
        // Reopened by hand, it stays open past the ten seconds, so Fecha also stopped the timer.
        painel.gameObject.SetActive(true);
        Segundos(11);
        Assert.True(painel.gameObject.activeSelf);
    }

    [Fact]
    public void HintsFadeAfterEightSecondsAndShowWhileThePlayerIsInside()
    {
        // The hint sprite with EscondeControles fades, and a trigger area has a child text that
        // shows only while the Player-tagged object is inside.
        SpriteRenderer controles = Novo<SpriteRenderer>();
        controles.gameObject.AddComponent<EscondeControles>();
        DemoTextFade demo = Novo<DemoTextFade>();
        demo.gameObject.AddComponent<Collider>().isTrigger = true;
        GameObject texto = new GameObject("texto");
        texto.transform.parent = demo.transform;
        texto.AddComponent<TextMesh>();
        Renderer textoVisivel = texto.AddComponent<Renderer>();
        GameObject jogador = new GameObject("jogador");
        jogador.tag = "Player";
        jogador.AddComponent<Collider>();
        jogador.AddComponent<Rigidbody>().isKinematic = true;
        // Starting ten units away, outside the trigger, the text is hidden; moving to the origin
        // shows it and moving back hides it.
        jogador.transform.position = V(10, 0);
        Engine.Step();
        Assert.False(textoVisivel.enabled);
        jogador.transform.position = V(0, 0);
        Engine.Step();
        Assert.True(textoVisivel.enabled);
        jogador.transform.position = V(10, 0);
        Engine.Step();
        Assert.False(textoVisivel.enabled);
        // After three frames and 7.8 seconds the sprite is still opaque; two seconds more and it
        // is disabled.
        Segundos(7.8f);
        Assert.Equal(1, controles.color.a);
        Segundos(2);
        Assert.False(controles.enabled);
    }

    [Fact]
    public void CreditsLinksOpenEachSite()
    {
        OpenWebsite links = Novo<OpenWebsite>();
        links.OpenMelteRen();
        links.OpenIxriZo();
        // Each link method prints an OpenURL line for its own site.
        Assert.Contains("OpenURL http://www.sound-studio.example/", Saida);
        Assert.Contains("OpenURL http://www.portfolio.example/", Saida);
    }

    [Fact]
    public void ViewportFitsItsCameraToTwoPoints()
    {
        Camera principal = Novo<Camera>("MainCamera");
        Camera camera = Novo<Camera>();
        UIViewport viewport = camera.gameObject.AddComponent<UIViewport>();
        viewport.topLeft = new GameObject("topLeft").transform;
        viewport.topLeft.position = new Vector3(-2, 3, 0);
        viewport.bottomRight = new GameObject("bottomRight").transform;
        viewport.bottomRight.position = new Vector3(1, -1, 0);
        Engine.Step();
        // 768 pixels show 10 units: the points land at (358.4, 614.4) and (588.8, 307.2) on 1024 x 768.
        Assert.Equal(0.35, camera.rect.x, 4);
        Assert.Equal(0.4, camera.rect.y, 4);
        Assert.Equal(0.225, camera.rect.width, 4);
        Assert.Equal(0.4, camera.rect.height, 4);
        // The orthographic size comes out equal to the rect's height, 0.4.
        Assert.Equal(0.4, camera.orthographicSize, 4);
    }
}
