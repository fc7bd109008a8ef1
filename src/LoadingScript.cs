/*
 * Loads a scene by name in the background while showing the loading overlay and a progress bar.
 * SceneSelect starts the coroutine, which polls the AsyncOperation once per frame until it is
 * done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LoadingScript : MonoBehaviour {

    private AsyncOperation sync;
    public Slider slide;
    public GameObject loadingBg;

    public void SceneSelect(string level)
    {
        loadingBg.SetActive(true);
        StartCoroutine(LoadScene(level));
    }

    IEnumerator LoadScene(string level)
    {
        sync = SceneManager.LoadSceneAsync(level);
        
        while(!sync.isDone)
        {
            // Async load progress stops at 0.9 until the scene activates, so dividing by 0.9 maps
            // it onto 0 to 1. For example, a progress of 0.45 shows as 0.5.
            slide.value = sync.progress / 0.9f;
            yield return null;
        }
    }
}
