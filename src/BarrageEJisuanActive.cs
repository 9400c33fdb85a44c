/*
 * An enemy that first slides in by enter_speed until its local y drops below 300. After that it
 * jitters randomly and fires one bullet at the player every interval, with a random angle. The
 * level from BarrageRootActive's enemy data, 1 to 5, sets the interval from 0.5 s down to 0.1 s
 * and red_riot from 10 to 50. Player bullets lower HP by the player's atk until it explodes,
 * notifies BarrageManage and destroys itself.
 */
using UnityEngine;

public class BarrageEJisuanActive : BarrageEnemyActive {
    
    public int HP;
    public int ATK;

    //move
    public float move_speed;

    public GameObject buttle;
    public GameObject bullet_red;

    public Vector3 enter_speed;

    private Vector3 first_tar;
    private bool isEnter;

    private BarrageEnemyData barrageEnemyData;

    private BarragePlayerData barragePlayerData;
    public GameObject bloom_effect;

    public Vector3 bullet_dir=new Vector3(0,-1,0);

    private bool isOver;

    private float interval = 0.4f;

    private Vector3 move_dir;
    private float curTime;

    private int red_riot;
    private int index;

    private void Start()
    {
        isOver = false;
        // Keeps the spawn x and fixes the entry target height at 300.
        first_tar = new Vector3(transform.localPosition.x,300, 0);
        // Reset to zero; Atk recomputes it before every shot.
        bullet_dir = new Vector3();
        PropertyLoad();
    }

    private void PropertyLoad()
    {
        // A level outside 1 to 5 leaves the field defaults: a 0.4 s interval and red_riot 0.
        var a = MonoSingleton<BarrageRootActive>.Instance.barrageEnemyData.level;
        if (a == 5)
        {
            red_riot = 50;
            interval = 0.1f;
        }
        if (a == 4)
        {
            red_riot = 40;
            interval = 0.2f;
        }
        if (a == 3)
        {
            red_riot = 30;
            interval = 0.3f;
        }
        if (a == 2)
        {
            red_riot = 20;
            interval = 0.4f;
        }
        if (a == 1)
        {
            red_riot = 10;
            interval = 0.5f;
        }
    }

    private void Update()
    {
        if(isOver)
        {
            return;
        }

        // No attacks are fired until entry is finished, so curTime only starts counting after
        // arrival.
        if (!isEnter)
        {
            EnterScene();
        }
        else
        {
            move_dir.x = UnityEngine.Random.Range(-100, 100);
            move_dir.y = UnityEngine.Random.Range(-100, 100);

            transform.localPosition += Vector3.Normalize(move_dir) * move_speed * Time.deltaTime;
            
            curTime += Time.deltaTime;
            if (curTime > interval)
            {
                Atk();
                curTime = 0;
            }
        }
    }

    private void EnterScene()
    {
        // The compound assignment already moves the transform, and a receives the new position.
        // Entry ends only once y drops below 300, so the enemy must spawn above 300 with a
        // negative enter_speed.y. For example, starting at y 500 with enter_speed.y −200, entry
        // takes about one second.
        var a = transform.localPosition += enter_speed * Time.deltaTime;
        if (a.y < first_tar.y)
        {
            isEnter = true;
        }
        else
        {
            transform.localPosition = a;
        }
    }

    /// <summary>
    /// Only tag Player_bullet hurts this enemy; other contacts are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player_bullet")
        {
            OnDemage();
        }
    }

    private void OnDemage()
    {
        // Below zero HP it is already dying, so a second hit before the deferred Destroy does
        // nothing.
        if (HP < 0)
        {
            return;
        }
        if (barrageEnemyData == null)
        {
            // Damage per hit comes from the player's data on the BarragePlayerActive singleton.
            barragePlayerData = MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData;
        }

        // For example, HP 100 and atk 40 go 60, 20, −20, so the third hit kills. A hit that lands
        // exactly on 0 does not kill; one more hit is needed.
        HP -= barragePlayerData.atk;

        if (HP < 0)
        {
            DesSelf();
        }
    }

    void Atk()
    {
        GameObject g =null;
        // MathHelper.riotRandom decides from red_riot whether this shot uses the red bullet, so
        // higher levels give red_riot values up to 50.
        if (MathHelper.riotRandom(red_riot))
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet_red, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        else
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(buttle, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        g.transform.localPosition = transform.localPosition;
        // Aims from the enemy toward the player's current local position.
        bullet_dir = (MonoSingleton<BarragePlayerActive>.Instance.transform.localPosition - transform.localPosition);

        // Adds a random whole-number angle from −30 to 29 through MathHelper.DirRotate before
        // normalizing.
        g.transform.up = Vector3.Normalize( MathHelper.DirRotate(bullet_dir, UnityEngine.Random.Range(-30, 30)));
        // index cycles 0, 1, 2 and back to 0 with each shot.
        index++;
        if (index >= 3)
        {
            index = 0;
        }
    }

    private void DesSelf()
    {
        var a = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background.transform);
        // The explosion is pushed 30 units along negative z from the enemy.
        a.transform.localPosition = transform.localPosition+new Vector3(0,0,-30);
        // BarrageManage is told of the kill before the object is destroyed.
        MonoSingleton<BarrageManage>.Instance.EnemyByDestory();
        Destroy(gameObject);
    }

}
