/*
 * Moves the object on a timeline: snap to StartPos, wait Duration, glide linearly to EndPos, snap
 * back, and restart when isLoop is set.
 */
using UnityEngine;

using DG.Tweening;
public class MoveFromToAnimation : MonoBehaviour
{

    public GameObject StartPos, EndPos;
    public Sequence tweener;
    public bool isLoop;
    public float Duration;
    public float speed = 1;

    // Runs on every activation, since OnDisable kills the sequence
    void OnEnable()
    {
        Animation();
    }
    void AtStart()
    {
        this.gameObject.transform.position = StartPos.transform.position;

    }
    void Animation()
    {
        AtStart();
        tweener = DOTween.Sequence();
        tweener.AppendCallback(() => {
           

            AtStart();

        }).AppendInterval(Duration).AppendCallback(() => {
           

            // speed is a duration here, not a rate, so with Duration 1 and speed 2 one cycle lasts
            // 3 seconds.
            transform.DOMove(EndPos.transform.position, speed).SetEase(Ease.Linear);

        }).AppendInterval(speed).OnComplete(() => {

            AtStart();
            if(isLoop)
            {
                Animation();
            }

        });
    }

    void OnDisable()
    {
        tweener.Pause();
     
        tweener.Kill();
        
        
    }

}
