/// <summary>
/// The state a DTask carries in its State field: accepted but not done, done and waiting for its
/// award to be collected, and collected.
/// </summary>
public enum TaskState
{
	TS_UNCOMPLETED = 2,
	TS_COMPLETED = 3,
	TS_AWARDED = 4
}
