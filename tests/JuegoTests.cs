/*
 * Plays the game through the same command strings Main reads, then checks the scene, ship, camera,
 * obstacle, sounds and ad outcomes. xUnit builds a new instance per test, so the constructor's
 * Iniciar gives each test a fresh scene, time, input and ad state. Most tests start with inicio to
 * load level 1 and frames 1 so the level's scripts run Start before any input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so tests never run side by side over the engine's static scene, time, input and ads.
public class JuegoTests
{
    public JuegoTests()
    {
        Juego.Iniciar();
    }

    static void Jugar(params string[] comandos)
    {
        foreach (string comando in comandos)
            Juego.Ejecutar(comando);
    }

    static int Escena => SceneManager.GetActiveScene().buildIndex;
    static AudioSource Audio => Juego.nave.GetComponent<AudioSource>();
    /// <summary>
    /// True while an active object tagged BAKE, the ship's model, is in the scene.
    /// </summary>
    static bool Modelo => GameObject.FindGameObjectWithTag("BAKE") != null;

    [Fact]
    public void PantallaInicioCargaElNivel1ConLaNave()
    {
        Jugar("inicio");
        Assert.Equal(1, Escena);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    [Fact]
    public void ImpulsoEmpujaHaciaArribaYSuTeclaLoDuplica()
    {
        // One frame with the button held gives an upward force of 2. After release, one frame with
        // Vertical at 1 takes it from 2 to 6, so the key pushes twice as hard. With both released,
        // the engine sound and particles stop.
        Jugar("inicio", "frames 1", "impulso", "frames 1");
        Assert.Equal(2f, Juego.nave.GetComponent<Rigidbody>().relativeForce.y, 3);
        Assert.True(Audio.isPlaying && Juego.particulasMotor.isPlaying);
        Jugar("soltar", "eje Vertical 1", "frames 1");
        Assert.Equal(6f, Juego.nave.GetComponent<Rigidbody>().relativeForce.y, 3);
        Jugar("eje Vertical 0", "frames 1");
        Assert.False(Audio.isPlaying || Juego.particulasMotor.isPlaying);
    }

    [Fact]
    public void EjeEInclinacionGiranLaNaveYElGiroFisicoSeAnula()
    {
        Jugar("inicio", "frames 1", "eje Horizontal 1", "inclinar -0.5");
        // This is set between frames to check that the frame zeroes it; Horizontal 1 with a tilt
        // of -0.5 together give 3 degrees on x in one frame.
        Juego.nave.GetComponent<Rigidbody>().angularVelocity = new Vector3(1, 2, 3);
        Jugar("frames 1");
        Assert.Equal(3f, Juego.nave.transform.eulerAngles.x, 3);
        Assert.Equal(Vector3.zero, Juego.nave.GetComponent<Rigidbody>().angularVelocity);
    }

    [Fact]
    public void CamaraSigueALaNave()
    {
        Jugar("inicio", "frames 1", "mover 1 2 3", "frames 1");
        Assert.Equal(new Vector3(1, 2, 3), Juego.camara.transform.position);
    }

    [Fact]
    public void ObstaculoSigueElSenoYConPeriodo0NoSeMueve()
    {
        // The 26 frames run Updates at times 0 to 0.50 in steps of 0.02, after which the obstacle
        // is expected at z 20.
        Jugar("inicio", "frames 26");
        Assert.Equal(20f, Juego.obstaculo.transform.position.z, 2);
        // Iniciar resets the engine so this half starts again at time 0; with periodo 0 the
        // obstacle must stay at the origin.
        Juego.Iniciar();
        Jugar("inicio");
        Host.SetField(Juego.obstaculo.GetComponent<Oscilador>(), "periodo", 0f);
        Jugar("frames 26");
        Assert.Equal(Vector3.zero, Juego.obstaculo.transform.position);
    }

    [Fact]
    public void ChoqueAbrePausaYSoloCuentaElPrimero()
    {
        // A Friendly contact changes nothing. The Roca contact shows the effect and pause menu and
        // hides the model. After it, input no longer moves the ship, and a later Finish neither
        // plays Exito nor changes level within 60 frames.
        Jugar("inicio", "frames 1", "choque Friendly");
        Assert.False(Juego.menuPause.activeSelf || Juego.fxColision.activeSelf || !Modelo);
        Jugar("choque Roca", "impulso", "eje Horizontal 1", "frames 1");
        Assert.True(Juego.fxColision.activeSelf && Juego.menuPause.activeSelf && !Modelo);
        Assert.Equal("Muerte", Audio.clip.name);
        Assert.Equal(0f, Juego.nave.transform.eulerAngles.x);
        Assert.Equal(0f, Juego.nave.GetComponent<Rigidbody>().relativeForce.y);
        Jugar("choque Finish", "frames 60");
        Assert.Equal("Muerte", Audio.clip.name);
        Assert.Equal(1, Escena);
    }

    [Fact]
    public void AterrizajePasaAlSiguienteNivelYDelUltimoAlInicio()
    {
        // After a landing the level is still 1 at 10 frames but 2 by 55; from level 2, the last,
        // the game returns to scene 0.
        Jugar("inicio", "frames 1", "choque Finish", "frames 10");
        Assert.True(Audio.clip.name == "Exito" && Juego.particulasExito.isPlaying);
        Assert.Equal(1, Escena);
        Jugar("frames 45");
        Assert.Equal(2, Escena);
        Jugar("choque Finish", "frames 55");
        Assert.Equal(0, Escena);
    }

    [Theory]
    [InlineData("Skipped")]
    [InlineData("Failed")]
    public void RecompensadoSoloRecargaSiSeVeEntero(string resultado)
    {
        Jugar("inicio", "frames 1", "choque Roca", "anuncio " + resultado, "recompensado");
        Assert.True(Juego.menuPause.activeSelf);
        Jugar("anuncio Finished", "recompensado");
        Assert.Equal(1, Escena);
        Assert.False(Juego.menuPause.activeSelf);
        Assert.True(Modelo);
    }

    [Theory]
    [InlineData("Finished", true)]
    [InlineData("Skipped", true)]
    [InlineData("Failed", true)]
    [InlineData("Finished", false)]
    public void IntersticialOcultaLaPausaYVuelveAlInicio(string resultado, bool listo)
    {
        Jugar("inicio", "frames 1", "choque Roca", "anuncio " + resultado);
        UnityEngine.Advertisements.Advertisement.isInitialized = listo;
        // The menu is kept before the ad because a level reload would point Juego.menuPause at a
        // new object.
        GameObject menu = Juego.menuPause;
        Jugar("intersticial");
        Assert.False(menu.activeSelf);
        Assert.Equal(0, Escena);
    }
}
