/*
 * Runs the same flow as the first level: a "note" trigger destroys the note, sets hasNote and
 * plays the clip, and a later "repeat" collision loads Level03 only once hasNote is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoteCollectionScene02 : MonoBehaviour
{
    public bool hasNote;
    public AudioClip clip;
    AudioSource audioSrc;

    // Start is called before the first frame update
    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "note")
        {
            Destroy(other.gameObject);
            hasNote = true;
            audioSrc.PlayOneShot(clip);
        }
    }

    public void OnCollisionEnter2D(Collision2D other)
    {
        // Touching "repeat" before collecting the note does nothing, so the player must collide
        // again afterwards.
        if (other.gameObject.tag == "repeat" && hasNote == true)
        {
            SceneManager.LoadScene("Level03");
        }
    }
}
