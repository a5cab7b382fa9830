// Tipos de powerup que o carro pode ter (Player.powerUpType).
public enum _powerUpType
{
	None,
	Defense,
	Forward,
	Drop
}
