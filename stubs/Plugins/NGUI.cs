// Stand-in for the NGUI user-interface kit: a label and an image button. A click reaches a button as
// the OnClick message; a button that is not enabled takes none (the host checks isEnabled).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}
