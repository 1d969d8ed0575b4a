/// <summary>
/// Returns one fixed armour PropR and one fixed gloves PropR, both loaded from saved values when
/// created.
/// </summary>
public class PropManagerR
{
	PropR armor = new PropR("armor");
	PropR gloves = new PropR("gloves");

	public PropR getCurSelectedArmor()
	{
		return armor;
	}

	public PropR getCurSelectedGloves()
	{
		return gloves;
	}
}
