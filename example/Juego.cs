// The engine's part: builds the start screen and the levels from the scripts, then plays them
// from one command a line on standard input, printing what the screen would show.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Juego
{
    /// <summary>
    /// These are set on each level build and left alone when scene 0 loads, so after a return to
    /// the start screen they still point at objects no longer in the scene.
    /// </summary>
    public static GameObject nave, camara, obstaculo, fxColision, menuPause;
    public static ParticleSystem particulasMotor, particulasExito;
    // The stand-in ad service's game ID; a real build takes the ads account's.
    const string idJuegoAnuncios = "1000000";

    public static void Iniciar()
    {
        Host.Reset();
        SceneManager.sceneCountInBuildSettings = 3;
        // Reset comes first because the scene list, pending Invokes, time, input and ad state are
        // all static, and build must be set before LoadScene(0), which calls it at once.
        SceneManager.build = ConstruirEscena;
        SceneManager.LoadScene(0);
    }

    static void ConstruirEscena(int indice)
    {
        if (indice == 0)
        {
            new GameObject("PantallaInicio", typeof(Interface));
            return;
        }
        // Tests find the ship by its Player tag, and the BAKE object stands for the visible model:
        // it counts as gone once it is deactivated or removed.
        nave = new GameObject("Nave", typeof(Rigidbody), typeof(AudioSource), typeof(ControlMovimiento), typeof(ColisionesControl)) { tag = "Player" };
        new GameObject("Modelo") { tag = "BAKE" };
        fxColision = new GameObject("FXcolision") { activeSelf = false };
        menuPause = new GameObject("MenuPause") { activeSelf = false };
        camara = new GameObject("Camara", typeof(CamaraFollow));
        new GameObject("BotonImpulso", typeof(BotonImpulso));
        obstaculo = new GameObject("Obstaculo", typeof(Oscilador));
        GameObject anuncios = new GameObject("Anuncios", typeof(Intersticial), typeof(Recompensado));
        particulasMotor = new GameObject("ParticulasMotor", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        particulasExito = new GameObject("ParticulasExito", typeof(ParticleSystem)).GetComponent<ParticleSystem>();

        // SetField looks each field up by exact name, private ones included; a misspelt name makes
        // GetField return null and SetValue throw.
        ControlMovimiento control = nave.GetComponent<ControlMovimiento>();
        foreach (string sonido in new[] { "SonidoMotor", "Exito", "Muerte" })
            Host.SetField(control, sonido, new AudioClip { name = sonido });
        Host.SetField(control, "ParticulasMotor", particulasMotor);
        Host.SetField(control, "ParticulasExito", particulasExito);
        Host.SetField(nave.GetComponent<ColisionesControl>(), "FXcolision", fxColision);
        Host.SetField(nave.GetComponent<ColisionesControl>(), "MenuPause", menuPause);
        Host.SetField(anuncios.GetComponent<Intersticial>(), "secuenciaFinalJuego", nave);
        Host.SetField(anuncios.GetComponent<Recompensado>(), "funcionReinicio", nave);
        Host.SetField(anuncios.GetComponent<Intersticial>(), "gameID", idJuegoAnuncios);
        Host.SetField(anuncios.GetComponent<Recompensado>(), "gameID", idJuegoAnuncios);
    }

    public static void Ejecutar(string linea)
    {
        // Runs of spaces are skipped, and a blank line becomes the empty command, which falls to
        // the unknown-command message; a missing argument throws.
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (partes.Length == 0 ? "" : partes[0])
        {
            case "inicio":
                // Thanks to ?., a command is a no-op when its object is absent or inactive, such
                // as inicio during a level.
                Object.FindObjectOfType<Interface>()?.PantallaInicio();
                break;
            case "impulso":
                Object.FindObjectOfType<BotonImpulso>()?.OnPointerDown(new PointerEventData());
                break;
            case "soltar":
                Object.FindObjectOfType<BotonImpulso>()?.OnPointerUp(new PointerEventData());
                break;
            case "eje":
                Input.axes[partes[1]] = float.Parse(partes[2]);
                break;
            case "inclinar":
                Input.acceleration = new Vector3(float.Parse(partes[1]), 0, 0);
                break;
            case "frames":
                // Each frame adds Time.deltaTime (0.02) to Time.time, so frames 50 advances one
                // second; a zero or negative count runs nothing.
                for (int i = int.Parse(partes[1]); i > 0; i--)
                    Host.RunFrame();
                break;
            case "mover":
                nave.transform.position = new Vector3(float.Parse(partes[1]), float.Parse(partes[2]), float.Parse(partes[3]));
                break;
            case "choque":
                // The other body is a new GameObject, so it joins the scene list and stays there
                // until the next scene load; only its tag varies.
                nave.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Otro") { tag = partes[1] } });
                break;
            case "anuncio":
                // The name is case-sensitive, and any word other than Finished, Skipped or Failed
                // throws.
                Advertisement.nextResult = Enum.Parse<ShowResult>(partes[1]);
                break;
            case "recompensado":
                Object.FindObjectOfType<Recompensado>()?.ShowRewardedVideo();
                break;
            case "intersticial":
                Object.FindObjectOfType<Intersticial>()?.ShowInterstitial();
                break;
            default:
                Console.WriteLine("Comando desconocido: " + linea);
                break;
        }
    }

    static string SiNo(bool valor) => valor ? "si" : "no";

    public static string Pantalla()
    {
        int escena = SceneManager.GetActiveScene().buildIndex;
        if (escena == 0)
            return "escena 0: pantalla de inicio";
        return $"escena {escena}: nave posicion {nave.transform.position} rotacion {nave.transform.eulerAngles} fuerza {nave.GetComponent<Rigidbody>().relativeForce}"
            + $" | camara {camara.transform.position} | obstaculo {obstaculo.transform.position}"
            + $" | motor sonido {SiNo(nave.GetComponent<AudioSource>().isPlaying)} particulas {SiNo(particulasMotor.isPlaying)}"
            + $" | FXcolision {SiNo(fxColision.activeSelf)} MenuPause {SiNo(menuPause.activeSelf)} modelo {SiNo(GameObject.FindGameObjectWithTag("BAKE") != null)}";
    }

    static void Main()
    {
        Iniciar();
        Console.WriteLine(Pantalla());
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + linea);
            Ejecutar(linea);
            Console.WriteLine(Pantalla());
        }
    }
}
