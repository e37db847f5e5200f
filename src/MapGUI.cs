/// <summary>
/// Remembers which mode the map was opened in, then shows it.
/// </summary>
public class MapGUI : Gui {

	public enum Mode { TELEPORT }

	public Mode mode;

	public void ShowMap (Mode mode, int n){
		this.mode = mode;
		show ();
	}
}
