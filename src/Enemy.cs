using UnityEngine;

public class Enemy : MonoBehaviour {

    //Set in editor
    public Transform Myself;
    public AudioClip[] footstepSound;
    public Vector3 targetPosition;
    public int timethink; // Time where it move before chage direction 
    public float Speed = 3f; // Enemy Speed

    // Use this for initialization
    void Start() {
        Myself.animation.CrossFade("Run", 0.3f);

    }

    // Update is called once per frame
    void Update() {

        Myself.animation.CrossFade("Run", 0.3f);

        //Moves to current destination
        if (timethink <= 0) {
            // Targets are drawn around the world origin, not around the enemy. The int overloads
            // exclude the upper bound, giving -200..199 and 100..499 frames.
            targetPosition = new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
            timethink = Random.Range(100, 500);
        }
        else timethink -= 1;
        // Flattening the target keeps turning and movement horizontal.
        targetPosition.y = transform.position.y;

        Quaternion targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 5);

        // Speed is in units per second.
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);

    }
}
