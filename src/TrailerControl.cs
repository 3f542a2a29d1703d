/*
 * Drives a trailer's wheel physics. Each physics step it reads throttle input only while hitched,
 * recomputes speed and wheel friction from the body's velocity, moves a support leg by the hitch
 * state, and sets brake torque on every wheel. Start must run first, because it stores the leg's
 * starting position and builds the friction curves; CalculateStiffness keeps their slip and
 * stiffness values and rewrites only the extremum and asymptote values. A trigger hit by a
 * collider named "head" sets isConnected, which FixedUpdate and setSupport both read.
 */
using UnityEngine;

public class TrailerControl : MonoBehaviour
{
    public bool isConnected;
    public bool isActive = true;
    public GameObject support;
    public float supportUpY;
    public float supportLength;
    public WheelCollider[] wColAll;
    public float maxBrake = 5000f;
    public float minBrake = 50f;
    public float carSpeedKPH;
    public float inputTorque;
    public Transform COM;
    private float averageWheelRPM;
    public float frictionForwardExtremumValue = 300f;
    public float frictionForwardMinValue = 100f;
    private WheelFrictionCurve wfcF;
    public float frictionSidewaysExtremumValue = 300f;
    public float frictionSidewaysMinValue = 100f;
    private WheelFrictionCurve wfcS;
    public float testSQRVel;
    private Vector3 supportStartPos;
    public float trailerMass = 8000f;
    private bool isStartMission;
    private bool isEnterTruckCollider;
    public AudioClip connectSound;
    public GameObject destinationMarker;
    public Vector3 cargoDestinationPosition;
    public float cargoMass;
    public float cargoReward;
    public float cargoCost;
    public float cargoBreakable;
    public string cargoName;

    private void Start()
    {
        // Body mass is empty trailer plus cargo, so 8000 + 2000 gives 10000.
        rigidbody.centerOfMass = COM.localPosition;
        rigidbody.mass = trailerMass + cargoMass;
        Screen.sleepTimeout = 0;
        this.SetupWheelFrictionCurve();
        this.supportStartPos = this.support.transform.localPosition;
    }

    private void OnGUI()
    {
    }

