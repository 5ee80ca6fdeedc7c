// Stand-in for the NGUI interface kit: only the members the scripts call. Nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1;
}

// The fade's time is not modelled: playing sets the alpha of the panel on this GameObject at once.
public class TweenAlpha : MonoBehaviour {
	public float from = 0;
	public float to = 1;

	public void PlayForward () { GetComponent<UIPanel> ().alpha = to; }

	public void PlayReverse () { GetComponent<UIPanel> ().alpha = from; }
}
