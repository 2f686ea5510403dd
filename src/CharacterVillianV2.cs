/*
 * Runs one enemy character: an integer state in actAnm, read by Update each frame, steers a
 * NavMeshAgent and queues legacy Animation clips. WALK loops through the patrol points from
 * SetPoints, and RUN heads for the point from SetDefencePoint; on arrival the character stops,
 * faces targetObj and starts a System.Timers.Timer. Each timer tick sets shotDue, Update turns it
 * into ATTACKMOD, and OnAttack fires one shot and schedules the next tick. OnHitBody subtracts
 * damage from healt; once isDeath is set, Update plays a single death clip and from then on only
 * stops the agent. In scenario mode, entered by Scenario and released by ScenarioStart, the
 * character instead moves to civilTarget and stabs the hostage.
 */
using UnityEngine;
using System.Timers;
using System.Collections.Generic;

public class CharacterVillianV2 : MonoBehaviour {

	public AudioSource shotgunSound ;
    /// <summary>
    /// Values for actAnm. Most only label the clip a helper is playing; Update acts on WALK, RUN
    /// and ATTACKMOD, and any other value, IDLE_NULL included, leaves the agent and the timer
    /// untouched for that frame.
    /// </summary>
    public const int IDLE_NULL = -1;
    public const int IDLE01 = 0;
    public const int IDLE02 = 1;
    public const int TURNLEFT45 = 2;
    public const int TURNRIGHT45 = 3;
    public const int TURNLEFT90 = 4;
    public const int TURNRIGHT90 = 5;
    public const int TURNLEFT180 = 6;
    public const int TURNRIGHT180 = 7;
    public const int STILLTOCROUCH = 8;
    public const int CROUCHTOSTILL = 9;
    public const int CROUCHTOPRONE = 10;
    public const int PRONETOCROUCH = 11;
    public const int WALK = 12;
    public const int WALKKNEEL = 13;
    public const int STRAFEFORWARD = 14;
    public const int STRFAEBACK = 15;
    /// <summary>
    /// Agent speed applied by walk(); runSpeed below is applied by run(), so the speed changes only
    /// when one of those is called.
    /// </summary>
    public float walkSpeed = 0.8f;
    public const int RUN = 16;
    public float runSpeed = 2.0f;
    public const int RELOADWALK = 17;
    public const int RELOADSTILL = 18;
    public const int RELOADCROUCH = 19;
    public const int RELOADPRONE = 20;
    public const int FIRESTILL01 = 21;
    public const int FIRESTILL02 = 22;
    public const int FIRESTILL03 = 23;
    public const int FIRESTILL04 = 24;
    public const int HITSTILL01 = 25;
    public const int HITSTILL02 = 26;
    public const int HITSTILL03 = 27;
    public const int HITSTILL04 = 28;
    public const int HITWALK01 = 29;
    public const int HITWALK02 = 30;
    public const int HITWALK03 = 31;
    public const int HITCOUCH01 = 32;
    public const int HITCOUCH02 = 33;
    public const int HITPRONE01 = 34;
    public const int HITPRONE02 = 35;
    public const int DEATHRUN = 36;
    public const int DEATHWALK01 = 37;
    public const int DEATHWALK02 = 38;
    public const int DEATHSTILL01 = 39;
    public const int DEATHSTILL02 = 40;
    public const int DEATHSTILL03 = 41;
    public const int DEATHSTILL04 = 42;
    public const int DEATHSTILL05 = 43;
    public const int DEATHCROUCH01 = 44;
    public const int DEATHCROUCH02 = 45;
    public const int DEATHPRONE01 = 46;
    public const int DEATHPRONE02 = 47;
    /// <summary>
    /// Not a clip: Update sets it when it sees shotDue, and the switch in the same frame calls
    /// OnAttack, which sets actAnm back to IDLE_NULL, so each timer tick fires once.
    /// </summary>
    public const int ATTACKMOD = 48;
    /// <summary>
    /// playStyle values that choose standing (ATT_NORM) or crouch (ATT_CROUCH) clips for firing,
    /// reacting to hits and dying.
    /// </summary>
    const int ATT_NORM = 0;
    const int ATT_CROUCH = 1;
    /// <summary>
    /// Hit points; OnHitBody subtracts its argument, and the character dies once the value reaches
    /// zero or below. SetHealt replaces it.
    /// </summary>
    public int healt = 90;
    public bool isDeath = false;
    public GameObject _GameManeger;
    /// <summary>
    /// Shots per report: once hitShotCount reaches this, OnAttack calls gameManager.IveBeenShot and
    /// resets the count, so with 6 every sixth shot is reported.
    /// </summary>
    public int hitRate = 6;