    private void FixedUpdate()
    {
        // While unhitched the axis is not read, so inputTorque keeps its last value.
        if (this.isConnected)
        {
            this.inputTorque = Input.GetAxis("Vertical");
        }
        // Stiffness runs before braking because it refreshes carSpeedKPH, which the brake choice
        // compares against.
        this.CalculateStiffness();
        this.setSupport();
        foreach (WheelCollider wheelCollider in this.wColAll)
        {
            // Braking is strong only when input opposes the wheel's direction of travel. At 20
            // km/h with input -1 each wheel gets maxBrake; otherwise minBrake applies.
            if (this.inputTorque < 0f)
            {
                if (this.carSpeedKPH > 0f)
                {
                    wheelCollider.brakeTorque = this.maxBrake;
                }
                else
                {
                    wheelCollider.brakeTorque = this.minBrake;
                }
            }
            if (this.inputTorque > 0f)
            {
                if (this.carSpeedKPH < 0f)
                {
                    wheelCollider.brakeTorque = this.maxBrake;
                }
                else
                {
                    wheelCollider.brakeTorque = this.minBrake;
                }
            }
            if (this.inputTorque == 0f)
            {
                wheelCollider.brakeTorque = this.minBrake;
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // OnTriggerExit is empty, so once set, isConnected stays true in this class.
        if (other.name == "head")
        {
            this.isConnected = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
    }

    public void setSupport()
    {
        // The leg moves 0.01 local units per physics step. Unhitched, it sinks until it is below
        // supportUpY - supportLength; hitched, it rises to supportUpY. With a length of 1 that
        // takes about 100 steps.
        if (!this.isConnected)
        {
            if (this.support.transform.localPosition.y > this.supportUpY - this.supportLength)
            {
                this.supportStartPos.y -= 0.01f;
            }
        }
        else
        {
            if (this.support.transform.localPosition.y < this.supportUpY)
            {
                this.supportStartPos.y += 0.01f;
            }
        }
        this.support.transform.localPosition = this.supportStartPos;
    }

    public void CalculateStiffness()
    {
        // Local-space velocity: x is the trailer's sideways speed and z its forward speed.
        Vector3 vel = transform.InverseTransformDirection(rigidbody.velocity);
        // Speed comes from wheel 0. Rpm times circumference gives metres per minute, times 60
        // gives metres per hour, and dividing by 1000 gives km/h; 100 rpm at radius 0.5 gives
        // 18.84.
        this.carSpeedKPH = this.wColAll[0].rpm * this.wColAll[0].radius * 2f * 3.14f * 60f / 1000f;
        float sqrVelx = vel.x * vel.x;
        float sqrVelz = vel.z * vel.z;
        // Slow, nearly straight motion gets high sideways grip that shrinks with speed: at 5 km/h
        // the extremum is 500 and the asymptote 250, and at standstill they are 2500 and 1250.
        if (Mathf.Abs(this.carSpeedKPH) < 15f && Mathf.Abs(sqrVelx) < 2f)
        {
            if (this.carSpeedKPH != 0f)
            {
                this.wfcS.extremumValue = 2500f / Mathf.Abs(this.carSpeedKPH);
                this.wfcS.asymptoteValue = 1250f / Mathf.Abs(this.carSpeedKPH);
            }
            else
            {
                if (this.carSpeedKPH == 0f)
                {
                    this.wfcS.extremumValue = 2500f;
                    this.wfcS.asymptoteValue = 1250f;
                }
            }
        }
        else
        {
            // When faster or sliding, grip drops by the squared sideways speed. With extremum 300
            // and vel.x 10, 300 - 100 gives 200 and the asymptote is 100, both clamped at zero.
            this.wfcS.extremumValue = Mathf.Clamp(this.frictionSidewaysExtremumValue - sqrVelx, 0f, this.frictionSidewaysExtremumValue);
            this.wfcS.asymptoteValue = Mathf.Clamp(this.frictionSidewaysExtremumValue / 2f - sqrVelx / 2f, 0f, this.frictionSidewaysExtremumValue / 2f);
        }
        // A nearly still trailer with no input gets forward grip of 2500 and 1250.
        if (Mathf.Abs(sqrVelz) < 1f && this.inputTorque == 0f)
        {
            this.wfcF.extremumValue = 2500f;
            this.wfcF.asymptoteValue = 1250f;
        }
        else
        {
            // Forward grip shrinks by the squared sideways speed, the same term the sideways curve
            // uses.
            this.wfcF.extremumValue = Mathf.Clamp(this.frictionForwardExtremumValue - sqrVelx, 0f, this.frictionForwardExtremumValue);
            this.wfcF.asymptoteValue = Mathf.Clamp(this.frictionForwardExtremumValue / 2f - sqrVelx / 2f, 0f, this.frictionForwardExtremumValue / 2f);
        }
        // The floors keep grip above the minimums. vel.x 20 gives 300 - 400, clamped to 0, then
        // raised to 100, with the asymptote raised to 50.
        if (this.wfcF.extremumValue < this.frictionForwardMinValue)
        {
            this.wfcF.extremumValue = this.frictionForwardMinValue;
        }
        if (this.wfcF.asymptoteValue < this.frictionForwardMinValue / 2f)
        {
            this.wfcF.asymptoteValue = this.frictionForwardMinValue / 2f;
        }
        if (this.wfcS.extremumValue < this.frictionSidewaysMinValue)
        {
            this.wfcS.extremumValue = this.frictionSidewaysMinValue;
        }
        if (this.wfcS.asymptoteValue < this.frictionSidewaysMinValue / 2f)
        {
            this.wfcS.asymptoteValue = this.frictionSidewaysMinValue / 2f;
        }
        foreach (WheelCollider wheelCollider in this.wColAll)
        {
            wheelCollider.forwardFriction = this.wfcF;
            wheelCollider.sidewaysFriction = this.wfcS;
        }
    }

    public void SetupWheelFrictionCurve()
    {
        // Both curves start with peak grip at slip 1 and the asymptote at slip 2, with stiffness
        // 1; later code rewrites only their values.
        this.wfcF = default(WheelFrictionCurve);
        this.wfcF.extremumSlip = 1f;
        this.wfcF.extremumValue = 300f;
        this.wfcF.asymptoteSlip = 2f;
        this.wfcF.asymptoteValue = 150f;
        this.wfcF.stiffness = 1f;
        this.wfcS = default(WheelFrictionCurve);
        this.wfcS.extremumSlip = 1f;
        this.wfcS.extremumValue = 300f;
        this.wfcS.asymptoteSlip = 2f;
        this.wfcS.asymptoteValue = 150f;
        this.wfcS.stiffness = 1f;
    }
}
