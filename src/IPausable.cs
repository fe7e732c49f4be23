/// <summary>
/// Reached by the game's pause and resume buttons.
/// </summary>
public interface IPausable {
	void OnPause();
	void OnUnPause();
}
