/*
 * Shows a portrait on a canvas that turns toward the camera every frame; when Male is set, it
 * picks one of PicT's textures at random and keeps the choice in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasLookat : MonoBehaviour {

	GameObject mainCamera;

	public RawImage Pic;
	public Texture[] PicT;
	public bool Male;
	// Use this for initialization
	void Start () {
	
		mainCamera=GameObject.FindGameObjectWithTag("MainCamera");
		if(Male)
		{
			// A stored 0 counts as no choice yet, so a new texture is drawn and saved.
			if(PlayerPrefs.GetInt("CharacterMale")==0)
			{
				int temp=Random.Range(0,3);
				if(temp==3)
				{
					temp=2;
				}
				Pic.texture=PicT[temp];
				PlayerPrefs.SetInt("CharacterMale",temp);
			}else
			{
				
				Pic.texture=PicT[PlayerPrefs.GetInt("CharacterMale")];
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.LookAt(mainCamera.transform);
	}
}
