/*
 * Chase camera that runs in LateUpdate, after the target has moved. It eases its yaw and height
 * toward the target's, then places itself distance plus CarControl.lagCamera behind the target
 * along the eased yaw and looks at the target.
 */
using UnityEngine;

public class followTargetCar : MonoBehaviour
{
    public Transform target;
    public int carIndex;
    public float distance = 4f;
    public float height = 1.5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
    private Vector3 pos;

    private void Start()
    {
    }

    private void LateUpdate()
    {
        float wantedRotationAngle = this.target.eulerAngles.y;
        float wantedHeight = this.target.position.y + this.height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // LerpAngle takes the short way round, so 350 to 10 passes through 0. Damping 3 at 0.02 s
        // per frame closes 6% of the gap each frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
        transform.position = this.target.position;
        transform.position -= currentRotation * Vector3.forward * (this.distance + CarControl.lagCamera);
        this.pos = transform.position;
        this.pos.y = currentHeight;
        transform.position = this.pos;
        transform.LookAt(this.target);
    }
}
