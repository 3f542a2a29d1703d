/*
 * Start and Update are empty, so attaching this component adds no behaviour.
 */
using UnityEngine;

public class buttonControl : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
