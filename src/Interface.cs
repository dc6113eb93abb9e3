/*
 * A UI hook that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interface : MonoBehaviour
{
  
    public void PantallaInicio()
    {
        SceneManager.LoadScene(1);
    }
}
