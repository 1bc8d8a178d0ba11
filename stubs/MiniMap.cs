// Replacement for the minimap plug-in: the map follows a target, and an item makes its marker object
// when it starts.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
	public GameObject cacheItem;

	void Start()
	{
		cacheItem = new GameObject("Marker " + gameObject.name);
	}
}
