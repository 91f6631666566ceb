/*
 * Runs a chasing highlight along an array of arrow sprites. Every 0.2 s the next arrow, wrapping
 * to the first, gets SanJiao2 and the one before it goes back to SanJiao1. The array must hold at
 * least one sprite.
 */
using UnityEngine;
using System.Collections;

public class OverJianTou : MonoBehaviour 
{
    public UISprite[] jiantou;

    private int i;

	void Start () 
    {
        jiantou[0].spriteName = "SanJiao2";
		StartCoroutine("AnimationJianTou");
	}
	
	void Update () 
    {
	
	}

    IEnumerator AnimationJianTou()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            i++;
            // Wraps the index: with three arrows, i runs 1, 2, 0, 1 and so on.
            if (i >= jiantou.Length)
            {
                i = 0;
            }
            jiantou[i].spriteName = "SanJiao2";
            // When i wraps to 0, the previous arrow is the last element, so that is the one
            // cleared.
            if (i != 0)
            {
                jiantou[i - 1].spriteName = "SanJiao1";
            }
            else
            {
                jiantou[jiantou.Length - 1].spriteName = "SanJiao1";
            }
        }
    }
}
