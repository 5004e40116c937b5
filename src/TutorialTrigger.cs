/*
 * Level element that, the first time a Vehicle-layer collider enters, opens the "Tutorial_" menu
 * for its index and pauses the level. With repeatAfterRestart set, a game restart rearms it. The
 * index and repeat flag go through element parameters under "index" and "repeat".
 */
using UnityEngine;
using System.Collections.Generic;
using ParkingGame.Gameplay;
using ParkingGame.Levels;

public class TutorialTrigger: LevelElement
{
	public int tutorialIndex;
	public bool repeatAfterRestart;
    private bool triggeredOnce = false;

	void Start()
	{
		// Start needs GameManager.Instance to exist.
		GameManager.Instance.GameRestart += HandleGameRestart;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (GameManager.Instance != null)
		{
			GameManager.Instance.GameRestart -= HandleGameRestart;
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.layer == LayerMask.NameToLayer("Vehicle") && !triggeredOnce)
		{
			triggeredOnce = true;
			// tutorialIndex 2 opens "Tutorial_2".
			MenuManager.Instance.OpenMenu("Tutorial_"+tutorialIndex);
			GameManager.Instance.PauseLevel(true);
		}
	}

	void HandleGameRestart()
	{
		if (repeatAfterRestart)
		{
			triggeredOnce = false;
		}
	}

	protected override void ElementParametersSaving(){
		base.ElementParametersSaving();
		if (elementParameters == null)
        {
			elementParameters = new Dictionary<object, object>();
		}			
		elementParameters["index"] =  tutorialIndex;
		elementParameters["repeat"] = repeatAfterRestart;
	}
	protected override void ElementParametersLoaded()	{
		base.ElementParametersLoaded();
        if (elementParameters != null)
        {
			// Both values must be present and stored as exactly int and bool, or the unboxing
			// casts throw.
			tutorialIndex = (int)elementParameters["index"];
			repeatAfterRestart = (bool)elementParameters["repeat"];
		}		
	}
}