    int playStyle = ATT_CROUCH;
    bool pause = false;
    /// <summary>
    /// Starts true so scenario movement stays halted until ScenarioStart clears it; it is set true
    /// again on reaching civilTarget so that the stab runs once.
    /// </summary>
    bool scenario_end = true;
    Transform targetObj;
    public BoxCollider colliderBody;
    public BoxCollider colliderHead;
    public int headColliderType = 0;
    public GameObject fakeShadow;
    /// <summary>
    /// Patrol route built by SetPoints: element 0 is the transform passed in, followed by its
    /// direct children in hierarchy order.
    /// </summary>
    List<Transform> nextPoint;
    Transform defencePoint;
    /// <summary>
    /// Raises Elapsed on a thread-pool thread, not on Unity's main thread; see time_Elapsed.
    /// </summary>
    Timer time;
    NavMeshAgent navMesh;
    Animation anm;
    /// <summary>
    /// Index of the current patrol point; wraps to 0 after the last one.
    /// </summary>
    int pointCount = 0;
    int defenceIndex;
    /// <summary>
    /// Bounds handed to Randoms.GetRandomTime for the gap between shots; both stay 0 until
    /// SetAttackTime.
    /// </summary>
    int attackMin = 0;
    int attackMax = 0;
    /// <summary>
    /// Counts shots toward the reload on the tenth; reset to 0 there.
    /// </summary>
    int shotCount = 0;
    bool onstart = false;
    public int actAnm = IDLE_NULL;
    /// <summary>
    /// Makes the death clip start only once, although Update keeps entering the death branch every
    /// frame.
    /// </summary>
    bool isDeathAnm = false;
    /// <summary>
    /// Set when a hit interrupts walking. That hit already schedules run(), so SetDefencePoint then
    /// stores the point without calling run() itself.
    /// </summary>
    bool onWalkHit = false;
    int hitShotCount = 0;
    bool headShot = false;
    bool scenario = false;
    Vector3 civilTarget;
    public GameObject hostage;
    bool hostageDeath = false;
    /// <summary>
    /// True for the 1 s after a hit in scenario mode; while it is set, Update does nothing in the
    /// scenario branch.
    /// </summary>
    bool scenario_hit = false;
    /// <summary>
    /// Written by the timer thread and read by Update; volatile so that the main thread sees the
    /// write.
    /// </summary>
    volatile bool shotDue = false;

    /// <summary>
    /// Draws a fresh interval from attackMin and attackMax and restarts the timer. Does nothing
    /// once dead, which ends the firing loop. Called by name through Invoke from OnAttack and
    /// directly from OnEndRun.
    /// </summary>
    void startTimer() {
        if (!isDeath) {
            time.Interval = Randoms.GetRandomTime(attackMin, attackMax);
            time.Start();
        }
    }

    /// <summary>
    /// Builds the timer but does not start it; the first start comes from OnEndRun when the run to
    /// the defence point ends. navMesh and anm are null until this runs, so walk, run and the clip
    /// helpers depend on it having run.
    /// </summary>
    void Start () {
        time = new Timer();
        time.Elapsed += new ElapsedEventHandler(time_Elapsed);
        isDeath = false;
        navMesh = this.transform.GetComponent<NavMeshAgent>();
        anm = GetComponent<Animation>();
        idle01();

        // Firing, hit and death use the crouch animations.
        playStyle = ATT_CROUCH;
    }
    void MyDestroy()
    {
        Destroy(this.transform.gameObject);
    }

