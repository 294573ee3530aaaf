/*
 * Drives a Rigidbody car toward target[waypoint] every frame while isMov is true, and zeroes its
 * velocity otherwise. The trigger handlers share isMov with Update: touching a Player or Traffic
 * collider clears it, and a delayed Invoke of movecars sets it again. When the car enters the
 * collider of its current waypoint, and the stored "levels" value and that level's cars flag in
 * PlayerPrefs match one block, a fixed set of cars is switched on or off. The waypoint then
 * advances, wrapping at target.Length, and the next target is activated.
 */
using UnityEngine;

public class waypoints : MonoBehaviour
{
	public Transform[] target;
	public Transform[] Wheelmesh;
	public float brake;
	public  Quaternion rotation;
	public Transform temp; 
	RaycastHit hit; 
	public Vector3 fwd; 
	public Transform[] wheelCollders;
	public float speed = 2.0f;
	bool isMov;
	/// <summary>
	/// Update reads target[waypoint] from the first frame, so target needs at least six entries
	/// unless this value is changed in the Inspector.
	/// </summary>
	public int waypoint = 5;
	bool stop = true;

	public GameObject car1, car2, car3, car4, car5, car7, car8, car9, car10, car11;

	void Start () {
		isMov = true;
		
	}
	void OnDrawGizmos(){
	}
	void Update () {
		// temp is refreshed every frame, so steering follows the waypoint right after
		// OnTriggerEnter advances it.
		temp = target [waypoint];
		if (isMov) {
			move (true);
		} else {
			move (false);
		}
	}

	void OnTriggerEnter (Collider c) {
        if (c.gameObject.tag == "Traffic")
        {
            // A Traffic contact schedules a resume even when no stop happens here; the pause
            // itself comes from the else-if branch below when the collider is not the current
            // waypoint.
            Invoke("movecars", 6.0f);
        }
        // The blocks run one after another, and each compares against the current waypoint, which
        // an earlier block may have just advanced. Only the block whose level number equals the
        // stored "levels" value changes cars. A Player contact that is not the waypoint passes
        // through several else-if branches, so several movecars calls get queued.
        if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
        {
			if (PlayerPrefs.GetInt ("levels") == 1 && PlayerPrefs.GetInt ("level1 cars") == 1)
            {
				car1.SetActive(true);
				car2.SetActive(true);
				car3.SetActive(false);
				car4.SetActive(false);
				car5.SetActive(false);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint++;
				// With 8 targets, waypoint 7 becomes 8 here and is reset to 0.
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				// The next waypoint's object is switched on so that its trigger can be reached.
				target [waypoint].gameObject.SetActive (true);
			}

		} 
        else if (c.gameObject.tag == "Player" || c.gameObject.tag == "Traffic")
        {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}

		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
		{
			if (PlayerPrefs.GetInt ("levels") == 2 && PlayerPrefs.GetInt ("level2 cars") == 1) {
				car1.SetActive(false);
				car2.SetActive(false);
				car3.SetActive(true);
				car4.SetActive(true);
				car5.SetActive(true);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (false);
				waypoint++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}

		} else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}
		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject) {
			if (PlayerPrefs.GetInt ("levels") == 3 && PlayerPrefs.GetInt("level3 cars") == 1)
            {
				car1.SetActive(true);
				car2.SetActive(false);
				car3.SetActive(false);
				car4.SetActive(false);
				car5.SetActive(false);
				car7.SetActive (true);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}

		} else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}

		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
        {
			if (PlayerPrefs.GetInt ("levels") == 4 && PlayerPrefs.GetInt("level4 cars") == 1)
            {
				car1.SetActive(false);
				car2.SetActive(true);
				car3.SetActive(true);
				car4.SetActive(true);
				car5.SetActive(false);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}

		} else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}

		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
        {
			if (PlayerPrefs.GetInt ("levels") == 5 && PlayerPrefs.GetInt("level5 cars") == 1)
            {
				car1.SetActive(true);
				car2.SetActive(false);
				car3.SetActive(true);
				car4.SetActive(false);
				car5.SetActive(false);
				car7.SetActive (true);
				car8.SetActive (false);
				car9.SetActive (true);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}

		} else if (c.gameObject.tag == "Player" || c.gameObject.tag == "Traffic") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}

		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
        {
			if (PlayerPrefs.GetInt ("levels") == 6 && PlayerPrefs.GetInt("level6 cars") == 1)
            {
				car1.SetActive(false);
				car2.SetActive(true);
				car3.SetActive(true);
				car4.SetActive(true);
				car5.SetActive(false);
				car7.SetActive (true);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}

		} else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}

		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
        {
			if (PlayerPrefs.GetInt ("levels") == 7 && PlayerPrefs.GetInt("level7 cars") == 1)
            {
				car1.SetActive(true);
				car2.SetActive(false);
				car3.SetActive(false);
				car4.SetActive(true);
				car5.SetActive(true);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (true);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		} else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}

		if (c.GetComponent <Collider> ().gameObject == target [waypoint].gameObject)
        {
			if (PlayerPrefs.GetInt ("levels") == 8 && PlayerPrefs.GetInt ("level8 cars") == 1)
            {
				car1.SetActive(false);
				car2.SetActive(true);
				car3.SetActive(true);
				car4.SetActive(true);
				car5.SetActive(true);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (true);
				car11.SetActive (false);
				waypoint ++;
				if (waypoint == target.Length)
				{
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		} else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6.0f);
		}
		

	}
	/// <summary>
	/// Invoke calls this method by its string name, so renaming it silently breaks every resume.
	/// </summary>
	public void movecars(){
		isMov = true;
	}
	void OnTriggerExit (Collider c) {
		// Leaving the player schedules a 4-second resume, but any 6-second calls already pending
		// still fire as well.
		if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 4.0f);
		} 
	}


	void move (bool move){
		if (move) {
			// Slerp with deltaTime * 2 turns the car only part of the way each frame. Velocity is
			// then set along the car's current facing, not straight at the target, so the car
			// follows an arc.
			rotation = Quaternion.LookRotation (temp.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2.0f);
			transform.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.forward * speed);

			for (int i = 0; i < Wheelmesh.Length; i++) {
				wheelRotate (Wheelmesh [i]);
			}
		}
		else {
			// The whole velocity is replaced with zero every frame, including its vertical part,
			// so the car does not fall while stopped.
			transform.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.forward * 0f);
		}
	}
	public void wheelRotate (Transform wheel){
		// Each wheel turns a fixed 10 degrees per frame about its local x axis, regardless of
		// speed or frame rate.
		wheel.transform.Rotate (-10, 0, 0);
	}

}
