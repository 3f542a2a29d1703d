/*
 * Destroys its own GameObject on the first physics step after lifeTime seconds have passed since
 * Start.
 */
using UnityEngine;

public class destroySkidmark : MonoBehaviour
{
    private float startTime;
    public float lifeTime = 1f;

    private void Start()
    {
        this.startTime = Time.time;
    }

    private void FixedUpdate()
    {
        if (Time.time > this.startTime + this.lifeTime)
        {
            Destroy(gameObject);
        }
    }
}