    void Update()
    {
        // While paused nothing advances: no steering, no death clip and no shot, even if shotDue
        // is already set.
        if (pause)
        {
            return;
        }

        if (isDeath)
        {
            // First frame after death only: a head shot plays a fixed final clip for the
            // playStyle, and anything else plays a random one chosen by OlumlerdenOlumBegen.
            if (!isDeathAnm)
            {
                if (headShot)
                {
                    isDeathAnm = true;
                    switch (playStyle)
                    {
                        case ATT_NORM:
                            death_still05();
                            break;

                        case ATT_CROUCH:
                            death_crouch02();
                            break;
                    }
                }
                else
                {
                    isDeathAnm = true;
                    actAnm = DEATHWALK01;
                    OlumlerdenOlumBegen();
                }
            }
            // Runs every frame while dead, so the agent stays halted.
            navMesh.Stop();
            return;
        }

        if (!scenario)
        {
            // Consumes the timer's flag on the main thread. ATTACKMOD replaces whatever state is
            // current, hit states included.
            if (shotDue) { shotDue = false; actAnm = ATTACKMOD; }
            switch (actAnm)
            {
                // Re-aims the agent every frame and moves on to the next point within 1 unit.
                // Example: with 3 points, reaching index 2 sets pointCount to 3, which wraps to 0.
                case WALK:
                    {
                        float dist = Vector3.Distance(this.transform.position, (nextPoint[pointCount].position));
                        navMesh.destination = (nextPoint[pointCount].position);
                        if (dist < 1.0f)
                        {
                            pointCount++;
                            if (pointCount >= nextPoint.Count)
                            {
                                pointCount = 0;
                            }
                        }
                    }
                    break;

                case IDLE01:
                    {

                    }
                    break;
                case RUN:
                    {
                        // Heads for the defence point until within 1 unit, then calls OnEndRun.
                        // OnEndRun sets actAnm to IDLE_NULL, so this branch ends after one
                        // arrival.
                        float dist = Vector3.Distance(this.transform.position, defencePoint.position);

                        if (dist > 1)
                        {
                            navMesh.destination = defencePoint.position;
                        }
                        else
                        {
                            OnEndRun();
                        }
                    }
                    break;

                case ATTACKMOD:
                    {
                        OnAttack();
                    }
                    break;

                case RELOADSTILL:
                    {

                    }
                 break;

                case IDLE_NULL:
                    {
                    }
                    break;
                case DEATHWALK01:
                    {

                    }
                    break;
            }
        }
        else
        {
            // Scenario branch: halted while a hit is being taken, and halted until ScenarioStart
            // clears scenario_end.
            if (!scenario_hit)
            {
                if (!scenario_end)
                {
                    float dist = Vector3.Distance(this.transform.position, civilTarget);

                    // Within 1.7 units of civilTarget the agent stops. Unless the hostage is
                    // already dead, the stab plays at 0.2 s and the hostage is killed at 1 s;
                    // otherwise the character goes idle. Setting scenario_end to true keeps this
                    // from repeating on the next frame.
                    if (dist < 1.7f)
                    {
                        navMesh.Stop();
                        if (!hostageDeath)
                        {
                            Invoke("stab", 0.2f);
                            Invoke("hostageOnDeath", 1f);
                        }
                        else
                        {
                            idle01();
                        }
                        scenario_end = true;
                    }
                    navMesh.destination = civilTarget;
                }
                else
                {
                    navMesh.Stop();
                }
            }
        }

    }

    void OnDisable()
    {
        // Stops and releases the timer created in Start.
        time.Stop();
        time.Dispose();
    }

    void _LookAt()
    {
        // Uses the target's x and z with this character's own y, so LookAt only turns it about the
        // vertical axis.
        Vector3 target = new Vector3(targetObj.transform.position.x, transform.position.y, targetObj.transform.position.z);
        transform.LookAt(target);
    }

    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler only sets
    /// shotDue. Update turns it into ATTACKMOD on the main thread, so a hit state set there
    /// meanwhile does not cost the shot.
    /// </summary>
    void time_Elapsed(System.Object sender, ElapsedEventArgs e)
    {
        if (pause) return;

        // Once dead, the handler only records a death state and stops the timer; startTimer also
        // refuses to restart it.
        if (isDeath)
        {
            actAnm = DEATHSTILL02;
            time.Stop();
            return;
        }
        // Stopping keeps the timer from ticking again on the same interval; OnAttack schedules
        // startTimer, which draws a new interval.
        time.Stop();
        shotDue = true;
    }

