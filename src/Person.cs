/*
 * Walker that, while IsWalk is set, moves each frame toward a target transform and turns to face
 * it. Walk, Run and Idle animator triggers and show or hide helpers are called from outside.
 */
using UnityEngine;

public class Person : MonoBehaviour
{
    private Animator personAnimator;
    private Collider personCollider;

    // Person Reference

    [SerializeField]
    private Transform targetPosition; // Where person should move to

    private Vector3 targetDir, newDir;
    private Vector3 getScale;

    [SerializeField]
    private bool isWalk;

    [SerializeField]
    private float speed, step;

    private void Awake()
    {
        // The body is kinematic so physics does not push the person while its transform is moved
        // directly.
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }

    // Start is called before the first frame update
    private void Start()
    {
        INIT();
    }

    private void Update()
    {
        PersonWalk();
    }

    private void INIT()
    {
        // Walking starts switched off each time, whatever value was serialized.
        isWalk = false;
        personAnimator = GetComponent<Animator>();
        personCollider = GetComponent<Collider>();
    }

    public bool IsWalk { get => isWalk; set => isWalk = value; }

    public void PersonWalkRunAnim(bool walkAnim)
    {
        if (walkAnim == true)
        {
            personAnimator.SetTrigger("Walk");
        }
        else
        {
            personAnimator.SetTrigger("Run");
        }
    }

    public void PersonIdleAnim()
    {
        personAnimator.SetTrigger("Idle");
    }

    public void PersonHide()
    {
        gameObject.SetActive(false);
    }

    private void PersonWalk()
    {
        if (IsWalk == true)
        {
            // step serves as both the distance and the turn angle in radians: speed 3 at 60 fps
            // gives 0.05 units and 0.05 radians per frame.
            step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, targetPosition.position, step);

            targetDir = targetPosition.position - transform.position;
            newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
            Debug.DrawRay(transform.position, newDir, Color.red);
            transform.rotation = Quaternion.LookRotation(newDir);
        }
    }

    public void PersonScaling()
    {
    }

    public void PersonEnable()
    {
        gameObject.SetActive(true);
    }
}
