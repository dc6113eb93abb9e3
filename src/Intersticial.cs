/*
 * Shows an interstitial Unity Ads video on the video placement, then runs the death sequence of
 * the ColisionesControl on secuenciaFinalJuego. Start initializes ads with gameID and caches that
 * component, so ShowInterstitial needs Start to have run. Whether the ad finishes, is skipped,
 * fails or is not ready, the flow ends in SecuenciaMuerte.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Intersticial : MonoBehaviour
{

    string placementID = "video";
    [SerializeField] private string gameID;

    [SerializeField] private GameObject secuenciaFinalJuego;

    private ColisionesControl  menuPrincipal;

    

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameID);

        // Cached here because both ShowInterstitial and the result callback call SecuenciaMuerte
        // on it.
        menuPrincipal = secuenciaFinalJuego.GetComponent<ColisionesControl>();
    }

    public void ShowInterstitial()
    {
        ShowOptions options = new ShowOptions();
        // The SDK calls HandleShowResult once a shown ad closes.
        options.resultCallback = HandleShowResult;
       
        
        // When no ad is ready, nothing is shown and no callback runs, so SecuenciaMuerte is called
        // here.
        if(Advertisement.IsReady(placementID))
        {
            Advertisement.Show(placementID, options);
            print("INTERSTITIAL - Video abierto.");
        }
        else
        {
            print("El Intersticial aun no esta listo.");
            menuPrincipal.SecuenciaMuerte();
        }

    }

    void HandleShowResult(ShowResult result)
    {
        // Every outcome leads to SecuenciaMuerte; the branches differ only in their log message.
        if(result == ShowResult.Finished)
        {
            print("INTERSTITIAL - Video cerrado.");
            menuPrincipal.SecuenciaMuerte();

        }
        else if(result == ShowResult.Skipped)
        {
            print("INTERSTITIAL - Video salteado.");
            menuPrincipal.SecuenciaMuerte();
        }
        else if(result == ShowResult.Failed)
        {
            print("INTERSTITIAL - Falla al cargar el video.");
            menuPrincipal.SecuenciaMuerte();
        }
        
    }


}
