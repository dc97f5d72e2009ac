/*
 * Lists the states of a game flow, numbered implicitly from zero, so inserting or reordering
 * members changes their values.
 */
namespace Logic
{
	public enum FlowState
	{
		BeginState,
		InitialState,
		ProphecyState,
		NightmareState,
		UnlockDoorState,
		FillHandState,
		DefeatState,
		VictoryState,
		UnknownState,
		IncantationState,
		UnlockDoorWithCrossroadsState,
		UnlockDoorWithDeckOniverseState,
		RallyState,
		SquirrelSpyingState,
		HarpoonHuntingState
	}
}
