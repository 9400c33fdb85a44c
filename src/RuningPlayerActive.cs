/*
 * Controls the runner as it moves between run, jump and hua states, driving the Animator and the
 * Rigidbody2D constraints, and ends the round when it touches an enemy. PlayerActivation puts it
 * back at its first recorded position before each round. A hit spawns an explosion effect, hides
 * the player and calls RuningManager.RuningOver, and Clear later destroys that effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RuningPlayerActive : MonoSingleton<RuningPlayerActive>
{
    private RuningPlayerEnum runingPlayerEnum;
    private Animator animator;
    private Rigidbody2D rigidbody2D;
    private Vector3 start_pos;
    private bool is_first;
    private AudioSource audioSource;
    private GameObject dead_effect;
    public GameObject boom_effect;
    public Transform background;
    public AudioClip[] audioClips;

    private Vector3 add_z = new Vector3(0, 0, -500f);

    private void Start()
    {
        animator = GetComponent<Animator>();
        rigidbody2D = GetComponent<Rigidbody2D>();
    }

    public void PlayerActivation()
    {
        // The start position is captured only on the first activation, so every later round
        // returns to the same spot even after physics has moved the player.
        if (!is_first)
        {
            start_pos = this.transform.localPosition;
            is_first = true;
        }
        this.gameObject.SetActive(true);
        this.transform.localEulerAngles = Vector3.zero;
        this.transform.localPosition = start_pos;
        if (rigidbody2D == null)
            rigidbody2D = this.GetComponent<Rigidbody2D>();
        // X stays frozen so that the player moves only vertically; Hua replaces this with
        // FreezeAll, and Run restores it.
        rigidbody2D.constraints = RigidbodyConstraints2D.FreezePositionX;
        runingPlayerEnum = RuningPlayerEnum.run;
    }

    public void Run()
    {
        runingPlayerEnum = RuningPlayerEnum.run;
        animator.SetBool("toJump", false);
        animator.SetBool("toHua", false);
        rigidbody2D.constraints = RigidbodyConstraints2D.FreezePositionX;
    }

    public void Jump()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        // Jump and Hua are accepted only from run, so a second press in mid-jump plays the button
        // sound and does nothing else.
        if (runingPlayerEnum == RuningPlayerEnum.run)
        {
            runingPlayerEnum = RuningPlayerEnum.jump;
        }
        else
        {
            return;
        }
        animator.SetBool("toJump", true);
        rigidbody2D.AddForce(new Vector2(0, 250));

    }

    public void Hua()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        if (runingPlayerEnum == RuningPlayerEnum.run)
        {
            runingPlayerEnum = RuningPlayerEnum.hua;
        }
        else
        {
            return;
        }
        animator.SetBool("toHua", true);
        rigidbody2D.constraints = RigidbodyConstraints2D.FreezeAll;
    }

    public void PlayerDisActivation()
    {
        this.gameObject.SetActive(false);
    }

    private void OnDemage()
    {
        dead_effect = GameObject.Instantiate(boom_effect, background);
        // Places the effect at the player's local position, offset by -500 in local z.
        dead_effect.transform.localPosition = this.transform.localPosition + add_z;
        PlayerDisActivation();
        MonoSingleton<RuningManager>.Instance.RuningOver();
    }

    public void OnCollisionEnter2D(Collision2D collision2D)
    {
        if (collision2D.gameObject.tag == "Run_Enemy")
        {
            OnDemage();
        }
        if (collision2D.gameObject.tag == "Run_Enemy_Up")
        {
            // Run_Enemy hits in any state, but Run_Enemy_Up hits only in run or jump, so being in
            // the hua state avoids it.
            if (runingPlayerEnum == RuningPlayerEnum.jump || runingPlayerEnum == RuningPlayerEnum.run)
            {
                OnDemage();
            }
        }
    }

    private void PlayerAudio(int index)
    {
        if (audioSource == null)
        {
            audioSource = this.GetComponent<AudioSource>();
        }
        audioSource.PlayOneShot(audioClips[index]);
    }

    public void Clear()
    {
        if (dead_effect != null)
        {
            Destroy(dead_effect);
        }
    }
}
