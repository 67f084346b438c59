// Stands in for the NGUI user-interface kit: widgets keep their text, sprite, alpha, size and anchors; no layout, no drawing.
// Clicks are delivered by the host, which sets UICamera.hoveredObject and sends OnClick/OnPress/OnDrag to the object;
// a UIButton then runs its onClick bindings.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	// One edge anchor: relative position on the target plus a pixel offset, kept as set.
	public class AnchorPoint {
		public float relative;
		public float absolute;
		public void Set(float relative, float absolute) { this.relative = relative; this.absolute = absolute; }
		public override string ToString() { return "relative " + relative + ", absolute " + absolute; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public int width = 100;
	public int height = 100;
	float mAlpha = 1f;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName = "";
}

// NGUI's event binding: a public method of a target script, called by name.
public class EventDelegate {
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public static void Execute(List<EventDelegate> list) {
		foreach (EventDelegate d in list) d.target.GetType().GetMethod(d.methodName).Invoke(d.target, null);
	}
}

public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
}

public class UICamera : MonoBehaviour {
	// The object under the touch or mouse while a click/press/drag event is being sent.
	public static GameObject hoveredObject;
}
