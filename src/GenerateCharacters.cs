/*
 * Spawns one random waiting passenger at its matching position, turned 180 degrees, and saves its
 * index as CharacterNo; resetting CharacterMale to 0 makes CanvasLookat draw a new portrait.
 */
using UnityEngine;

public class GenerateCharacters : MonoBehaviour {

	public GameObject[] Characters;

	public Transform[] Pos;
	void Start () {
		PlayerPrefs.SetInt("CharacterMale",0);
		int Temp=	Random.Range(0,3);
		if(Temp==3)
		{
			Temp=2;
		}
		GameObject character =Instantiate(Characters[Temp]);
		character.transform.parent=gameObject.transform;
		character.transform.position=Pos[Temp].position;
		character.transform.localRotation=Quaternion.identity;
			character.transform.Rotate(0f,180f,0f);
		PlayerPrefs.SetInt("CharacterNo",Temp);
	}
}
