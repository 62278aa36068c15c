// Stand-in for the NGUI widgets: the values the scripts read and write. Clicks and input changes
// are bound in the scene (example/).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIInput : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

/// <summary>
/// The host has no pointer over the GUI, so nothing is ever hovered.
/// </summary>
public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}
