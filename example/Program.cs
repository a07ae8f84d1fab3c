// The start: does the engine's part for the game's scripts. It builds each level that the game
// loads, in code, with the fields the editor would set, presses the keys and makes the clicks of a
// user, and steps the frame loop. What happens is printed by the scripts and the stand-ins.
// dotnet run --project example -- [seconds of play] [name for the leaderboard] [short]
using System;
using Object = UnityEngine.Object;
using System.Globalization;
using UnityEngine;

public static class Program
{
    static void Main(string[] args)
    {
        // The play time is parsed with the invariant culture, so "1.5" means one and a half
        // seconds on any locale; 90 s is the default when no argument is given.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 90;
        string name = args.Length > 1 ? args[1] : "Torcedor";
        // The short run applies only when the third argument is exactly "short".
        bool shortRun = args.Length > 2 && args[2] == "short";

        // The hook must be set before the first LoadLevel, because loading only records the name
        // and the scene is built from this hook at the end of a later Step.
        Engine.BuildLevel = Build;
        // Nothing exists yet: the menu is built at the end of the first Step below, so its scripts
        // wake on the frame after that.
        Application.LoadLevel("MainMenu");
        // At the fixed 0.02 s per frame, 50 frames is one second of play.
        Engine.Step(50);
        Debug.Log("* click Play");
        // The click is made by calling the button's handler directly on the menu script found in
        // the scene.
        Object.FindObjectOfType<MainMenu>().StartJogo();
        Engine.Step(100);
        Debug.Log("* press a key during the German anthem");
        // A pressed key lasts only until the end of the next Step, which clears it, so exactly one
        // frame sees it.
        Input.Press("space");
        Engine.Step();
        Engine.Step(100);
        // Without "short", nothing is pressed and the loop below steps for as long as the scripts
        // take to load the level named Game.
        if (shortRun)
        {
            Debug.Log("* press a key during the Brazilian anthem");
            Input.Press("space");
        }
        while (Application.loadedLevelName != "Game") Engine.Step();

        Debug.Log("* the match, " + seconds + " s");
        // Camera.main finds the camera that BuildGame tags MainCamera.
        CameraFollow cf = Camera.main.GetComponent<CameraFollow>();
        Transform player = cf.Player.transform;
        // The match lasts seconds divided by 0.02 frames, so about 4500 frames for the 90 s
        // default.
        for (int f = 0; f < seconds / Time.deltaTime; f++)
        {
            // Whenever play waits for Brazil's touch, the player walks onto the ball.
            if (!cf.BolaPG.BrasilTocou)
            {
                // The walk covers at most 5 units a second, 0.1 a frame, and never overshoots.
                // Starting 6 units from the ball, the player's and the ball's trigger boxes
                // overlap once less than one unit separates them on z, after about 50 frames.
                Vector3 to = cf.BolaPG.transform.position - player.position;
                player.position = player.position + to.normalized * Math.Min(to.magnitude, 5 * Time.deltaTime);
            }
            Engine.Step();
        }

        Debug.Log("* click Send as " + name);
        nguidreamloSEND form = Object.FindObjectOfType<nguidreamloSEND>();
        // The name is written into the form's label, where a user would type it.
        form.GetComponent<UILabel>().text = name;
        form.SendScore();
        Engine.Step();
        // The German count is a float field, so it prints in float form.
        Debug.Log("Alemanha " + cf.GolsDaAlemanhaTrue + " x " + cf.GolsDoBrasil + " Brasil");
    }

