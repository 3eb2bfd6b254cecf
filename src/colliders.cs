/*
 * Reports a finished parking when four trigger colliders named "1" to "4" overlap at once.
 * Entering or leaving each one sets or clears its flag, enabling clears all flags, and every frame
 * with all four set calls ChoiceParking on the GM object.
 */
using UnityEngine;

public class colliders : MonoBehaviour {
    bool q1, q2, q3, q4;

	// Use this for initialization
	void Start () {
		
	}

    void OnEnable()
    {
        q1 = false;
        q2 = false;
        q3 = false;
        q4 = false;
    }
	// Update is called once per frame
	void Update () {

        // This keeps firing every frame while all four stay overlapped.
        if(q1&&q2&&q3&&q4)
        {
            FindObjectOfType<GM>().ChoiceParking();
        }
        
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.name=="1")
        {
            q1=true;
        }

        if (other.name == "2")
        {
            q2 = true;
        }

        if (other.name == "3")
        {
            q3 = true;
        }

        if (other.name == "4")
        {
            q4 = true;
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "1")
        {
            q1 = false;
        }

        if (other.name == "2")
        {
            q2 = false;
        }

        if (other.name == "3")
        {
            q3 = false;
        }

        if (other.name == "4")
        {
            q4 = false;
        }
    }

}
