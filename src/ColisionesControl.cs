/*
 * Turns the player's collisions into game flow. A Finish-tagged hit plays the success effects and
 * loads the next scene after a delay. Any tag other than Friendly plays the crash effects and
 * opens the pause menu. Effects reach the movement script's FinalNivel and MuerteJugador through
 * SendMessage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ColisionesControl : MonoBehaviour
{

    [SerializeField] private float retardo = 1f;
    [SerializeField] private GameObject FXcolision;
    /// <summary>
    /// Cleared by the first Finish or crash hit, so any later collision is ignored.
    /// </summary>
    private bool estadoJugando = true;
    [SerializeField] private GameObject MenuPause;
  
    void OnCollisionEnter(Collision collision)
    {
        if(estadoJugando)
        {
            switch(collision.gameObject.tag)
            {
                case "Friendly":
                break;
                case "Finish":
                    SecuenciaFinalNivel();
                    //  Desactivar Controles
                    estadoJugando = false;
                break;
                default:
                    SecuenciaPause();
                    //  Desactivar Controles
                    estadoJugando = false;
                break;
            }
        }     
    }
    private void SecuenciaFinalNivel()
    {
        SendMessage("FinalNivel");
        // The named call waits retardo seconds so the success effects can play before the next
        // scene replaces this one.
        Invoke("SecuenciaSiguienteNivel", retardo);
    }
       /// <summary>
       /// Called by Intersticial after the ad flow; hides the pause menu, replays the crash effects
       /// and returns to scene 0.
       /// </summary>
       public void SecuenciaMuerte()
    {
        MenuPause.SetActive(false);
        FXcolision.SetActive(true);
        SendMessage("MuerteJugador");
        SecuenciaReinicio();
    }
    private void SecuenciaSiguienteNivel()
    {
        int indice;

        indice = SceneManager.GetActiveScene().buildIndex + 1;

        // Wraps after the last scene: with 3 scenes, index 2 gives 3, which equals the count and
        // becomes 0.
        if(indice == SceneManager.sceneCountInBuildSettings)
            indice = 0;

        SceneManager.LoadScene(indice);
    }
     private void SecuenciaReinicio()
    {   
        SceneManager.LoadScene(0);
    }
     private void SecuenciaPause()
    {
        FXcolision.SetActive(true);
        SendMessage("MuerteJugador");
        MenuPause.SetActive(true);
    }

    public void SecuenciaRecargaNivel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    
    
}
