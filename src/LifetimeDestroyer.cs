/*
 * Destroys its GameObject after lifeTime seconds of scaled game time have passed.
 */
using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour 
{
    public float lifeTime = 1.0f;
	void Start () {
	
	}
	
	void Update () 
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0.0f)
        {
            Destroy(gameObject);
        }
	}
}
