/*
 * Drives a character that walks to randomly chosen target nodes, looks at the problem nodes found
 * there, and panics and can die if one is active. Update runs a state machine over isSearching,
 * isLooking, isPanicking and isDead. FindNewPath picks a target and starts Node.PathFind on the
 * neighbours of the nearest node, and a path arrives back through SetNewPath. The path is walked
 * node by node until DoTargetFound switches to looking. An active look target starts the panic
 * branch, which calls myWorrier.ReduceHealth every frame and ends in OnDeath once currentHealth is
 * 1 or more.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Worrier : MonoBehaviour
{

    private CharacterController characterController;

    public GUIWorrier myWorrier;

    public float reduceHealthSpeed;
    public int myTextIndex;

    public Node currentTargetNode;
    public Node nextNode;

    public Animation worrierAnimation;

    public bool isDead;


    /// <summary>
    /// Scans the movement nodes and then the target nodes for the one nearest in straight-line
    /// distance; a tie keeps the earlier node because the comparison is strict. It is recomputed on
    /// every access and needs at least one movement node, because index 0 is read first.
    /// </summary>
    Node closestNode
    {
        get
        {
            //Find Closest Node
            Node closestNode = NodeHandler.Instance.movementNodes[0];
            for (int i = 1; i < NodeHandler.Instance.movementNodes.Count; i++)
            {
                if (Vector3.Distance(transform.position, NodeHandler.Instance.movementNodes[i].transform.position) < Vector3.Distance(transform.position, closestNode.transform.position))
                {
                    closestNode = NodeHandler.Instance.movementNodes[i];
                }
            }
            for (int i = 0; i < NodeHandler.Instance.targetNodes.Count; i++)
            {
                if (Vector3.Distance(transform.position, NodeHandler.Instance.targetNodes[i].transform.position) < Vector3.Distance(transform.position, closestNode.transform.position))
                {
                    closestNode = NodeHandler.Instance.targetNodes[i];
                }
            }
            return closestNode;
        }
    }

    //Movement Variables
    List<Node> newNodePath;
    /// <summary>
    /// True while a path request is pending. SetNewPath clears it, which also stops FindNewPath
    /// from restarting itself.
    /// </summary>
    bool isSearching;
    bool isLooking;
    bool isPanicking;
    int lookCount;
    float lookTimer;

    public float targetTimer;

    /// <summary>
    /// Problem nodes at the reached target, checked one at a time from index 0.
    /// </summary>
    List<Node> currentLookTargets;

    public RotateScript worrierRotation;

    public string NAME;
    void Start()
    {
        //Get CC
        characterController = transform.GetComponent<CharacterController>();
        //Basic Setup
        currentTargetNode = closestNode;
        // Must be set before FindNewPath runs, because that coroutine only restarts itself while
        // this flag is true.
        isSearching = true;
        StartCoroutine(FindNewPath());

        myWorrier.SetHealth(0);
        myWorrier.NameMe(NAME);
    }

    // Update is called once per frame
    void Update()
    {

        //Force Under Y 0
        Vector3 fixedPosition = transform.position;
        // Flattens the position to y 0 at the start of each frame, undoing any vertical drift from
        // the previous Move.
        fixedPosition.y = 0;
        transform.position = fixedPosition;

        if (!isDead)
        {
            if (!isPanicking)
            {
                Vector3 flatPosition = new Vector3(transform.position.x, 0, transform.position.z);
                if (!isLooking)
                {
                    if (!isSearching)
                    {
                        // Arrival uses full 3D distance against nodeRadius. DoTargetFound sets
                        // isLooking or isSearching itself, so the else-if below does not start a
                        // second search that frame, though the walk and Move still run once more.
                        if(Vector3.Distance(currentTargetNode.transform.position, transform.position) < NodeHandler.Instance.nodeRadius)
                        {
                            DoTargetFound();
                        }
                        //ASSIGN NEXT NODE
                        if (newNodePath != null && newNodePath.Count > 0)
                        {
                            if (Vector3.Distance(newNodePath[0].transform.position, transform.position) < NodeHandler.Instance.nodeRadius)
                            {

                                // A waypoint inside nodeRadius is dropped without steering that
                                // frame, and the next waypoint is steered to on the following
                                // frame.
                                newNodePath.Remove(newNodePath[0]);
                            }
                            else
                            {
                                nextNode = newNodePath[0];
                                Vector3 targetVector = new Vector3(newNodePath[0].transform.position.x, 0, newNodePath[0].transform.position.z);
                                // Turns gradually by worrierTurnSpeed times deltaTime. Move always
                                // goes along transform.forward, so the character follows its
                                // facing rather than heading straight at the node.
                                transform.forward = Vector3.Slerp(transform.forward, Vector3.Normalize(targetVector - flatPosition), WorrierController.Instance.worrierTurnSpeed * Time.deltaTime);
                            }
                        }
                        else if (!isSearching && !isLooking)
                        {
                            // No path and no search is running, so a new one is requested.
                            isSearching = true;
                            StartCoroutine(FindNewPath());
                        }

                        if (!worrierAnimation.IsPlaying("WalkCycle"))
                        {
                            worrierAnimation.Play("WalkCycle");
                        }

                        //MOVE TOWARDS NODE
                        characterController.Move((transform.forward * WorrierController.Instance.worrierMoveSpeed) * Time.deltaTime);

                    }
                }
                else
                {
                    // Faces the first look target for worrierLookTime seconds before checking it.
                    if (lookTimer < WorrierController.Instance.worrierLookTime)
                    {
                        //LOOKING AT PROBLEM
                        Vector3 targetVector = new Vector3(currentLookTargets[0].transform.position.x, 0, currentLookTargets[0].transform.position.z);
                        transform.forward = Vector3.Slerp(transform.forward, Vector3.Normalize(targetVector - flatPosition), WorrierController.Instance.worrierLookSpeed * Time.deltaTime);

                        lookTimer += Time.deltaTime;


                        if (!worrierAnimation.IsPlaying("Idle"))
                        {
                            worrierAnimation.Play("Idle");
                        }
                    }
                    else
                    {
                        //FINDING PROBLEM
                        //If Its Active
                        if (currentLookTargets[0].isActive)
                        {
                            // currentLookTargets[0] is left in place because the panic branch
                            // keeps checking it.
                            isPanicking = true;
                            StartCoroutine(BeginWorrying());
                        }
                        else
                        {
                            // An inactive target is dropped and lookTimer is reset, so the next
                            // target gets its own full look time. Once none are left, searching
                            // starts again.
                            currentLookTargets.RemoveAt(0);
                            //If We Finish Looking

                            if (currentLookTargets.Count < 1)
                            {
                                isLooking = false;
                                isSearching = true;
                                StartCoroutine(FindNewPath());
                                lookTimer = 0;
                            }
                            lookTimer = 0;
                        }
                    }
                }
            }
            //IF WERE PANOCKING
            else
            {
                // Panic ends as soon as the watched target turns inactive. isLooking is still true
                // and lookTimer is still past worrierLookTime, so next frame that target is
                // removed from the list.
                if (currentLookTargets[0].isActive == false)
                {
                    StopCoroutine(BeginWorrying());
                    StartCoroutine(CeaseWorrying());
                    isPanicking = false;
                }
                else
                {
                    //If Were 50% There
                    if (myWorrier.healthBar.currentHealth < 1)
                    {
                        //Do 50% Death Things
                        if (!worrierAnimation.IsPlaying("50_panic"))
                        {
                            Debug.Log("PLAY");
                            worrierAnimation.Play("50_panic");
                        }
                    }
                    else
                    {
                        //Do 100$ Death Things
                        if (!worrierAnimation.IsPlaying("100_panic"))
                        {
                            worrierAnimation.Play("100_panic");
                        }
                        // isDead blocks all further Update logic, so death is reported once.
                        // ReduceHealth still runs in this frame.
                        isDead = true;
                        OnDeath();
                        characterController.enabled = false;
                    }
                    myWorrier.ReduceHealth(reduceHealthSpeed * Time.deltaTime);
                }
            }
        }

    }
    //DEATH
    public void OnDeath()
    {
        // Death is reported only when a GameController instance exists.
        if (GameController.instance != null)
        {
            GameController.instance.CharacterDied(this);
        }
    }

    //NODE FINDING COROUTINES
    IEnumerator FindNewPath()
    {
        // Works on a copy so that removing a candidate leaves NodeHandler's list unchanged.
        List<Node> potentialTargets = new List<Node>(NodeHandler.Instance.targetNodes);

        Node newCurrentTargetNode = potentialTargets[Random.Range(0, potentialTargets.Count)];
        // A target within 1 unit of the current one gets a single re-pick from the rest, and the
        // re-pick is used without a distance check.
        if(Vector3.Distance(newCurrentTargetNode.transform.position, currentTargetNode.transform.position) > 1)
        {
            currentTargetNode = newCurrentTargetNode;
        }
        else
        {
            potentialTargets.Remove(newCurrentTargetNode);
            newCurrentTargetNode = potentialTargets[Random.Range(0, potentialTargets.Count)];
        }
        currentTargetNode = newCurrentTargetNode;

        //START ALL CONNECTIONS
        foreach (Node connectedNode in closestNode.connectedNodes)
        {
            // Each neighbour gets its own path list and runs PathFind itself. A frame is yielded
            // before each start, and closestNode is recomputed on each use.
            List<Node> newListRoot = new List<Node>();
            newListRoot.Add(connectedNode);
            yield return null;
            connectedNode.StartCoroutine(connectedNode.PathFind(this, currentTargetNode, closestNode, newListRoot));
        }

        // Runs the whole search again until SetNewPath clears isSearching.
        if (isSearching)
        {
            StartCoroutine(FindNewPath());
        }
    }

    IEnumerator BeginWorrying()
    {
        // myTextIndex picks the response text for every active target that has a problem.
        for(int i = 0; i < currentLookTargets.Count; i++)
        {
            if(currentLookTargets[i].isActive && currentLookTargets[i].myProblem != null)
            {
                myWorrier.ActivateSpeechBubble(currentLookTargets[i].myProblem.responses[myTextIndex]);
            }
        }

        yield return null;
    }
    IEnumerator CeaseWorrying()
    {
        myWorrier.DeActivateSpeechBubble();

        yield return null;
    }

    /// <summary>
    /// Path-finding results arrive here. The list is copied so that removals in Update leave the
    /// caller's list unchanged, and any later call replaces the current path.
    /// </summary>
    public void SetNewPath(List<Node> newList)
    {
        newNodePath = new List<Node>(newList);
        isSearching = false;
    }

    void DoTargetFound()
    {
        
        // A target with problem nodes queues all of them for looking; a target without any starts
        // a new search.
        if (currentTargetNode.problemNodes.Length > 0)
        {
            currentLookTargets = new List<Node>();
            //Add All Problems
            foreach (Node i in currentTargetNode.problemNodes)
            {
                currentLookTargets.Add(i);
            }
            isLooking = true;
        }
        else
        {
            StartCoroutine(FindNewPath());
            isSearching = true;
        }
        targetTimer = 0;

        newNodePath = null;
    }

    void OnCollisionStay(Collision col)
    {
        // Only logs the contact; it does not change any state.
        if (col.collider.CompareTag("Player"))
        {
            Debug.Log("COLLIDING");
        }
    }
}
