using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Loads a scene asynchronously while showing loadingPanel, updating a slider and a percentage text
/// every frame until the load finishes; instance is set in Awake.
/// </summary>
public class Loading : MonoBehaviour
{
    public Slider slider;
    public Text progressText;

    public GameObject loadingPanel;
    public static Loading instance;

    private void Awake()
    {
        instance = this;
    }

    public void loadSceneLoading(string name)
    {
        StartCoroutine(LoadAsync(name));
    }

    IEnumerator LoadAsync(string name)
    {


        AsyncOperation operation = SceneManager.LoadSceneAsync(name);

        loadingPanel.SetActive(true);

        while (!operation.isDone)
        {
            // Unity's async progress stops at 0.9 until activation, so dividing by 0.9 maps it to
            // 0..1; e.g. 0.45 shows 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            progressText.text = (progress * 100f) +"%";

            yield return null;
        }
    }
}
