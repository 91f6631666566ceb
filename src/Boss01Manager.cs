/*
 * Keeps the boss tank hidden until Global's BossAppear flag is raised, then shows it once and
 * clears the flag.
 */
using UnityEngine;


public class Boss01Manager : MonoBehaviour
{
	public GameObject tank;
	
	
	private void Start()
	{
		NGUITools.SetActive(tank, false);
		Global.Instance.BossAppear = false;
	}
	
	private void Update()
	{
		if(Global.Instance.BossAppear)
		{
			Global.Instance.BossAppear = false;
			NGUITools.SetActive(tank, true);
		}
	}
}
