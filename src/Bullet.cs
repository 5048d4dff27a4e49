/*
 * A projectile that flies along its local right axis, plays a firing sound, and, on touching
 * anything but its shooter, lowers a player's HitValue by weapon type and destroys itself. Start
 * sets the velocity and begins a 0.1-second delay. OnTriggerEnter ignores every contact until that
 * delay sets StartTriger. The spawner must set Parent so the shooter and its other bullets are
 * skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
public class Bullet : MonoBehaviour
{
    public Rigidbody _RigidBody;
    public float speed = 10;

    public GameObject Parent;
    public MetaData.Arms Gun = MetaData.Arms.AK47;

    public PhotonView _PhotonView;
    public bool StartTriger = false;
    // Start is called before the first frame update
    void Start()
    {

        _PhotonView = this.GetComponent<PhotonView>();
        if (Gun == MetaData.Arms.KAR98)
        {
          // KAR98 rounds fly twice as fast, so the default 10 becomes 20.
          speed = speed * 2;
            if(GameManagerScript.instance.InGameUI.soundeffect)
            GameManager.instance.SoundManager.Gun1.Play();

        }
        else
        {
            if (GameManagerScript.instance.InGameUI.soundeffect)
                GameManager.instance.SoundManager.Gun2.Play();

        }
        _RigidBody.velocity = transform.right * speed;
        StartCoroutine(ReleasBullet());
    }

    IEnumerator ReleasBullet()
    {
        // Contacts during this first 0.1 seconds are ignored and the bullet survives them.
        yield return new WaitForSeconds(0.1f);
        StartTriger = true;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (StartTriger == true)
        {

            if (other.gameObject != Parent)
            {

                // Bullets from the same shooter pass through each other, but touching another
                // shooter's bullet still destroys this one below.
                if(other.gameObject.GetComponent<Bullet>() && other.GetComponent<Bullet>().Parent==Parent)
                {
                    return;
                }

                if (other.gameObject.GetComponent<PlayerScript>())
                {

                    // AK47 removes 1 and KAR98 removes 2; any other weapon removes nothing, yet
                    // the hit is still reported and the bullet destroyed.
                    if (Gun == MetaData.Arms.AK47)
                    {
                        other.gameObject.GetComponent<PlayerScript>().HitValue--;

                    }
                    else if (Gun == MetaData.Arms.KAR98)
                    {
                        other.gameObject.GetComponent<PlayerScript>().HitValue = other.gameObject.GetComponent<PlayerScript>().HitValue - 2;

                    }

                    // In AI games the hit is applied locally; otherwise SendHitValue is used.
                    if (GameManagerScript.instance.isAI)
                    {
                        other.GetComponent<PlayerScript>().LocalHitValue();
                    }
                    else
                    {
                        other.GetComponent<PlayerScript>().SendHitValue();
                       
                    }

                  


                }
                Destroy(this.gameObject);
            }
        }
    }
}
