using UnityEngine;

[DisallowMultipleComponent]
public class Oscilador : MonoBehaviour
{
  
    [SerializeField] private Vector3 vectorMovimiento = new Vector3(20f,20f,20f);
    [SerializeField] private float periodo = 2f;           
    /// <summary>
    /// Overwritten every frame; the slider only shows the current point along the path.
    /// </summary>
    [Range(0,1)] [SerializeField] private float factorMovimiento; 
    Vector3 posicionInicial;

    // Start is called before the first frame update
    void Start()
    {
        posicionInicial = transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(periodo <= Mathf.Epsilon) {return;}  //  Evitar un NaN                                
        float ciclos = Time.time / periodo;

        const float tau = Mathf.PI*2;

        float senoCiclos = Mathf.Sin(ciclos*tau);

        // Maps the sine from [-1,1] to [0,1]: with periodo 2 at time 0.5, ciclos is 0.25, the sine
        // is 1, giving the full vectorMovimiento offset.
        factorMovimiento = senoCiclos/2f + 0.5f;

        Vector3 offset = vectorMovimiento*factorMovimiento;
        transform.position  = posicionInicial + offset;

    }
}
