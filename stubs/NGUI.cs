// Stand-in for NGUI: the few types that houseadnew names.
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class EventDelegate { }

public class UITexture : MonoBehaviour
{
	public Material material;
	public Shader shader;
}
