/// <summary>
/// The menu ground uses "Textures/g" + TexturesNumber.
/// </summary>
public class GroundTextures {
	public static int TexturesNumber = 1;
}
