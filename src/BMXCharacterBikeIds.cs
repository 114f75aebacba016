/// <summary>
/// The ids of the rows of CharacterData and WingsData.
/// </summary>
public class BMXCharacterBikeIds
{
	public enum Characters
	{
		Bubbles,
		Erica,
		Corey
	}
	
	public enum Bikes
	{
		BubblesBike,
		EricaBike,
		CoreyBike
	}
}