    void OnAttack()
    {
        // When paused, the shot is dropped and no next timer is scheduled.
        if (pause)
        {
            actAnm = IDLE_NULL;
            return;
        }

        // The sound plays only when db.GetFx() returns 1.
        if(db.GetFx() == 1)
            this.shotgunSound.Play();

        // Both styles do the same bookkeeping and differ only in the fire and reload clips.
        switch (playStyle)
        {
            case (ATT_NORM):
                {
                    actAnm = IDLE_NULL;
                    fire_still02();
                    // Counts toward the hitRate report checked after the switch.
                    hitShotCount++;

                    shotCount++;
                    // Every tenth shot plays a reload and waits 2 s instead of 1 s before the
                    // next timer. shotCount then starts over.
                    if (shotCount == 10)
                    {
                        // Invoke with delay 0 runs reload_still later rather than here; because of
                        // CompleteOthers, its clip waits for the fire clip.
                        Invoke("reload_still", 0);
                        Invoke("startTimer", 2);
                        shotCount = 0;
                    }
                    else
                    {
                        Invoke("startTimer", 1);
                    }

                }
                break;

            case (ATT_CROUCH):
                {
                    actAnm = IDLE_NULL;
                    fire_crouch();
                    hitShotCount++;

                    shotCount++;
                    // Same tenth-shot reload as the standing branch, with crouch clips.
                    if (shotCount == 10)
                    {
                        Invoke("reload_crouch", 0);
                        Invoke("startTimer", 2);
                        shotCount = 0;
                    }
                    else
                    {
                        Invoke("startTimer", 1);
                    }
                }
                break;
        }

        // Example: with hitRate 6, shots 6, 12, 18 and so on each call IveBeenShot with this
        // character's position.
        if(hitShotCount >= hitRate)
        {
            hitShotCount = 0;
            _GameManeger.GetComponent<gameManager>().IveBeenShot(this.transform.position);
        }

    }

    /// <summary>
    /// Applies weaponsType as damage and returns true only for the hit that kills. Example: with
    /// healt 90, three hits of 30 return false, false, true. On the killing hit both colliders and
    /// the fake shadow shrink to zero size, and Update plays the death clip on its next frame.
    /// </summary>
    public bool OnHitBody(int weaponsType)
    {
        healt -= weaponsType;
        if (healt <= 0)
        {
            colliderBody.size = new Vector3(0, 0, 0);
            colliderHead.size = new Vector3(0, 0, 0);
            fakeShadow.transform.localScale = new Vector3(0, 0, 0);
            isDeath = true;
            return true;
        }
       // In scenario mode a hit halts the scenario branch and stops the agent; continueScenario
       // calls run() again after 1 s.
       if (scenario)
        {
            scenario_hit = true;
            navMesh.Stop();
            Debug.Log("he burada");
            Invoke("continueScenario", 1);
        }


        // A hit while running or walking plays a hit clip, then after 2 s switches to run() and
        // resumes the agent stopped here. Any other state only gets a random hit clip for the
        // playStyle.
        if (actAnm == RUN)
        {
            navMesh.Stop();
            hit_still02();
            Invoke("run", 2f);
            Invoke("startNavMesh", 2f);
        }
        else if (actAnm == WALK)
        {
            onWalkHit = true;
            navMesh.Stop();
            hit_still02();
            Invoke("run", 2f);
            Invoke("startNavMesh", 2f);
        }
        else
        {
           switch (playStyle)
            {
                case ATT_NORM:
                    SelectHitAnm();
                    break;

                case ATT_CROUCH:
                    SelectHitAnm();
                    break;
            }
        }

        return false;
    }


    /// <summary>
    /// Ends the 1 s hit pause set in OnHitBody and restarts the run clip and speed.
    /// </summary>
    void continueScenario()
    {
        scenario_hit = false;
        run();
    }

    void OnDeathAnm()
    {

    }

