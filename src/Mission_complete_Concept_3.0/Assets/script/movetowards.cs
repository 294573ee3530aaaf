/*
 * Moves this object toward the current entry of destinations while move is set, and stops it once
 * it is within 0.1 units of that entry. Move advances the target index or wraps it to the start,
 * the U key cycles the material shown on abc, and playbtn saves the chosen material index before
 * loading another scene.
 */
using UnityEngine;

public class movetowards : MonoBehaviour 
{
	public Transform[] destinations;
	public int arrayindex;
	int num;
	public bool move;
	public float speed;
	public Vector3 speedrot = Vector3.right*50;
	public Material[] Mymaterials = new Material[4];
	int maxmaterials;
	int arraypos;
	public GameObject abc;
	public Vector3 playerpos;
	public GameObject truck2;


	void Start () {

		// This is the last valid index, so with 4 materials it is 3 and pressing U steps 3 back to
		// 0.
		maxmaterials = Mymaterials.Length - 1;
		playerpos = transform.position;

	}

	void Update () {

		if (move)	
		{
			transform.position = Vector3.MoveTowards (transform.position, destinations [arrayindex].position, speed * Time.deltaTime);

		}

		// Only the current target stops movement, so passing near any other destination leaves
		// move set.
		foreach (Transform item in destinations) 
		{
			if (Vector3.Distance (transform.position, item.position) <= 0.1) 
			{
				if (item.transform == destinations [arrayindex]) 
				{
					move = false;
				}
			}
		}



		if(Input.GetKeyDown(KeyCode.U))
			{
				if (arraypos == maxmaterials) 
				{
					arraypos = 0;
				} 
				else 
				{
					arraypos++;
				}
			abc.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(Mymaterials[arraypos]);
			abc.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(Mymaterials[arraypos]);

			}
		    }


	public void Move(int x)
	{
        if (arrayindex != (destinations.Length - 1))
        {
            arrayindex++;
            // The wrap uses a fixed 4, not Mymaterials.Length: arraypos 3 with x 2 gives 1.
            arraypos = (arraypos + x) % 4;

            abc.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(Mymaterials[arraypos]);
            abc.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(Mymaterials[arraypos]);
            truck2.SetActive(false);
            print(arrayindex);
        }
        else
        {
            // After the last destination the index returns to 0, and the block below snaps the
            // object back to the position recorded in Start.
            arrayindex = 0;
        }

        move = true;
		print (arrayindex + "in else");

		if (arrayindex == 0)
		{
			truck2.SetActive (false);
			transform.position = playerpos;
			print (arrayindex + "truck active");
		}
	}

	public void playbtn()
	{
		PlayerPrefs.SetInt("truckcolor", arraypos);
		Application.LoadLevel("gameplay");
	}

}
