using UnityEngine;

/// <summary>
/// Loading bar on the preloader. Main.finished enables it; it then fills bar over the 3 s of
/// the loading sequence.
/// </summary>
public class PreloadSceneProgressBar : MonoBehaviour {
	public UISprite bar;
	float elapsed;

	void Update () {
		elapsed += Time.deltaTime;
		bar.fillAmount = Mathf.Clamp (elapsed / 3f, 0, 1);
	}
}
