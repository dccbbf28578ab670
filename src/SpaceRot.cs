/*
 * Intro sequence. Scene 2 loads in the background while this object fades in from black, rotates
 * and moves. It then fades back to black and lets the loaded scene activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SpaceRot : MonoBehaviour {

  AsyncOperation async;

  void Start () {
    async = SceneManager.LoadSceneAsync(2, LoadSceneMode.Single);
    // The loaded scene is held back until LoadMain releases it after the fade-out.
    async.allowSceneActivation = false;

    GameObject.Find("Black").GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 0f), 2);
    transform.DORotate(new Vector3(0, 0, 5), 12f);
    transform.DOMoveZ(1f, 8).OnComplete(Fade);
    Camera.main.GetComponent<AudioSource>().DOFade(0f, 3).SetDelay(6);
  }

  void Fade() {
    GameObject.Find("Black").GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 2).OnComplete(LoadMain);
  }

  void LoadMain() {
    async.allowSceneActivation = true;
  }

  void Update () {

  }
}
