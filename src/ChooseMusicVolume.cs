/*
 * A music volume control that moves in 10% steps, clamped to 0 through 100. Start applies the
 * stored value, and each step stores the value only if it changed, sets the sound controller's
 * volume and shows it as a percentage.
 */
using UnityEngine;

public class ChooseMusicVolume : MonoBehaviour
{
	private int inPercents = 100;

	// Use this for initialization
	void Start () {
		inPercents = CommonGlobalData.GetInstance().GetGameMusicVolume();
		SoundController.GetInstance().SetMusicVolume( inPercents );
		guiText.text = inPercents.ToString() + "%";
	}
	
	void OnNextMusicVolume() {
		inPercents += 10;
		// A stored value that is not a multiple of ten still clamps, for example 95 steps to 105
		// and becomes 100.
		if ( inPercents > 100 ) {
			inPercents = 100;
		}
		if ( CommonGlobalData.GetInstance().GetGameMusicVolume() != inPercents ) {
			CommonGlobalData.GetInstance().SetGameMusicVolume( inPercents );
		}
		SoundController.GetInstance().SetMusicVolume( inPercents );
		guiText.text = inPercents.ToString() + "%";
	}
	
	void OnPrevMusicVolume() {
		inPercents -= 10;
		if ( inPercents < 0 ) {
			inPercents = 0;
		}
		if ( CommonGlobalData.GetInstance().GetGameMusicVolume() != inPercents ) {
			CommonGlobalData.GetInstance().SetGameMusicVolume( inPercents );
		}
		SoundController.GetInstance().SetMusicVolume( inPercents );
		guiText.text = inPercents.ToString() + "%";
	}
}
