/*
 * Drives one civilian: state selects what Update does each frame. WALK and RUN steer a
 * NavMeshAgent through the same looping waypoint list, and DEATH plays the kneeling death once and
 * destroys the object 10 s later. SetPoint must be called first; it builds the list and starts
 * walking 2 s later. OnDeath can arrive from another character at any time, and the delayed starts
 * check for DEATH so they do not undo it. set_sadAnm marks the civilian as the scenario hostage,
 * whose death is reported to gameManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharactercivilianV1 : MonoBehaviour {

    const int WALK = 0;
    /// <summary>
    /// The value -1 matches no case in Update, so the civilian stands still until delayRun or
    /// beforeRun sets a moving state.
    /// </summary>
    int state = -1;
    public float walkSpeed;
    const int RUN = 1;
    public float runSpeed;
    const int DEATH = 2;

    Animation anm;
    /// <summary>
    /// Route: the transform given to SetPoint, then its direct children.
    /// </summary>
    List<Transform> nextWPoint;
    int pointCount = 0;
    NavMeshAgent navMesh;
    bool deathEn = false;
    GameObject _gameManager;
    bool scenarioEn = false;
    bool pause = false;
    public BoxCollider coll;

	void Start () {
        anm = GetComponent<Animation>();
        navMesh = GetComponent<NavMeshAgent>();
	}

    void Update()
    {
        if (pause) return;

        switch (state)
        {
            // Re-aims every frame and advances within 1 unit, wrapping to the first point after
            // the last. RUN below steers the same way; only the speed set in beforeRun differs.
            case WALK:
                {
                    float dist = Vector3.Distance(this.transform.position, (nextWPoint[pointCount].position));
                    navMesh.destination = (nextWPoint[pointCount].position);
                    if (dist < 1.0f)
                    {
                        pointCount++;
                        if (pointCount >= nextWPoint.Count)
                        {
                            pointCount = 0;
                        }
                    }

                }
                break;

                case RUN:
                {
                    float dist = Vector3.Distance(this.transform.position, (nextWPoint[pointCount].position));
                    navMesh.destination = (nextWPoint[pointCount].position);
                    if (dist < 1.0f)
                    {
                        pointCount++;
                        if (pointCount >= nextWPoint.Count)
                        {
                            pointCount = 0;
                        }
                    }
                }
                break;
            case DEATH:
                {
                    // deathEn makes the clip, the stop and the 10 s destroy happen once.
                    if(!deathEn)
                    {
                        deathEn = true;
                        anm_death_kneel();
                        navMesh.Stop();

                        Invoke("destroyMy",10);
                    }
                }
                break;
        }
    }

    public void SetPoint(Transform points)
    {
        nextWPoint = new List<Transform>();
        nextWPoint.Add(points);

        foreach (Transform point in points)
        {
            nextWPoint.Add(point);
        }

        // Walking begins 2 s later, in delayRun.
        Invoke("delayRun",2);
    }

    void delayRun()
    {
        if (state == DEATH) return;
        navMesh.speed = walkSpeed;
        state = WALK;
        anm_walk();
    }

    void destroyMy()
    {
        Destroy(this.transform.gameObject);
    }

    public void anm_idle_standart()
    {
        anm.CrossFadeQueued("idle_standart", 0.3F, QueueMode.CompleteOthers);
    }
    public void anm_idle_sad()
    {
        anm.CrossFadeQueued("idle_sad", 0.3F, QueueMode.CompleteOthers);
    }
    public void anm_idle_kneel()
    {
        anm.CrossFadeQueued("idle_kneel", 0.5F, QueueMode.CompleteOthers);
    }
    public void anm_walk()
    {
        anm.CrossFadeQueued("walk", 0.3F, QueueMode.CompleteOthers);
    }
    public void anm_run()
    {
        anm.CrossFadeQueued("run", 0.3F, QueueMode.CompleteOthers);
    }
    public void anm_scare()
    {
        anm.CrossFadeQueued("scare", 0.1F, QueueMode.CompleteOthers);
    }
    public void anm_death01()
    {
        anm.CrossFadeQueued("death01", 0.3F, QueueMode.CompleteOthers);
    }
    public void anm_death02()
    {
        anm.CrossFadeQueued("death02", 0.3F, QueueMode.CompleteOthers);
    }
    public void anm_death_kneel()
    {
        anm.CrossFadeQueued("death_kneel", 0.3F, QueueMode.CompleteOthers);
    }


    /// <summary>
    /// Shrinks the collider to a tiny box and leaves the death to the next Update. Reports to
    /// gameManager only for the scenario hostage.
    /// </summary>
    public void OnDeath()
    {
        coll.size = new Vector3(0.001f,0.001f,0.001f);
        state = DEATH;

        if(scenarioEn)
        {
            _gameManager.GetComponent<gameManager>().OnScenarioEnd();
        }
    }

    void runForrestRun()
    {
        navMesh.Stop();
        // A state of -1 stops Update from steering while the scare animation plays. Running starts
        // 5 s later, unless the civilian has died by then.
        state = -1;
        anm_scare();

        Invoke("beforeRun",5);
    }

    /// <summary>
    /// Ends the scare from runForrestRun unless the civilian died meanwhile, and resumes the agent
    /// stopped there.
    /// </summary>
    void beforeRun()
    {
        if (state == DEATH) return;
        navMesh.Resume();
        navMesh.speed = runSpeed;
        state = RUN;
        anm_run();
    }


    /// <summary>
    /// Marks this civilian as the scenario hostage and keeps the manager for OnDeath; the scare
    /// clip starts after 0.5 s.
    /// </summary>
    public void set_sadAnm(GameObject gameManagerObj)
    {
        scenarioEn = true;
        _gameManager = gameManagerObj;
        Invoke("anm_scare",0.5f);
    }

    /// <summary>
    /// Stops the agent and clears all clips; Update returns early until pauseEndCivil.
    /// </summary>
    public void pauseCivil()
    {
        pause = true;
        navMesh.Stop();
        anm.Stop();
    }

    /// <summary>
    /// pauseCivil called Animation.Stop, which cleared the clip, and stopped the agent, so the clip
    /// for the current state is restarted and a walking or running agent resumed.
    /// </summary>
    public void pauseEndCivil()
    {
        pause = false;
        switch(state)
        {
            case WALK:
                anm_walk();
                navMesh.Resume();
                break;

            case RUN:
                anm_run();
                navMesh.Resume();
                break;
        }
    }
}
