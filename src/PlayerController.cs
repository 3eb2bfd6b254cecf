/*
 * Drives a tracked vehicle from two vertical input axes, one per side. Each physics step ramps a
 * per-side multiplier, applies motor torque to that side's wheel colliders, and advances the track
 * textures and wheel meshes from accumulated input. A button cycles the active camera, and any
 * collision reports a crash to the GM object.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour
{
    public GameObject[] cameras;


    public WheelCollider[] WheelR;
    public WheelCollider[] WheelL;
    Rigidbody rb;
    public GameObject[] trac;
    public Transform[] Wheels;
    float R;
    float L;
    float r, l;
    float k1, k2;


    int camNumb;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        Moving();
    }

    void Moving()
    {
        R = CrossPlatformInputManager.GetAxis("Vertical_R");
        L = CrossPlatformInputManager.GetAxis("Vertical_L");

        // While a side's axis is held, its multiplier grows by |axis|/10 per step until it reaches
        // 10. With the axis at 1, torque 1 × k1 × 100 rises by 10 each step to about 1000, and
        // releasing the axis resets the ramp.
        if (R != 0)
        {
            if (k1 < 10)
                k1 += Mathf.Abs(R) / 10;
        }
        else
        {
            k1 = 0;
        }
        if (L != 0)
        {
            if (k2 < 10)
                k2 += Mathf.Abs(L) / 10;
        }
        else
        {
            k2 = 0;
        }

        foreach (WheelCollider whl in WheelR)
        {
            whl.brakeTorque = 0;

            whl.motorTorque = R * k1 * 100;
        }

        foreach (WheelCollider whl in WheelL)
        {
            whl.brakeTorque = 0;
            whl.motorTorque = L * k2 * 100;
        }
        // With both axes released the body is stopped outright rather than left to coast.
        if (R == 0 && L == 0)
        {
            rb.angularDrag = 10;
            rb.velocity = Vector3.zero;
        }
        else
        {
            rb.angularDrag = 1;
            rb.drag = 1;
        }

        // Raw input keeps summing, so track offset and wheel angle follow how long and hard each
        // side was driven.
        r += R;
        l += L;
        trac[0].GetComponent<Renderer>().material.mainTextureOffset = new Vector2(r / 2000f, 0);
        trac[1].GetComponent<Renderer>().material.mainTextureOffset = new Vector2(l / 2000f, 0);

        // The first half of Wheels are the right wheels, the rest the left, as in WheelR and WheelL.
        for (int i = 0; i < Wheels.Length; i++)
        {
            Wheels[i].localRotation = Quaternion.Euler((i < Wheels.Length / 2 ? r : l) * 3, 0, 0);
        }
    }

    public void CamerasSwitcher()
    {
        for(int i =0; i < cameras.Length; i++)
        {
            cameras[i].SetActive(false);
        }

        camNumb++;
        // Wraps after index 2, so the cycle visits cameras 0, 1 and 2.
        if (camNumb == 3)
        {
            camNumb = 0;
        }

        cameras[camNumb].SetActive(true);
    }

    private void OnCollisionEnter(Collision collision)
    {
        FindObjectOfType<GM>().Crash();
    }
}
