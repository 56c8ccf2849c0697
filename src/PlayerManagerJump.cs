/*
 * Jump-mode respawn with no rewarded revival. Reaching zero lives shows the best score after one
 * second; otherwise the player respawns at the current block, with an interstitial every 9th death
 * and a skybox change every 3rd.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;

public class PlayerManagerJump : PlayerManagerAll 
{

	public override IEnumerator Respawn()
	{
		ScoreManagerAll.instance.curLives--;
		UpdateLivesUI ();


		if (ScoreManagerAll.instance.curLives <= 0f)
		{
			yield return new WaitForSeconds (1f);

			ScoreManagerAll.instance.ShowBestScore();
			fiveMoreLives.gameObject.SetActive (false);

		}
		else if (ScoreManagerAll.instance.curLives > 0f)
		{
			yield return new WaitForSeconds (1f);
			//Play inertstitial
			if (ScoreManagerAll.instance.curDeaths % 9f == 0f)
			{
				// curDeaths was already incremented by PlayerDie, so ads show on deaths 9, 18, 27.
				AdsManagerAll.instance.ShowInterstitial ();
				AdsManagerAll.instance.RequestInterstitial ();
			}
			GameObject Pla = GameObject.FindGameObjectWithTag ("Player");
			if (Pla == null)
			{
				GameObject PlayerNew = Instantiate (PlayerPrefab, GameManagerAll.instance.currentBlock.spawnPoint.transform.position, Quaternion.identity);
				PlayerNew.transform.parent = this.gameObject.transform;
				isDie = false;
			}

			GameManagerAll.instance.ToggleOnTaptoBegin ();
			if (ScoreManagerAll.instance.curDeaths % 3f == 0f)
			{
				ColorManagerAll.instance.ChangeSkybox ();
			}
		}
	}

}
