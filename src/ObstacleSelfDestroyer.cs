/*
 * Removes a falling obstacle once it drops below the bottom edge of the screen. After it first
 * touches anything not tagged Obstacle, it waits obstacleExplosionCountdownTimer seconds, spawns
 * the explosion effect with this object's explosionForce and destroys itself.
 */
using UnityEngine;

public class ObstacleSelfDestroyer : MonoBehaviour {

    public GameObject explosionEffect;

    public float obstacleExplosionCountdownTimer;
    public float explosionForce;

    private GameObject createdExplosionEffect;
    private float currentTime;
    private bool iscountDownBegin;
    
    void Start () {
    
    }

    void Update () {
        if(this.gameObject.transform.position.y < Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).y){ // If object will reach out from the screen, destroy it
            Object.Destroy(gameObject);
        }

        if(iscountDownBegin){
            currentTime += Time.deltaTime;
        }
        
        // A timer of 0 or less is already met on the first frame, so such an obstacle explodes at
        // once.
        if(currentTime >= obstacleExplosionCountdownTimer){
            createdExplosionEffect= (GameObject)Instantiate(explosionEffect,this.transform.position,Quaternion.identity);
            createdExplosionEffect.GetComponent<ExplosionSelfDestroyer>().explosionForce = explosionForce;
            Object.Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if(!coll.transform.tag.Equals("Obstacle")){
            iscountDownBegin = true;
        }
    }
}