    /// <summary>
    /// Called when the defence point is reached. After 0.2 s the character turns toward targetObj;
    /// the agent stops and a fire or crouch clip plays. actAnm then becomes IDLE_NULL, which also
    /// replaces the STILLTOCROUCH written by still_to_crouch, so Update stops steering. Finally the
    /// first shot timer starts.
    /// </summary>
    void OnEndRun()
    {
        switch (playStyle)
        {
            case ATT_NORM:
                Invoke("_LookAt", 0.2f);
                navMesh.Stop();
                fire_still02();
                actAnm = IDLE_NULL;
                startTimer();
                break;

            case ATT_CROUCH:
                Invoke("_LookAt", 0.2f);
                navMesh.Stop();
                still_to_crouch();
                actAnm = IDLE_NULL;
                startTimer();
                break;
        }
    }

    /// <summary>
    /// Invoked 2 s after a hit while moving, to undo the navMesh.Stop in OnHitBody.
    /// </summary>
    void startNavMesh()
    {
        navMesh.Resume();
    }

    /// <summary>
    /// Invoked 1 s after reaching the hostage: kills the hostage and reports the end of the
    /// scenario to gameManager.
    /// </summary>
    void hostageOnDeath()
    {
        hostage.GetComponent<CharactercivilianV1>().OnDeath();
        _GameManeger.GetComponent<gameManager>().OnScenarioEnd();
    }

    /// <summary>
    /// Makes arrival at civilTarget fall back to idle instead of stabbing.
    /// </summary>
    public void OnHostageDeath()
    {
        hostageDeath = true;
    }

    /// <summary>
    /// Enters scenario mode: Update skips the normal states from now on, the knife run clip starts
    /// after 1 s, and movement waits for ScenarioStart. SetDefencePoint, SetTarget and
    /// SetAttackTime are ignored afterwards.
    /// </summary>
    public void Scenario(Vector3 _civilTarget)
    {
        scenario = true;
        civilTarget = _civilTarget;
        Invoke("run_knife",1);
    }

    public void ScenarioStart()
    {
        scenario_end = false;
    }

    /// <summary>
    /// Replaces the route with the given transform followed by its direct children, then starts
    /// walking; in scenario mode walk() does nothing.
    /// </summary>
    public void SetPoints(Transform points)
    {
        nextPoint = new List<Transform>();
        nextPoint.Add(points);

        foreach (Transform point in points)
        {
            nextPoint.Add(point);
        }

        walk();
    }


    /// <summary>
    /// Ignored in scenario mode and once dead.
    /// </summary>
    public void SetDefencePoint(Transform defenceP, int _defenceIndex)
    {
        if (scenario)
            return;

        if (!isDeath)
        {
            defenceIndex = _defenceIndex;
            defencePoint = defenceP;
            if (!onWalkHit)
            {
                run();
            }
        }
    }

    /// <summary>
    /// Sets the transform that _LookAt turns toward; ignored in scenario mode.
    /// </summary>
    public void SetTarget(Transform _target)
    {
        if (scenario)
            return;

        targetObj = _target;
    }

    /// <summary>
    /// Sets the interval bounds read by the next startTimer; ignored in scenario mode.
    /// </summary>
    public void SetAttackTime(int min, int max)
    {
        if (scenario)
            return;

        attackMin = min;
        attackMax = max;
    }

    /// <summary>
    /// Schedules removal of the whole GameObject 5 s later.
    /// </summary>
    public void OnDeath()
    {
        Invoke("MyDestroy", 5.0f);
    }

    /// <summary>
    /// Returns the index given with the last accepted SetDefencePoint.
    /// </summary>
    public int GetDefenceIndex()
    {
        return defenceIndex;
    }

    public void SetHealt(int val)
    {
        healt = val;
    }

