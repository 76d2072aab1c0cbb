using UnityEngine;

public class RandomAnimation : MonoBehaviour
{
    public Animator anim;

    private int tickIdle;

    private int tickMove;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Idle runs while tickIdle is non-negative; during it tickMove is rerolled, so a move
        // starts only after idle expires.
        if(tickIdle >= 0)
        {
            anim.SetInteger("switch", 0);
            tickMove = UnityEngine.Random.Range(60, 1200);
        }
        else if (tickMove >= 0)
        {

            // Range with ints excludes the top, so the move state is 1, 2 or 3.
            anim.SetInteger("switch", UnityEngine.Random.Range(1, 4));
            // Idle lasts 20 to 119 frames before the next move pick.
            tickIdle = UnityEngine.Random.Range(20, 120);
        }
        tickIdle--;
        tickMove--;
    }
}
