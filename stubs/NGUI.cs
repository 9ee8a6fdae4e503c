// Stand-in for NGUI's input field and label: just the fields the rate dialog reads.
using UnityEngine;

public class UIInput : MonoBehaviour {
	public UILabel label;
}

public class UILabel : MonoBehaviour {
	public string text;
}
