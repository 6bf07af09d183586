/*
 * Routes scene changes through a scene named "Loading". ChangeScene stores the target name in a
 * static field and then loads that scene. The LoadingScreen instance in the Loading scene reads
 * the field in Start and loads the target asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {

    public static string targetSceneName;

	
	// Use this for initialization
	void Start () {
        StartCoroutine(LoadNextScene());
	}


    public static void ChangeScene(string name)
    {
        targetSceneName = name;
        SceneManager.LoadScene("Loading");
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The load begins with activation held back. After 0.1 seconds activation is allowed, so the
    /// target replaces this scene as soon as its loading finishes, however long that takes.
    /// </summary>
    IEnumerator LoadNextScene()
    {
        AsyncOperation _asyncOperation;
        _asyncOperation = SceneManager.LoadSceneAsync(targetSceneName);
        _asyncOperation.allowSceneActivation = false;

        yield return new WaitForSeconds(0.1f);

        _asyncOperation.allowSceneActivation = true;
    }
}
