/// <summary>
/// Runs CheckGlobalLogic each physics step, but only after OnGameStarted sets the flag; the level's
/// start and end are scheduled by named Invoke calls.
/// </summary>
public class Government_MP_1 : Government
{
	private bool gameStarted = false;

     private void FixedUpdate ()
	{
		if (!gameStarted)
		{
			return;
		}

		CheckGlobalLogic();
	}

	private void OnGameStarted()
	{
		gameStarted = true;

		Invoke("StartThisLevel", 0.0f);
	}

	private void OnEndThisLevel()
	{
		base.OnEndThisLevel();

		state = CurrentState.End;

		Invoke("EndThisLevel", 0.0f);
	}
}
