using UnityEngine;

/// <summary>
/// The rank list: the plain rows (names and scores, highest first) with the player placed among
/// them by the stages unlocked.
/// </summary>
public class UIList : MonoBehaviour
{
	// The name as typed; Global keeps it only encrypted.
	public UIInput userName;
	public string[] names = new string[0];
	public int[] scores = new int[0];
	public UILabel[] rows;

	public void UpdateListRank() {
		int score = Global.Instance.UnLockLevel;
		int place = 0;
		while (place < scores.Length && scores[place] >= score) {
			place++;
		}
		for (int i = 0, other = 0; i < rows.Length; i++) {
			if (i == place) {
				rows[i].text = (i + 1) + ". " + userName.value + "  " + score;
			} else if (other < names.Length) {
				rows[i].text = (i + 1) + ". " + names[other] + "  " + scores[other];
				other++;
			} else {
				rows[i].text = string.Empty;
			}
		}
	}
}