    /// <summary>
    /// Every object stands on y = 0. The parent is set before the position, and the position given
    /// is the object's world position.
    /// </summary>
    static GameObject Obj(string name, float x, float z, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    /// <summary>
    /// The trigger flag decides whether overlaps raise trigger messages or collision messages in
    /// the engine's physics step.
    /// </summary>
    static Collider Box(GameObject g, float x, float y, float z, bool trigger)
    {
        Collider c = g.AddComponent<Collider>();
        c.size = new Vector3(x, y, z);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// The engine calls this after clearing the old level. A name that is not listed here gives an
    /// empty scene.
    /// </summary>
    public static void Build(string level)
    {
        if (level == "MainMenu")
        {
            Obj("Achievements", 0, 0).AddComponent<Achievements>();
            Obj("narracao", 0, 0).AddComponent<narracao>();
            Obj("FirstInit", 0, 0).AddComponent<FirstInit>();
            Obj("UpdateMusicSettings", 0, 0).AddComponent<UpdateMusicSettings>();
            Obj("MainMenu", 0, 0).AddComponent<MainMenu>();
            Fade(true);
        }
        else if (level == "HinoAlemanha" || level == "HinoBrasil")
        {
            // The same anthem script serves both levels; only its Brasil flag differs.
            Obj("Hino", 0, 0).AddComponent<TocaOHino>().Brasil = level == "HinoBrasil";
        }
        else if (level == "Game")
        {
            BuildGame();
        }
    }

    static void Fade(bool comecaPreto)
    {
        GameObject g = Obj("Fade", 0, 0);
        g.AddComponent<GUITexture>();
        g.AddComponent<SceneFadeInOut>().ComecaPreto = comecaPreto;
    }

    // The pitch runs along z: Brazil's goal at +30, where the Germans attack, Germany's at -30.
    static void BuildGame()
    {
        Fade(false);
        Obj("HUDText", 0, 0, "HUDTEXT").AddComponent<HUDText>();
        Obj("Tutorial", 0, 0).AddComponent<CloseTutorial>();
        GameObject hint = Obj("Controles", 0, 0);
        hint.AddComponent<SpriteRenderer>();
        hint.AddComponent<EscondeControles>();
        GameObject barreira = Obj("Barreira", 0, 3);

        // ShootBall reacts only to colliders tagged "Pickup", so this tag is how the player
        // recognises the ball.
        GameObject bola = Obj("Bola", 0, 0, "Pickup");
        // Each physics frame multiplies the ball's velocity by 1 - 1 × 0.02, so it loses 2% per
        // frame.
        bola.AddComponent<Rigidbody>().drag = 1;
        Box(bola, 1, 1, 1, false);
        PulaProGol pg = bola.AddComponent<PulaProGol>();
        pg.OutsideObject = bola;
        pg.InsideObject = Obj("BolaModelo", 0, 0, "Untagged", bola);
        pg.GolDoBrasil = Goal("GolDoBrasil", 30, false);
        pg.GolAlemao = Goal("GolAlemao", -30, true);
        // All three places lie on the Germany-goal half of the pitch, at negative z.
        pg.RandomPlaces = new[] { Obj("Lugar", -8, -10), Obj("Lugar", 8, -10), Obj("Lugar", 0, -16) };

        GameObject jogador = Obj("Jogador", 0, -6, "Player");
        Box(jogador, 1, 2, 1, true);
        jogador.AddComponent<ShootBall>().grabBox = Obj("GrabBox", 0, -5, "Untagged", jogador);
        jogador.AddComponent<Animator>();
        jogador.AddComponent<PedeFalta>();

        // The MainCamera tag is what Camera.main searches for.
        GameObject camera = Obj("Main Camera", 0, -40, "MainCamera");
        camera.AddComponent<Camera>();
        CameraFollow cf = camera.AddComponent<CameraFollow>();
        cf.Player = jogador;
        cf.BolaPG = pg;
        cf.BarreiraEsperaChuteBrasil = barreira;

        // The attack spots are at z 20 to 24, in front of Brazil's goal at +30.
        GameObject[] ataque = { Obj("Ataque", -6, 20), Obj("Ataque", 6, 20), Obj("Ataque", 0, 24) };
        pg.Alemaes = new[] { Alemao(-5, 8, pg, ataque), Alemao(5, 8, pg, ataque), Alemao(0, 14, pg, ataque) };
        pg.Argentinos = new AlemaoAI[0];
        // The first German is made the ball carrier and given the ball as its target.
        pg.boleiro = pg.Alemaes[0];
        pg.boleiro.boleiro = true;
        pg.boleiro.target = bola;

        Brasileiro(-8, -5, pg);
        Brasileiro(8, -5, pg);
        GameObject cone = Obj("Cone", 4, 3, "Cone");
        cone.AddComponent<Rigidbody>();
        Box(cone, 1, 1, 1, false);
        cone.AddComponent<ConeConquista>();

        Obj("dreamlo", 0, 0).AddComponent<dreamloLeaderBoard>();
        GameObject form = Obj("Nome", 0, 0);
        form.AddComponent<UILabel>();
        nguidreamloSEND send = form.AddComponent<nguidreamloSEND>();
        send.Enviar = Obj("Enviar", 0, 0);
        send.Enviado = Obj("Enviado", 0, 0);
        // The "sent" object starts inactive, so its scripts get no messages until it is activated.
        send.Enviado.SetActive(false);
    }

    static GameObject Goal(string name, float z, bool brasil)
    {
        GameObject gol = Obj(name, 0, z);
        // Each goal is an 8 × 4 × 2 trigger box centred on the goal line.
        Box(gol, 8, 4, 2, true);
        gol.AddComponent<Gol>().Brasil = brasil;
        gol.AddComponent<BalancaREde>().RedeAnimator = Obj("Rede", 0, z, "Untagged", gol).AddComponent<Animator>();
        return gol;
    }

    static AlemaoAI Alemao(float x, float z, PulaProGol pg, GameObject[] ataque)
    {
        GameObject g = Obj("Alemao", x, z, "Enemy");
        g.AddComponent<Rigidbody>();
        Box(g, 1, 2, 1, false);
        g.AddComponent<CharacterMotor>();
        // The attack box sits one unit ahead in z and is 2 units on each side. TriggerParent
        // records what enters it.
        GameObject bounds = Obj("AttackBounds", x, z + 1, "Untagged", g);
        Box(bounds, 2, 2, 2, true);
        bounds.AddComponent<TriggerParent>();
        AlemaoAI ai = g.AddComponent<AlemaoAI>();
        ai.attackBounds = bounds;
        ai.animatorController = g.AddComponent<Animator>();
        ai.Bola = pg.gameObject;
        ai.BolaPG = pg;
        // This point is four units behind the German on z.
        ai.AtrasJogador = Obj("AtrasJogador", x, z - 4, "Untagged", g);
        ai.AtacantePositions = ataque;
        ai.GolDoBrasil = pg.GolDoBrasil;
        ai.kickspeed = 8;
        return ai;
    }

    /// <summary>
    /// Brazilians get no collider, so they raise no trigger or collision messages.
    /// </summary>
    static void Brasileiro(float x, float z, PulaProGol pg)
    {
        GameObject g = Obj("Brasileiro", x, z);
        g.AddComponent<Rigidbody>();
        g.AddComponent<CharacterMotor>();
        BrasileiroAI ai = g.AddComponent<BrasileiroAI>();
        ai.animatorController = g.AddComponent<Animator>();
        ai.BolaPG = pg;
    }
}
