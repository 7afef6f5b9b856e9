/*
 * Zombie that, once IsZombieWalk is set, walks toward a target transform each frame and plays one
 * of three walk triggers chosen in the inspector. It ends the game when it touches the player.
 * ZombieScaled restores normal scale and hands the body over to physics.
 */
using UnityEngine;

public class ZombieAnimation : MonoBehaviour
{
    private Animator anim;

    [SerializeField]
    private Transform targetPosition; // Where Zombie should move to

    private Vector3 targetDir, newDir;
    private Vector3 getScale;

    [SerializeField]
    private bool isZombieWalk;

    [SerializeField]
    private float speed, step;

    private const string walkOne = "walkOne";
    private const string walkTwo = "walkTwo";
    private const string walkThree = "walkThree";

    private string animationToPlay;

    [Range(1, 3)]
    [SerializeField]
    private int animationNum;

    // Start is called before the first frame update
    private void Start()
    {
        anim = GetComponent<Animator>();
        // animationNum picks the trigger name, and any value outside 1 to 3 leaves animationToPlay
        // unset.
        if (animationNum == 1)
        {
            animationToPlay = walkOne;
        }
        if (animationNum == 2)
        {
            animationToPlay = walkTwo;
        }
        if (animationNum == 3)
        {
            animationToPlay = walkThree;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        ZombieWalk();
    }

    public bool IsZombieWalk { get => isZombieWalk; set => isZombieWalk = value; }

    public void ZombieWalkAnim()
    {
        // This uses the name chosen in Start, so it must be called after Start has run.
        anim.SetTrigger(animationToPlay);
    }

    public void PersonHide()
    {
        gameObject.SetActive(false);
    }

    private void ZombieWalk()
    {
        if (IsZombieWalk == true)
        {
            // Movement works the same way as in Person: speed 2 at 50 fps gives 0.04 units of
            // travel and 0.04 radians of turn per frame.
            step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, targetPosition.position, step);

            targetDir = targetPosition.position - transform.position;
            newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
            Debug.DrawRay(transform.position, newDir, Color.red);
            transform.rotation = Quaternion.LookRotation(newDir);
        }
    }

    public void ZombieScaled()
    {
        transform.localScale = new Vector3(1, 1, 1);
        // Switching off kinematic lets gravity and collisions move the zombie again.
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }

    public void PersonEnable()
    {
        gameObject.SetActive(true);
    }

    public void EnableSpline()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Singleton<GameManager>.Instance.gameStatus = "asda";
            Singleton<GameManager>.Instance.GameLoose(0);
        }
    }
}
