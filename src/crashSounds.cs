/*
 * Plays a random clip from sounds at this object's position whenever any trigger enters. Start
 * reads the saved carIndex pref and the parent's CarControl carIndex, so the parent must have a
 * CarControl.
 */
using UnityEngine;

public class crashSounds : MonoBehaviour
{
    public AudioClip[] sounds;
    public Collider collider;
    public Collision coll;
    public string name;
    private int carIndexSaved;
    private int carIndexPresent;

    private void Start()
    {
        this.carIndexSaved = PlayerPrefs.GetInt("carIndex");
        this.carIndexPresent = transform.parent.gameObject.GetComponent<CarControl>().carIndex;
    }

    private void Update()
    {
    }

    private void OnTriggerEnter()
    {
        AudioSource.PlayClipAtPoint(this.sounds[Random.Range(0, this.sounds.Length)], transform.position);
        if (this.carIndexSaved == this.carIndexPresent)
        {
        }
    }
}
