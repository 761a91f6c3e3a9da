/*
 * Drives a navmesh-steered boss: the NavMeshAgent plans movement but does not move the transform,
 * Update turns the agent's next position into a local velocity for the Animator, and
 * OnAnimatorMove snaps the transform onto that position. Attack, spin, spell and hit requests
 * arrive as public bools or through GetHit and are forwarded to the Animator as one-frame pulses.
 * GetHit applies damage through the StatController, rewards the hero with experience, shakes the
 * main camera and switches the boss's StatePatternEnemyBoss to its knockback or dead state. Start
 * must run first, since it caches every component the other methods use.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityStandardAssets.Characters.ThirdPerson;
public class MoveHelperBoss : MonoBehaviour
{
    private Vector2 smoothDeltaPosition = Vector2.zero;
    public Vector2 velocity = Vector2.zero;

    /// <summary>
    /// Set by GetHit and consumed by the next Update as a single-frame "Take Damage" pulse.
    /// </summary>
    bool Hit;
    Animator m_Animator;          // Reference to the Animator component.
    float m_ForwardAmount;
    private UnityEngine.AI.NavMeshAgent m_Agent;

    public bool m_Attack;
    public bool m_SpinAttack;
    public bool m_CastSpell;
    public ThirdPersonCharacter Hero;
    public float ExtraRotationBoost;
    public Transform HitTransform;
    public HpScript HpHandler;
    AttackController AttackCtrl;
    WeaponManager WeaponCtrl;
    StatController StatCtrl;
    public AudioEnemyController AudioEnemyCtrl;
    void Start()
    {
        // Scales uniformly from the current x scale only, e.g. x = 2 gives a size between 1.6 and
        // 2 on all three axes.
        float BossScale = transform.localScale.x * Random.Range(0.8f, 1f);
        transform.localScale = new Vector3(BossScale, BossScale, BossScale);
        m_Animator = GetComponent<Animator>();
        m_Agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // The agent keeps simulating its path, but the transform is moved by OnAnimatorMove
        // instead.
        m_Agent.updatePosition = false;

        AttackCtrl = GetComponent<AttackController>();
        StatCtrl = GetComponent<StatController>();
        WeaponCtrl = GetComponent<WeaponManager>();
    }



    public void GetHit(int Damage)
    {

        StatCtrl.EnemiesHp.GotDamage(StatCtrl, Damage);
        Hero.GetComponent<StatController>().AddExp(Hero.GetComponent<StatController>().ExpForEnemyHit);
        // Checked before LossHp, so a hit on a boss already at 0 hp only runs the two calls above.
        if (StatCtrl.GetHp() > 0)
        {
            Camera.main.DOPlayForward();

            // Short shake (0.1 s, strength 0.05); RestoreCamera then tweens the camera's local
            // position back to the origin.
            Camera.main.DOShakePosition(0.1f, 0.05f, 1, 90, true).OnComplete(RestoreCamera);

            StatCtrl.LossHp(Damage);


            // Re-read after LossHp to decide between the dead and knockback states.
            if (StatCtrl.GetHp() <= 0)
            {
                Hero.ChangeFollowingEnemies(-1);
                gameObject.layer = 8;
                GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().deadState;

            }
            else
            {
                GetComponent<StatePatternEnemyBoss>().currentState = GetComponent<StatePatternEnemyBoss>().knockbackState;
            }
            AudioEnemyCtrl.HitPlay();
            Hit = true;
            HitTransform.GetComponent<ParticleSystem>().Play();
        }
    }

    public void RestoreCamera()
    {
        Camera.main.transform.DOLocalMove(new Vector3(0, 0, 0), 0.05f);
    }

    public void MakeHit()
    {

        AttackCtrl.Attack(gameObject, Hero.gameObject, WeaponCtrl.GetCurrentWeapon());
    }


    void Update()
    {

        if (StatCtrl.IsDead())
        {
            m_Animator.SetBool("Die", true);
        }
        if (!StatCtrl.IsDead())
        {
        // Each flag is sent to the Animator and then cleared, so setting it true once gives one
        // frame of true; while dead only "Die" is driven.
        m_Animator.SetBool("Take Damage", Hit);
        Hit = false;
        m_Animator.SetBool("Melee Attack", m_Attack);
        m_Attack = false;

        m_Animator.SetBool("Spin Attack", m_SpinAttack);
        m_SpinAttack = false;

        m_Animator.SetBool("Cast Spell", m_CastSpell);
        m_CastSpell = false;
        }
        Vector3 worldDeltaPosition = m_Agent.nextPosition - transform.position;

        // Map 'worldDeltaPosition' to local space
        float dx = Vector3.Dot(transform.right, worldDeltaPosition);
        float dy = Vector3.Dot(transform.forward, worldDeltaPosition);
        Vector2 deltaPosition = new Vector2(dx, dy);

        float smooth = 5f;
        // Vector2.Lerp clamps t to [0,1], so with 5 the result equals this frame's deltaPosition.
        smoothDeltaPosition = Vector2.Lerp(smoothDeltaPosition, deltaPosition, smooth);

        // Update velocity if time advances
        if (Time.deltaTime > 1e-5f)
            velocity = smoothDeltaPosition / Time.deltaTime;

        // Update animation parameters
         m_Animator.SetFloat("Fly Forward", velocity.magnitude);      
        
    }
    /// <summary>
    /// Unity calls this while the Animator updates, so the agent's position takes the place of any
    /// root motion.
    /// </summary>
    void OnAnimatorMove()
    {
        // Update position to agent position
        transform.position = m_Agent.nextPosition;
    }
    System.Collections.Hashtable CurrentWeapon = new System.Collections.Hashtable();


}
