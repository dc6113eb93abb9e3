/*
 * Offers a rewarded Unity Ads video on the rewardedVideo placement. The current level reloads,
 * through the ColisionesControl on funcionReinicio, only when the video is watched to the end.
 * Start must run first to initialize ads and cache that component.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Recompensado : MonoBehaviour
{
    string placementID = "rewardedVideo";
    [SerializeField] private string gameID;
    [SerializeField] private GameObject funcionReinicio;

    private ColisionesControl  reinicio;

    

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameID);

        reinicio = funcionReinicio.GetComponent<ColisionesControl>();
    }

    public void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        
        if(Advertisement.IsReady(placementID))
        {
            Advertisement.Show(placementID, options);
            print("REWARDED - Video abierto.");
        }
        else
        {
            // With no ad ready, nothing is shown, no callback runs and no reload happens.
            print("El Video Recompensado aun no esta listo.");
        }

    }

    void HandleShowResult(ShowResult result)
    {
         if(result == ShowResult.Finished)
        {
            print("REWARDED - Recompensado.");
            // Only a finished video earns the reload; skipped or failed videos just log and leave
            // the game as it is.
            reinicio.SecuenciaRecargaNivel();
        }
        else if(result == ShowResult.Skipped)
        {
            print("REWARDED - Video salteado.");
        }
        else if(result == ShowResult.Failed)
        {
            print("REWARDED - Falla al cargar el video.");
        }
        
    }

}