    /// <summary>
    /// Each clip helper queues its clip with CompleteOthers, so the clip starts only after the
    /// clips already playing finish.
    /// </summary>
    public void idle01()
    {
        anm.CrossFadeQueued("idle01", 0.1F, QueueMode.CompleteOthers);
    }
    public void idle02()
    {
        anm.CrossFadeQueued("idle02", 0.1F, QueueMode.CompleteOthers);
    }
    public void turnleft45()
    {
    }
    public void turnright45()
    {
    }
    public void turnleft90()
    {
    }
    public void turnright90()
    {
    }
    public void turnleft180()
    {
    }
    public void turnright180()
    {
    }
    /// <summary>
    /// Sets actAnm to STILLTOCROUCH, which Update's switch does not act on.
    /// </summary>
    public void still_to_crouch()
    {
        actAnm = STILLTOCROUCH;
        anm.CrossFadeQueued("still_to_crouch", 0.3F, QueueMode.CompleteOthers);
    }
    public void crouch_to_still()
    {
    }
    public void crouch_to_prone()
    {
    }
    public void prone_to_crouch()
    {
    }
    /// <summary>
    /// Ignored in scenario mode; otherwise sets the walking speed and the WALK state that Update
    /// steers by.
    /// </summary>
    public void walk()
    {
        if (!scenario)
        {
            navMesh.speed = walkSpeed;
            actAnm = WALK;
            anm.CrossFadeQueued("walk", 0.3F, QueueMode.CompleteOthers);
        }
    }
    public void walk_kneel()
    {
    }
    public void strafe_forward()
    {
    }
    public void strfae_back()
    {
    }
    /// <summary>
    /// Does nothing once dead, so a run scheduled by a hit before death does not restart movement.
    /// </summary>
    public void run()
    {
        if (isDeath)
            return;

        navMesh.speed = runSpeed;
        actAnm = RUN;
        anm.CrossFadeQueued("run", 0.3F, QueueMode.CompleteOthers);
    }
    public void reload_walk()
    {

    }
    public void reload_still()
    {
        actAnm = RELOADSTILL;
        anm.CrossFadeQueued("reload_still", 0.3F, QueueMode.CompleteOthers);
    }
    public void reload_crouch()
    {
        actAnm = RELOADCROUCH;
        anm.CrossFadeQueued("reload_crouch", 0.3F, QueueMode.CompleteOthers);
    }
    public void reload_prone()
    {
    }
    public void fire_still01()
    {
    }
    /// <summary>
    /// Sets IDLE_NULL so that Update leaves the agent alone while the shot plays.
    /// </summary>
    public void fire_still02()
    {
        actAnm = IDLE_NULL;
        anm.CrossFadeQueued("fire_still02", 0.3F, QueueMode.CompleteOthers);
    }
    public void fire_walk()
    {
    }
    public void fire_walk_kneel()
    {
    }
    public void fire_gunplay()
    {

    }
    public void fire_crouch()
    {
        actAnm = IDLE_NULL;
        anm.CrossFadeQueued("fire_crouch", 0.3F, QueueMode.CompleteOthers);

    }
    public void fire_prone()
    {
    }
    /// <summary>
    /// The hit helpers store their constant in actAnm, and Update's switch does not act on it, so
    /// the agent is not steered until another call changes the state.
    /// </summary>
    public void hit_still01()
    {
        actAnm = HITSTILL01;
        anm.CrossFadeQueued("hit_still01", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_still02()
    {
        actAnm = HITSTILL02;
        anm.CrossFadeQueued("hit_still02", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_still03()
    {
        actAnm = HITSTILL03;
        anm.CrossFadeQueued("hit_still03", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_still04()
    {
        actAnm = HITSTILL04;
        anm.CrossFadeQueued("hit_still04", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_walk01()
    {
        actAnm = HITWALK01;
        anm.CrossFadeQueued("hit_walk01", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_walk02()
    {
        actAnm = HITWALK02;
        anm.CrossFadeQueued("hit_walk02", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_walk03()
    {
        actAnm = HITWALK03;
        anm.CrossFadeQueued("hit_walk03", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_crouch01()
    {
        actAnm = HITCOUCH01;
        anm.CrossFadeQueued("hit_crouch01", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_crouch02()
    {
        actAnm = HITCOUCH02;
        anm.CrossFadeQueued("hit_crouch02", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_prone01()
    {
        actAnm = HITPRONE01;
        anm.CrossFadeQueued("hit_prone01", 0.3F, QueueMode.CompleteOthers);
    }
    public void hit_prone02()
    {
    }
    public void death_run()
    {

    }
    public void death_walk01()
    {
    }
    public void death_walk02()
    {
    }
    /// <summary>
    /// The death helpers only queue a clip and leave actAnm unchanged.
    /// </summary>
    public void death_still01()
    {
        anm.CrossFadeQueued("death_still01", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_still02()
    {
        anm.CrossFadeQueued("death_still02", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_still03()
    {
        anm.CrossFadeQueued("death_still03", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_still04()
    {
        anm.CrossFadeQueued("death_still04", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_still05()
    {
        anm.CrossFadeQueued("death_still05", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_crouch01()
    {
        anm.CrossFadeQueued("death_crouch01", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_crouch02()
    {
        anm.CrossFadeQueued("death_crouch02", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_prone01()
    {
        anm.CrossFadeQueued("death_prone01", 0.3F, QueueMode.CompleteOthers);
    }
    public void death_prone02()
    {
        anm.CrossFadeQueued("death_prone02", 0.3F, QueueMode.CompleteOthers);
    }

    /// <summary>
    /// Unlike the queued helpers, this stops every clip and plays the knife run at once.
    /// </summary>
    public void run_knife()
    {
        actAnm = IDLE_NULL;
        anm.Stop();
        anm.Play("run_knife");
    }

    /// <summary>
    /// Clears the current clips so the stab starts without waiting for them.
    /// </summary>
    public void stab()
    {
        actAnm = IDLE_NULL;
        anm.Stop();
        anm.CrossFadeQueued("stab", 0.3F, QueueMode.CompleteOthers);
    }

    public void idle01_01()
    {
        anm.CrossFadeQueued("idle01_01", 0.3F, QueueMode.CompleteOthers);
    }

    public void idle02_02()
    {
        anm.CrossFadeQueued("idle02_02", 0.3F, QueueMode.CompleteOthers);
    }

    public void atesDuz()
    {
        anm.CrossFadeQueued("atesDuz", 0.3F, QueueMode.CompleteOthers);
    }
    public void atesAsagi()
    {
        anm.CrossFadeQueued("atesAsagi", 0.3F, QueueMode.CompleteOthers);
    }

    /// <summary>
    /// Draws a random index and maps it to a hit clip for the playStyle; an index with no case
    /// plays nothing.
    /// </summary>
    void SelectHitAnm()
    {
        switch (playStyle)
        {
            case ATT_NORM:
                int rand = Randoms.GetRandomHitStyle01();
                switch (rand)
                {
                    case 0:
                        hit_still01();
                        break;

                    case 1:
                        hit_still02();
                        break;

                    case 2:
                        hit_still03();
                        break;

                    case 3:
                        hit_still04();
                        break;
                }
                break;

            case ATT_CROUCH:
                int rand1 = Randoms.GetRandomHitCrouch();
                switch (rand1)
                {
                    case 0:
                        hit_crouch01();
                        break;

                    case 1:
                        hit_crouch02();
                        break;

                }
                break;
        }
    }

    /// <summary>
    /// Picks a random death clip for the playStyle the same way; an index with no case plays
    /// nothing.
    /// </summary>
    void OlumlerdenOlumBegen()
    {
        switch (playStyle)
        {
            case ATT_NORM:
                int rand = Randoms.GetRandomDeathStyle1();
                switch (rand)
                {
                    case 0:
                        death_still01();
                        break;

                    case 1:
                        death_still02();
                        break;

                    case 2:
                        death_still03();
                        break;

                    case 3:
                        death_still04();
                        break;

                    case 4:
                        death_still05();
                        break;
                }
                break;

            case ATT_CROUCH:
                int rand1 = Randoms.GetRandomDeathCrouch();
                switch (rand1)
                {
                    case 0:
                        death_crouch01();
                        break;

                    case 1:
                        death_crouch02();
                        break;

                }
                break;
        }


    }

    /// <summary>
    /// Pausing stops every clip and the agent. On resume, if the character is alive, scenario mode
    /// restarts the knife run, and WALK or RUN restarts its clip and speed. Other states resume
    /// with no clip until the next helper call.
    /// </summary>
    public void SetPause(bool stt)
    {
        pause = stt;

        if (stt)
        {
            anm.Stop();
            navMesh.Stop();
        }
        else
        {
            if (!isDeath)
            {
                Debug.Log("Animasyon " + actAnm);
                if(scenario)
                {
                    run_knife();
                }
                switch (actAnm)
                {
                    case WALK:

                        walk();
                        break;

                    case RUN:

                        run();
                        break;
                }

            }
        }
        pause = stt;
    }
}
