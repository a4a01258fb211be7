// Small working replacement for the NGUI widgets that src/ calls, written from their callers.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
	public override string ToString() => $"{GetType().Name} {(enabled ? "on" : "off")} alpha {alpha:0.##}";
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public override string ToString() => base.ToString() + $" \"{text}\"";
}

public class UISprite : UIWidget { }
