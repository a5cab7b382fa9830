using UnityEngine;

public class Player : MonoBehaviour
{
	public int chId;
	public Transform char_Mesh_1;
	public bool raceStarted;

	public float speed;
	public float stunTime;
	public bool stunned;
	public Transform atcualExpParts;
	public bool defenseOn; //vai ser true enquanto tiver activo um power up de defesa
	public float defTime; //dura o tempo que o power up fica activo
	public int defenseType; //defense transform type. 0 = normal, 1= permanent
	public Transform activeDefenseTransform; 
	public Transform raioL;
	public bool raioLHit; // para colisão de lado com a parede, quando true, não deixa o carro ir em diagonal contra a parede, desacelerando o carro e ajustando a sua posição
	public Transform raioR;
	public bool raioRHit; // para colisão de lado com a parede, quando true, não deixa o carro ir em diagonal contra a parede, desacelerando o carro e ajustando a sua posição
	public bool hasPowerUp;
	public _powerUpType powerUpType; // representa o powerup actual que o carro tem
	public Transform powerUpPrefab; //the gameObject associated to the actual powerUp
	public Transform[] defensePowerUpsPrefabs; //the gameObject associated to the actual powerUp
	public Transform[] forwardPowerUpsPrefabs; //the gameObject associated to the actual powerUp
	public Transform[] dropPowerUpsPrefabs; //the gameObject associated to the actual powerUp
	public int forwardRdm;
	public int defenseRdm;
	public int dropRdm;
	public int shotsLeft;
	/// <summary>
	/// Public fields are serialized. Values saved in a scene or prefab override these initializers,
	/// which apply only to newly added components.
	/// </summary>
	public float explosionDuration = 1.2f; // tempo que o carro fica capotado depois de explodir
	public float defensePowerUp1Duration = 10; // tempo que o power up fica activo
	public float defensePowerUp2Duration = 5; // tempo que o power up fica activo

	// Movement vars
	public float aceleracao = 30.0f;
	public float gravity = 900; // app gravity
	public bool controllable = true; // indicador se o personagem pode ser controlado = false -> não dá para controlar por efeito de colisão.
}
