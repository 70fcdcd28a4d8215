using UnityEngine;

/// <summary>
/// Called at the end of the loading animation; only then may the preloaded scene activate, so the
/// bar finishes first.
/// </summary>
public class LoadingFinish : MonoBehaviour
{
    // 結束時的切換點
    public void loadingFinish()
    {
        STARTtoGame.tag_Scene.allowSceneActivation = true;
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
