/*
 * Plays one-shot sound effects picked by a text key, and cycles the background music through two
 * piano clips and silence. The position in that cycle lives in cur_piano, which Start sets to 1,
 * so the first ChangeBack call switches to piano_2.
 */
using UnityEngine;

public class AudioManager : MonoSingleton<AudioManager>
{

    public AudioSource audioSource;
    public AudioSource back_audioSource;

    public AudioClip audioClip_anniu;
    public AudioClip audioClip_event;
    public AudioClip audioClip_up;

    public AudioClip piano_1;
    public AudioClip piano_2;

    private int cur_piano;

    void Start()
    {
        cur_piano = 1;
    }

    /// <summary>
    /// A key that matches none of the three labels plays nothing, and each label plays only its own
    /// clip.
    /// </summary>
    public void PlayAudio(string name)
    {
        if (name == "按钮")
        {
            audioSource.PlayOneShot(audioClip_anniu);
        }
        if (name == "事件")
        {
            audioSource.PlayOneShot(audioClip_event);
        }
        if (name == "提升")
        {
            audioSource.PlayOneShot(audioClip_up);
        }
    }

    /// <summary>
    /// Advances the state 1 to 2 (piano_2), 2 to 0 (stopped) and 0 to 1 (piano_1), then returns the
    /// new state; it returns -1 only if cur_piano holds some other value.
    /// </summary>
    public int ChangeBack()
    {
        if (cur_piano == 0)
        {
            cur_piano = 1;
            back_audioSource.Stop();
            back_audioSource.clip = piano_1;
            back_audioSource.Play();
            return cur_piano;
        }
        else if (cur_piano == 1)
        {
            cur_piano = 2;
            back_audioSource.Stop();
            back_audioSource.clip = piano_2;
            back_audioSource.Play();
            return cur_piano;
        }
        else if (cur_piano == 2)
        {
            cur_piano = 0;
            back_audioSource.Stop();
            return cur_piano;
        }
        return -1;
    }

    /// <summary>
    /// Resumes or stops whatever clip is assigned, without touching cur_piano.
    /// </summary>
    public void ChangeBack(bool open)
    {

        if (open && !back_audioSource.isPlaying)
        {
            back_audioSource.Play();
        }
        if (!open && back_audioSource.isPlaying)
        {
            back_audioSource.Stop();
        }
    }
}
