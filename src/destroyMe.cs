using UnityEngine;

/// <summary>
/// Destroys its GameObject after deathtimer seconds of scaled time, so slow motion delays it.
/// </summary>
public class destroyMe : MonoBehaviour
{

    private float timer;
    public float deathtimer = 10f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime; // Accumulate time
        if (timer >= deathtimer)
        {
            Destroy(gameObject);
        }
	}
}
