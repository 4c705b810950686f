/// <summary>
/// Flags the game as started and schedules StartThisLevel by name; at level end it runs the base
/// handling, sets state to End and schedules EndThisLevel.
/// </summary>
public class Government_1_Double_Trap : Government
{
	private bool gameStarted = false;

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
