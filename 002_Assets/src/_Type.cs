// Enum do type de misil (Missil.Type, Missil1.Type).
public enum _Type
{
	Parede
}
