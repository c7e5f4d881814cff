/*
 * Adds up every stage's stars from hDataManager and shows the total on this object's Text. It then
 * reports that total once to the star leaderboard and to three star achievements through
 * hNetworkMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarText : MonoBehaviour
{
	Text text;
	/// <summary>
	/// Starts at 0 and is only added to in Start, so it holds a complete total only after that loop
	/// ends.
	/// </summary>
	int totalStar = 0;
	void Start()
	{
		text = GetComponent<Text>();
		// Assumes iStageStars spans at least 7 by 501; a smaller array throws here.
		for (int i = 0; i < 7; i++)
		{
			for (int j = 0; j < 501; j++)
			{
				totalStar += hDataManager.getInstance.iStageStars[i, j];
			}
		}

		text.text = totalStar.ToString();

		// The same total goes to every message, and each achievement kind receives the whole
		// count; these calls run on every Start, so each load of the scene reports again.
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_STAR_RANK, totalStar);
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Get_50_stars, totalStar);
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Get_100_stars, totalStar);
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Get_500_stars, totalStar);
	}
}
