using UnityEngine;

/// <summary>
/// The rank list. The game keeps no other players' scores, so the player, with the stages unlocked
/// as the score, is the only row.
/// </summary>
public class UIList : MonoBehaviour
{
	// The name as typed; Global keeps it only encrypted.
	public UIInput userName;
	public UILabel[] rows;

	public void UpdateListRank() {
		for (int i = 0; i < rows.Length; i++) {
			rows[i].text = i == 0 ? "1. " + userName.value + "  " + Global.Instance.UnLockLevel : string.Empty;
		}
	}
}
