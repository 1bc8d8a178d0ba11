/*
 * Moves a passenger toward a target every frame and ends that ride step when it arrives. Come
 * targets the taxi's Look marker for pickup; Go targets a random 1P, 2P or 3P point for drop-off.
 * On arrival the taxi's door closes, its rigidbody unfreezes, Level advances and the passenger is
 * destroyed.
 */
using UnityEngine;

public class Char_Walk : MonoBehaviour {

	public float speed;
	public bool walk;
	GameObject Looking;
	/// <summary>
	/// take and drop choose which trigger ends the walk; a drop-off passenger spawned on the Look
	/// marker ignores it because take is false.
	/// </summary>
	public bool  take;
	public bool drop;

	// Use this for initialization
	void Start () {
	
	}

	public void Come()
	{
		Looking=GameObject.FindGameObjectWithTag("Look");

		walk=true;
		Animation anim=GetComponent<Animation>();
		anim.CrossFade("Walk");
		take=true;
		drop=false;
	}

	public void Go()
	{
		// Draws 1, 2 or 3, each choosing one drop point tag.
		int temp=Random.Range(1,4);
		if(temp==1)
		{
			Looking=GameObject.FindGameObjectWithTag("1P");
		}else if(temp==2)
		{
			Looking=GameObject.FindGameObjectWithTag("2P");
		}else if(temp==3 || temp==4)
		{
			Looking=GameObject.FindGameObjectWithTag("3P");
		}
		walk=true;
		Animation anim=GetComponent<Animation>();
		anim.CrossFade("Walk");
		take=false;
		drop=true;
	}

	// Update is called once per frame
	void Update () {
		if(walk)
		{
		
			// Turning toward the target before moving forward keeps the path aimed at it; speed is
			// in units per second.
			transform.LookAt(Looking.transform);
			transform.Translate(Vector3.forward*Time.deltaTime*speed);
		}
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Look")
		{

			if(take==true)
			{
				GameObject taxi =GameObject.FindGameObjectWithTag("PlayerCar");
				if(taxi)
				{
					taxi.GetComponentInChildren<Animation>().Play("DoorClose");
					taxi.GetComponent<Rigidbody>().isKinematic=false;
				}
				GameObject mainCamera =GameObject.FindGameObjectWithTag("MainCamera");
				if(mainCamera)
				{
					mainCamera.GetComponent<Level>().PlusCurrentPlace();
				}
				Destroy(gameObject);
			}
		}else if(other.gameObject.tag=="1P"
			|| other.gameObject.tag=="2P"
			|| other.gameObject.tag=="3P")
		{
			if(drop==true)
			{
				GameObject taxi =GameObject.FindGameObjectWithTag("PlayerCar");
				if(taxi)
				{
					taxi.GetComponentInChildren<Animation>().Play("DoorClose");
					taxi.GetComponent<Rigidbody>().isKinematic=false;
				}
				GameObject mainCamera =GameObject.FindGameObjectWithTag("MainCamera");
				if(mainCamera)
				{
					mainCamera.GetComponent<Level>().PlusCurrentPlace();
				}
				Destroy(gameObject);
			}
		}
	}
}
