/// <summary>
/// Holds the 3D viewer's rotation and zoom; init resets them to 0 and 1.
/// </summary>
public class Visor3DActivity {

	public float rotation;
	public float zoom;

	private static Visor3DActivity instance = new Visor3DActivity ();

	public static Visor3DActivity getInstance (){
		return instance;
	}

	//Initialize visor 3d variables
	public void init (){
		rotation = 0f;
		zoom = 1f;
	}
}
