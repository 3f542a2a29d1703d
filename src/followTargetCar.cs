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

    /// <summary>
    /// Runs after the target has moved this frame. Yaw and height ease toward the target; with
    /// damping 3 at 60 fps that is 5% per frame.
    /// </summary>
    private void LateUpdate()
    {
        float num = this.target.eulerAngles.y;
        float num2 = this.target.position.y + this.height;
        float y = base.transform.eulerAngles.y;
        float y2 = base.transform.position.y;
        y = Mathf.LerpAngle(y, num, this.rotationDamping * Time.deltaTime);
        y2 = Mathf.Lerp(y2, num2, this.heightDamping * Time.deltaTime);
        Quaternion quaternion = Quaternion.Euler(0f, y, 0f);
        base.transform.position = this.target.position;
        // Distance grows by CarControl.lagCamera.
        base.transform.position -= quaternion * Vector3.forward * (this.distance + CarControl.lagCamera);
        this.pos = base.transform.position;
        this.pos.y = y2;
        base.transform.position = this.pos;
        // LookAt comes last so the eased height still aims at the target.
        base.transform.LookAt(this.target);
    }
}
