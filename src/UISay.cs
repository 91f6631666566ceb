/*
 * Plays a level's dialogue line by line. OnEnable restarts at the first line, and each click
 * either types out the next line or, once all lines are shown, closes the panel and opens the game
 * GUI and the task panel. A TypewriterEffect added for each line reveals the text, and while it
 * still exists a click only speeds it up. The line count advances 0.1 s after a line starts, at
 * the moment the label is made visible.
 */
using UnityEngine;

public class UISay : MonoBehaviour {
	public UISprite woman;
	public UISprite man;
	public UILabel talk;
	
	private int talkCount;
	
	private TypewriterEffect effectCompont;
	
	private float leftPoint = -320;
	private float rightPoint = -150;
	
	void Awake() {
		
	}
	
	void OnEnable() {
		talkCount = 0;
		UpdateTalk();
	}
	
	void OnClick() {
		if (talkCount < SayArray().Length) {
			UpdateTalk();
		} else {
			if (effectCompont != null) {
				effectCompont.charsPerSecond = 200;
			} else {
				UIManager.Instance.gameGUI.SetActive(true);
				
				UIGameTask.Instance.gameObject.SetActive(true);
				UIGameTask.Instance.Init();
				
				gameObject.SetActive(false);
			}
		}
	}
	
	void UpdateTalk() {
		if (effectCompont != null) {
			effectCompont.charsPerSecond = 200;
		} else {
			talk.alpha = 0;
			// The speaker is read from the line's prefix, and the 10-character Substring runs
			// first, so each line must hold at least 10 characters. Instructor or Luna lights the
			// woman and places the text at leftPoint; Soldier or Rosy lights the man and places it
			// at rightPoint. Any other prefix leaves the previous text in place.
			if (SayArray()[talkCount].Substring(0,10) == "Instructor" || SayArray()[talkCount].Substring(0,4) == "Luna") {
				woman.depth = 2;
				woman.color = Color.white;
				man.depth = -2;
				man.color = new Color(0.4f,0.4f,0.4f);
				talk.transform.localPosition = new Vector3(leftPoint, talk.transform.localPosition.y, talk.transform.localPosition.z);
				talk.text = SayArray()[talkCount];
			} else if (SayArray()[talkCount].Substring(0,7) == "Soldier" || SayArray()[talkCount].Substring(0,4) == "Rosy") {
				woman.depth = -2;
				woman.color = new Color(0.4f,0.4f,0.4f);
				man.depth = 2;
				man.color = Color.white;
				talk.transform.localPosition = new Vector3(rightPoint, talk.transform.localPosition.y, talk.transform.localPosition.z);
				talk.text = SayArray()[talkCount];
			} 
			
			talk.gameObject.AddComponent<TypewriterEffect>();
			// effectCompont compares equal to null once the component has been destroyed, and only
			// then can OnClick and UpdateTalk move past the typing state.
			effectCompont = talk.gameObject.GetComponent<TypewriterEffect>();
			effectCompont.charsPerSecond = 20;
			
			if (IsInvoking("DisplaySayLabel")) {
				CancelInvoke("DisplaySayLabel");
			}
			Invoke("DisplaySayLabel", 0.1f);
		}
	}
	
	void DisplaySayLabel() {
		talk.alpha = 1;
		talkCount++;
	}
	
	
	
	/// <summary>
	/// Maps CurCheckedLevel 0 to 44 onto Say01 to Say45, so level 9 gives Say10; any other value
	/// logs an error and falls back to Say01.
	/// </summary>
	string[] SayArray() {
		switch (Global.Instance.CurCheckedLevel) {
			case 0:
			return LevelData.Say01;
			case 1:
			return LevelData.Say02;
			case 2:
			return LevelData.Say03;
			case 3:
			return LevelData.Say04;
			case 4:
			return LevelData.Say05;
			case 5:
			return LevelData.Say06;
			case 6:
			return LevelData.Say07;
			case 7:
			return LevelData.Say08;
			case 8:
			return LevelData.Say09;
			case 9:
			return LevelData.Say10;
			case 10:
			return LevelData.Say11;
			case 11:
			return LevelData.Say12;
			case 12:
			return LevelData.Say13;
			case 13:
			return LevelData.Say14;
			case 14:
			return LevelData.Say15;
			case 15:
			return LevelData.Say16;
			case 16:
			return LevelData.Say17;
			case 17:
			return LevelData.Say18;
			case 18:
			return LevelData.Say19;
			case 19:
			return LevelData.Say20;
			case 20:
			return LevelData.Say21;
			case 21:
			return LevelData.Say22;
			case 22:
			return LevelData.Say23;
			case 23:
			return LevelData.Say24;
			case 24:
			return LevelData.Say25;
			case 25:
			return LevelData.Say26;
			case 26:
			return LevelData.Say27;
			case 27:
			return LevelData.Say28;
			case 28:
			return LevelData.Say29;
			case 29:
			return LevelData.Say30;
			case 30:
			return LevelData.Say31;
			case 31:
			return LevelData.Say32;
			case 32:
			return LevelData.Say33;
			case 33:
			return LevelData.Say34;
			case 34:
			return LevelData.Say35;
			case 35:
			return LevelData.Say36;
			case 36:
			return LevelData.Say37;
			case 37:
			return LevelData.Say38;
			case 38:
			return LevelData.Say39;
			case 39:
			return LevelData.Say40;
			case 40:
			return LevelData.Say41;
			case 41:
			return LevelData.Say42;
			case 42:
			return LevelData.Say43;
			case 43:
			return LevelData.Say44;
			case 44:
			return LevelData.Say45;
			default:
			Debug.LogError("none");
			return LevelData.Say01;
		}
	}
}
