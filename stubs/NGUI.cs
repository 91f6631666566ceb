// Stands in for the parts of NGUI 3.x the game calls: widgets are plain holders of what they show
// (nothing is drawn); UIEventListener turns an OnClick message into its onClick delegate;
// TypewriterEffect reveals its label's text at charsPerSecond and then removes itself.
using UnityEngine;

public class UIRect : MonoBehaviour {
	float a = 1;

	public float alpha { get { return a; } set { a = value < 0 ? 0 : value > 1 ? 1 : value; } }
}

public class UIWidget : UIRect {
	public int depth;
	public Color color = Color.white;

	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	float fill = 1;

	public string spriteName;
	public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
}

public class UIPanel : UIRect {
	public int depth;
}

public class UIInput : MonoBehaviour {
	public string value = "";
}

public class UIScrollView : MonoBehaviour { }

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go) {
		var listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick() { if (onClick != null) onClick(gameObject); }
}

public class UICamera : MonoBehaviour {
	// The widget under the pointer or finger; the host sets it (Host.Tap).
	public static GameObject hoveredObject;
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) { if (go) go.SetActive(state); }
}

public class TypewriterEffect : MonoBehaviour {
	public int charsPerSecond = 20;
	UILabel label;
	string full, shown;
	float elapsed;

	void Update() {
		if (label == null) label = GetComponent<UILabel>();
		if (label == null) return;
		if (label.text != shown) { full = label.text; elapsed = 0; }
		elapsed += Time.deltaTime;
		int count = System.Math.Min(full.Length, (int)(elapsed * charsPerSecond + 1e-3f));
		label.text = shown = full.Substring(0, count);
		if (count == full.Length) Destroy(this);
	}
}
