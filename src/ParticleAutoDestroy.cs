using UnityEngine;

public class ParticleAutoDestroy : MonoBehaviour
{
    float lifeTimer;
    public float totalLife;

    // Use this for initialization
    void Start()
    {
        lifeTimer = 0;

    }

    // Update is called once per frame
    void Update()
    {
        lifeTimer += Time.deltaTime;
        // Uses accumulated scaled time, so a zero timeScale keeps the object alive.
        if (lifeTimer >= totalLife)
        {
            Destroy(gameObject);
        }

    }
}
