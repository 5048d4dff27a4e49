/*
 * Drives a computer opponent through two endless loops: a self-rescheduling vertical tween that
 * picks where to move, and a coroutine that fires bullets at random intervals. Start registers its
 * hit value and a random name with GameManagerScript, keyed by its x position. It then starts both
 * loops and enables the corner raycasters that the movement choice reads.
 */
using DG.Tweening;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerAI : MonoBehaviour
{

    public List<RayCastAI> Corners;
    public float speed = 0.5f;
    public float DurationThinking = 1;
    public int HitValue=10;
    public MetaData.Arms Arms = MetaData.Arms.KAR98;

    public float ClickedFire;
    public float DurationBetweenBullet=0.15f;
    public bool IsShot=true;

    void Start()
    {
        SpeedThinging();
        GameManagerScript.instance.SetValueHit(this.gameObject.transform.position.x,HitValue);

        this.GetComponent<PlayerScript>().LocalHitValue();

        int rnd = UnityEngine.Random.Range(0, ContryName.NameOnlineAI.Length);

       GameManagerScript.instance.SetNamesPlayer(this.gameObject.transform.position.x, this.GetComponent<PlayerScript>(), ContryName.NameOnlineAI[rnd],false);


        StartCoroutine(TrigerShot());

        foreach (RayCastAI ray in Corners)
        {
            ray.gameObject.SetActive(true);
        }
    }
    public void SpeedThinging()
    {

        if (Thinking() == MetaData.StatusAI.Attack)
        {
            // Attack heads to the shared PosY over DurationThinking seconds, then decides again.
            this.gameObject.transform.DOMoveY(GameManagerScript.instance.PosY, DurationThinking).SetEase(Ease.Linear).OnComplete(() =>
            {
                SpeedThinging();

            });
        }
        else
        {
            if (ChickInAreaCorner())
            {
                // The int overload of Random.Range excludes the top value, so the target Y is a
                // whole number from -4 to 3.
                this.gameObject.transform.DOMoveY(UnityEngine.Random.Range(-4,4), DurationThinking).SetEase(Ease.Linear).OnComplete(() =>
                {
                    SpeedThinging();

                });
            }
            else
            {
                // Tweening to the current Y holds still for DurationThinking while OnComplete
                // keeps the loop alive.
                this.gameObject.transform.DOMoveY(this.gameObject.transform.position.y, DurationThinking).SetEase(Ease.Linear).OnComplete(() =>
                {
                    SpeedThinging();

                });
            }
           
        }
    }

    public float duration=0.5f;
    public void Update()
    {
        ClickedFire -= Time.deltaTime;
      
    }

    IEnumerator TrigerShot()
    {

        while (true)
        {
            // The first wait uses the field's value, 0.5 by default; later waits are random
            // between 0.5 and 1 second and ignore timeScale.
            yield return new WaitForSecondsRealtime(duration);
             duration = UnityEngine.Random.Range(0.5f, 1f);
            

            if (IsShot==true)
            Shot();
        }
    }
    void Shot()
    {

        if (Arms== MetaData.Arms.AK47)
        {
            // Only AK47 is rate-limited: it skips the shot while Update's countdown is still
            // positive.
            if (ClickedFire > 0)
            {
                return;
            }
           
        }

            var bullet = Instantiate(GameManagerScript.instance.Bullet, this.gameObject.transform.position, this.gameObject.transform.rotation);
            // Parent makes the bullet ignore this AI, and Gun sets its damage.
            bullet.GetComponent<Bullet>().Parent = this.gameObject;
            bullet.GetComponent<Bullet>().Gun = Arms;

        ClickedFire = DurationBetweenBullet;
    }

    public MetaData.StatusAI Thinking()
    {
       // Ties give Attack.
       if(GameManagerScript.instance.Player1 > GameManagerScript.instance.Player2)
        {
            return MetaData.StatusAI.Defense;
        }
       
        return MetaData.StatusAI.Attack;
    }

    public bool ChickInAreaCorner()
    {
        // Needs at least two corners; only the first two are checked.
        if(Corners[0].inArea)
        {
            return true;
        }
        if (Corners[1].inArea)
        {
            return true;
        }

        return false;
    }
}
