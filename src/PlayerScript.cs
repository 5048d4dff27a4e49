/*
 * Drives one player's character: reads touches, moves it vertically, switches between two weapons
 * and fires bullets, through Photon RPCs in an online match or locally in a match against the AI.
 * Awake caches the Rigidbody and PhotonView, and Start names the object and registers it with
 * GameManagerScript by its x position. FixedUpdate ticks the fire cooldown and runs the touch
 * handler, which calls ShotOnline or Shot depending on GameManagerScript.isAI. HitValue and both
 * ammo counts are also streamed from the owner to other clients through OnPhotonSerializeView.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using static MetaData;

public class PlayerScript : MonoBehaviourPun, IPunObservable
{
    #region Script
    public MinePlayer Player;
    public PhotonView _PhotonView;
    #endregion

    /// <summary>
    /// Rounds left per weapon. Each shot subtracts one, and firing stops at zero or below.
    /// </summary>
    public int CountAK = 100;
    public int CountKar = 100;
    /// <summary>
    /// Seconds until the next shot is allowed. Each shot sets it to DurationBetweenBullet, and
    /// FixedUpdate reduces it, where Time.deltaTime is the fixed step. With 0.15 and a 0.02 step,
    /// seven steps leave 0.01 (blocked) and the eighth leaves -0.01, so the next shot comes eight
    /// steps later.
    /// </summary>
    public float ClickedFire;
    public float DurationBetweenBullet = 0.15f;
    public int HitValue = 100;
    public MetaData.Players PlayerEnum;
    public float speed = 5;
    public float PosY;
    public Bullet BulletArms;
    public GameObject Stowage;
    public MetaData.Arms Arms = MetaData.Arms.KAR98;
    public Rigidbody rb;
    public float DeltaY;
    /// <summary>
    /// KAR98 fires only while this is true, and a shot clears it. Only a new Began touch on Fire
    /// sets it again, so the rifle fires once per press while AK47 keeps firing while held.
    /// </summary>
    public bool RealaseTriggerFire = true;
    public Vector2 touchpos;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
        _PhotonView = GetComponent<PhotonView>();
    }

    void Start()
    {
        if (GameManagerScript.instance.isAI)
        {
            this.gameObject.name = Player.NamePlayer;
            GameManagerScript.instance.SetValueHit(gameObject.transform.position.x, HitValue);
            // In an AI match the name passed is the local player's, so isMine returns true here.
            GameManagerScript.instance.SetNamesPlayer(gameObject.transform.position.x, this, GameManager.Player.NamePlayer, isMine(GameManager.Player.NamePlayer));

        }
        else
        {
            this.gameObject.name = _PhotonView.Owner.NickName;
            GameManagerScript.instance.SetValueHit(gameObject.transform.position.x, HitValue);
            GameManagerScript.instance.SetNamesPlayer(gameObject.transform.position.x, this, _PhotonView.Owner.NickName, isMine(_PhotonView.Owner.NickName));
        }
    }

    public bool isMine(string name)
    {
        if (name == GameManager.Player.NamePlayer)
        {
            return true;
        }
        return false;
    }

    private void FixedUpdate()
    {
        ClickedFire -= Time.deltaTime;


        if (_PhotonView.IsMine)
        {
            IsMine();

        }
        else
        {
            // A copy whose view is not owned still takes touch input once Player.NamePlayer is
            // set, as SyncPlayers.InstancePlayerWithAI does for the local player's copy in an AI
            // match.
            if (!string.IsNullOrEmpty(Player.NamePlayer))
            {
                IsMine();
            }
        }
    }
    public void IsMine()
    {
        if (Input.touchCount > 0)
        {

            // Only the first touch is converted to world space, and every touch in the loop reuses
            // this position for dragging.
            touchpos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.touches[i];
                PointerEventData pointerData = new PointerEventData(EventSystem.current);
                pointerData.position = touch.position;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerData, results);

                // Touches that hit no UI element are ignored, so dragging needs a touch on some UI
                // surface other than the Fire, AK or KAR controls. results[0] is the topmost hit,
                // and its ToString text includes the hit object's name.
                if (results.Count == 0)
                {
                    continue;
                }


                switch (touch.phase)
                {

                    case TouchPhase.Began:
                        if (results[0].ToString().Contains("Fire"))
                        {
                            RealaseTriggerFire = true;
                        }
                        else if (results[0].ToString().Contains("AK"))
                        {
                            Arms = MetaData.Arms.AK47;
                        }
                        else if (results[0].ToString().Contains("KAR"))
                        {
                            Arms = MetaData.Arms.KAR98;
                        }
                        else
                        {
                            // Stores the finger-to-player offset so the player keeps its distance
                            // from the finger while only y moves. With the finger at y 2 and the
                            // player at 0.5 the offset is 1.5, and moving the finger to 3 places
                            // the player at 1.5.
                            DeltaY = touchpos.y - transform.position.y;
                        }
                        break;
                    case TouchPhase.Moved:
                        if (results[0].ToString().Contains("Fire"))
                        {

                        }
                        else if (results[0].ToString().Contains("AK"))
                        {
                            Arms = MetaData.Arms.AK47;
                        }
                        else if (results[0].ToString().Contains("KAR"))
                        {
                            Arms = MetaData.Arms.KAR98;
                        }
                        else
                        {
                            rb.MovePosition(new Vector2(rb.position.x, touchpos.y - DeltaY));
                        }
                        break;
                    case TouchPhase.Ended:
                        rb.velocity = Vector2.zero;
                        break;
                }

                // Runs for every phase, including Stationary and Ended, so a finger resting on
                // Fire keeps calling the shot method. The cooldown and trigger flag decide whether
                // a bullet actually spawns.
                if (results[0].ToString().Contains("Fire"))
                {
                    if (!GameManagerScript.instance.isAI)
                    {
                        ShotOnline();
                    }
                    else
                    {
                        Shot();
                    }

                }
                if (results[0].ToString().Contains("AK"))
                {
                    Arms = MetaData.Arms.AK47;
                }
                if (results[0].ToString().Contains("KAR"))
                {
                    Arms = MetaData.Arms.KAR98;
                }

            }

        }



        GameManagerScript.instance.PosY =   gameObject.transform.localPosition.y;
    }

    /// <summary>
    /// All gating happens on the shooter only; receivers run RPC_Shot without rechecking cooldown
    /// or ammo.
    /// </summary>
    void ShotOnline()
    {
        if (Arms == MetaData.Arms.AK47 && ClickedFire > 0) return;
        if (Arms == MetaData.Arms.KAR98 && !RealaseTriggerFire) return;
        if (Arms == MetaData.Arms.KAR98 && RealaseTriggerFire)
        {
            if (ClickedFire > 0) return;
            RealaseTriggerFire = false;
        }
        if (Arms == MetaData.Arms.AK47 && CountAK <= 0) return;
        if (Arms == MetaData.Arms.KAR98 && CountKar <= 0) return;


        // Every client, this one included, spawns the bullet with the shooter's gun and decrements
        // ammo.
        _PhotonView.RPC(MetaData.ConstVariable.RPC_Shot, RpcTarget.All, (int)Arms);

    }
    [PunRPC]
    void RPC_Shot(int gun)
    {
        // Overwrites the local Arms so every client's copy spawns the bullet with the shooter's
        // weapon.
        Arms = (MetaData.Arms)gun;

        Bullet Bul = Instantiate(GameManagerScript.instance.Bullet,
                                 gameObject.transform.position,
                                 gameObject.transform.rotation);
        Bul.GetComponent<Bullet>().Parent = gameObject;
        Bul.GetComponent<Bullet>().Gun = Arms;

        if (Arms == MetaData.Arms.AK47) CountAK--;
        if (Arms == MetaData.Arms.KAR98) CountKar--;

        if (_PhotonView.IsMine)
            GameManagerScript.instance.InGameUI.MinusGun(Arms, CountAK, CountKar);
        ClickedFire = DurationBetweenBullet;
    }
    /// <summary>
    /// Runs the same gates and effects as ShotOnline and RPC_Shot together, but locally and without
    /// networking, for the AI match.
    /// </summary>
    void Shot()
    {
        if (Arms == MetaData.Arms.AK47 && ClickedFire > 0) return;
        if (Arms == MetaData.Arms.KAR98 && !RealaseTriggerFire) return;
        if (Arms == MetaData.Arms.KAR98 && RealaseTriggerFire)
        {
            if (ClickedFire > 0) return;
            RealaseTriggerFire = false;
        }
        if (Arms == MetaData.Arms.AK47 && CountAK <= 0) return;
        if (Arms == MetaData.Arms.KAR98 && CountKar <= 0) return;

        Bullet Bul = Instantiate(GameManagerScript.instance.Bullet,
                                 gameObject.transform.position,
                                 gameObject.transform.rotation);

        Bul.GetComponent<Bullet>().Parent = gameObject;
        Bul.GetComponent<Bullet>().Gun = Arms;


        if (Arms == MetaData.Arms.AK47) CountAK--;
        if (Arms == MetaData.Arms.KAR98) CountKar--;
        GameManagerScript.instance.InGameUI.MinusGun(Arms, CountAK, CountKar);

        ClickedFire = DurationBetweenBullet;
    }
    public void SendHitValue()
    {
        // AllBuffered keeps the call on the server, so a client that joins later also receives the
        // value.
        _PhotonView.RPC(MetaData.ConstVariable.RPC_HitValue, RpcTarget.AllBuffered, HitValue);
    }

    [PunRPC]
    public void RPC_HitValue(int value)
    {
        HitValue = value;
        GameManagerScript.instance.SetValueHit(gameObject.transform.position.x, HitValue);
    }
    public void LocalHitValue()
    {
     
        GameManagerScript.instance.SetValueHit(gameObject.transform.position.x, HitValue);
    }

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // The SendNext order must match the ReceiveNext order: HitValue, CountKar, CountAK. The
        // owner writes and the others read, so the owner's counts overwrite the decrements each
        // client makes in RPC_Shot.
        if (stream.IsWriting)
        {
            stream.SendNext(HitValue);
            stream.SendNext(CountKar);
            stream.SendNext(CountAK);
        }
        else
        {
            HitValue = (int)stream.ReceiveNext();
            CountKar = (int)stream.ReceiveNext();
            CountAK = (int)stream.ReceiveNext();
        }

    }
}
