/*
 * Shatters a spike board when destroyed: it hides the effect object, turns off the collider, and
 * spins, fades and pushes out every child of particle over half a second.
 */
using UnityEngine;
using DG.Tweening;

public class SpikeBoard : Spike
{
    public override void Destroy()
    {
        effect.SetActive(false);
        obj.GetComponent<Collider2D>().enabled = false;
        for(int a = 0; a < particle.childCount; a++)
        {
            // Only the last child carries the hide callback; with no children, nothing tweens and
            // particle stays visible.
            if(a != particle.childCount - 1)
            {
                particle.GetChild(a).DOLocalRotate(new Vector3(0, 0, Random.Range(-180f, 180f)), 0.5f);
                particle.GetChild(a).GetComponent<SpriteRenderer>().DOFade(0.0f, 0.5f);
                // The piece ends 1 to 4 times its offset from the parent, so (1,0) with factor 2
                // lands at (3,0).
                particle.GetChild(a).DOLocalMove(particle.GetChild(a).localPosition + (particle.GetChild(a).localPosition * Random.Range(0f, 3f)), 0.5f);
            }
            else
            {
                particle.GetChild(a).DOLocalRotate(new Vector3(0, 0, Random.Range(-180f, 180f)), 0.5f);
                particle.GetChild(a).GetComponent<SpriteRenderer>().DOFade(0.0f, 0.5f);
                // All tweens last 0.5s, so the last piece's completion hides the group as the
                // pieces finish.
                particle.GetChild(a).DOLocalMove(particle.GetChild(a).localPosition + (particle.GetChild(a).localPosition * Random.Range(0f, 3f)), 0.5f).OnComplete(() =>
                {
                    particle.gameObject.SetActive(false);
                });
            }
        }
    }
}
