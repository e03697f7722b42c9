// Stand-in for NGUI's UILabel (an outside plug-in): the label's text, as state only.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
