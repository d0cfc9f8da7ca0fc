/*
 * Collects a note on touching a "note"-tagged trigger, then loads Level02 on colliding with a
 * "repeat"-tagged object, but only after a note was collected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoteCollection : MonoBehaviour
{
    public bool hasNote;
    public AudioClip clip;
    AudioSource audioSrc;

    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "note")
        {
            Destroy(other.gameObject);
            // Nothing in this class resets it, so it stays true for the rest of the scene.
            hasNote = true;
            audioSrc.PlayOneShot(clip);
        }
    }

    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "repeat" && hasNote == true)
        {
            SceneManager.LoadScene("Level02");
        }
    }
}
