/*
 * Flies the player's rocket from keyboard, device tilt and the on-screen thrust button. While
 * controls are active, each frame it rotates about its local x axis. While thrust is held, it also
 * pushes along local up with engine sound and particles. FinalNivel and MuerteJugador are reached
 * by SendMessage from ColisionesControl. FinalNivel freezes input through SubiendoNivel and
 * MuerteJugador through ControlesActivos, and both destroy the BAKE-tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlMovimiento : MonoBehaviour
{  
    
    [SerializeField] private float AceleracionVertical = 100f;
    [SerializeField] private float  AceleracionRotacion = 300f;
    private bool ControlesActivos = true;
    protected Joystick joystick;
    protected BotonImpulso botonImpulso;
    private bool SubiendoNivel;
    private AudioSource audioSource;

    [SerializeField] private AudioClip SonidoMotor;
    [SerializeField] private AudioClip Exito;
    [SerializeField] private AudioClip Muerte;
    [SerializeField] private ParticleSystem ParticulasMotor;
    [SerializeField] private ParticleSystem ParticulasExito;
    [SerializeField] private GameObject nave;

    // Start is called before the first frame update
    void Start()
    {
         // Takes the first BotonImpulso in the scene; ProcesarControles reads its Pressed flag
         // every frame.
         botonImpulso   = FindObjectOfType<BotonImpulso>();
        // Replaces any Inspector value with the BAKE-tagged object, which the death and finish
        // handlers destroy.
        nave = GameObject.FindGameObjectWithTag("BAKE"); 

        audioSource = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
       
       if(ControlesActivos)
       { 
            ProcesarControles();
        }
    }

    private void ProcesarControles()
    {
        if(!SubiendoNivel)
        {
            Rigidbody rigidBody;
            rigidBody = GetComponent<Rigidbody>();

            rigidBody.angularVelocity = Vector3.zero;   //  Evitar bug pseudofisicas
            
            //   Derecha/Izquierda
            transform.Rotate(-Vector3.left*(Input.GetAxis("Horizontal")+Input.acceleration.x)*AceleracionRotacion*Time.deltaTime); 

             //  Arriba/Abajo 
            if(botonImpulso.Pressed || Input.GetAxis("Vertical") > 0)                                                             //Arriba
            {  
                print(botonImpulso);
                // The force factor is 1 plus the vertical axis: the button alone gives
                // 100*deltaTime, and the up key at 1 gives 100*2*deltaTime.
                rigidBody.AddRelativeForce(Vector3.up*(1+Input.GetAxis("Vertical"))*AceleracionVertical*Time.deltaTime);               
                
                //  Cargar AUDIO
                if (!audioSource.isPlaying)
                {
                    // Starts only when the source is silent, so the clip is not restarted every
                    // frame; it replays on the next held frame after it ends.
                    audioSource.PlayOneShot(SonidoMotor);
                    ParticulasMotor.Play();
    
                }
                
            }
            else
            {
                audioSource.Stop();
                ParticulasMotor.Stop();

            }

        }  
    }
    
    private void MuerteJugador()
    {
       // Update stops calling ProcesarControles, so input, engine sound and particles no longer
       // change.
       ControlesActivos = false;
        
        //  Reproducir sonido
        audioSource.PlayOneShot(Muerte);
        //  Reproducir particulas
        ParticulasMotor.Stop();
        Destroy(nave);
    }

   private void FinalNivel()
   {
        // Update keeps running, but ProcesarControles skips its whole body, so physics alone moves
        // the rocket.
        SubiendoNivel = true;
        
        //  Reproducir sonido
        audioSource.PlayOneShot(Exito);
        //  Reproducir particulas
        ParticulasExito.Play();
        Destroy(nave);
    }
}
