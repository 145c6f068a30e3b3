// Stand-in for 2D Toolkit (tk2d): sprites, text meshes and UI buttons, with the calls the host
// needs to press them.
using System;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public Color color = new Color(1, 1, 1, 1);
	// The names of the sprite's collection, by id.
	public string[] spriteNames = new string[0];

	public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }
}

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
	public void Commit() { }
}

public class tk2dUIManager : MonoBehaviour { }

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	/// <summary>A tap: nothing while the item is disabled or inactive.</summary>
	public void SimulateClick()
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (OnClick != null) OnClick();
		if (sendMessageTarget != null && SendMessageOnClickMethodName != "") sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
	}
}

/// <summary>Flips on a click of its item (on the same object unless set), showing onStateGO or offStateGO.</summary>
public class tk2dUIToggleButton : MonoBehaviour
{
	public GameObject onStateGO, offStateGO;
	public tk2dUIItem uiItem;
	public event Action<tk2dUIToggleButton> OnToggle;
	bool isOn;

	public bool IsOn
	{
		get { return isOn; }
		set
		{
			if (isOn == value) return;
			isOn = value;
			SetState();
			if (OnToggle != null) OnToggle(this);
		}
	}

	void Awake() { SetState(); }
	void OnEnable() { if (uiItem == null) uiItem = GetComponent<tk2dUIItem>(); uiItem.OnClick += Flip; }
	void OnDisable() { uiItem.OnClick -= Flip; }
	void Flip() { IsOn = !IsOn; }

	void SetState()
	{
		if (onStateGO != null) onStateGO.SetActive(isOn);
		if (offStateGO != null) offStateGO.SetActive(!isOn);
	}
}

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonDownEvent, ButtonUpEvent;

	// The host's press and release: nothing while disabled or inactive.
	public void Press() { if (enabled && gameObject.activeInHierarchy && ButtonDownEvent != null) ButtonDownEvent(this); }
	public void Release() { if (enabled && gameObject.activeInHierarchy && ButtonUpEvent != null) ButtonUpEvent(this); }
}
