using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


// esta é a AI do carro
public class carIA2 : MonoBehaviour
{
	/// <summary>
	/// Set in Start from difficulty and the car's slot. The first true flag in the order veryEasy,
	/// easy, medium, hard, veryHard picks the tuning.
	/// </summary>
	public bool veryEasy;
	public bool easy;
	public bool medium;
	public bool hard;
	public bool veryHard;
	public bool slide;
	
	public DirectionalWaypoint activeWaypoint;
	protected Vector3 lastCheckPoint;
	protected Player playerController; // var that will reference the player current GameObject

	/// <summary>
	/// throttle 6 and rotationSpeed 5 are kept only when no flag is set, that is when difficulty is
	/// outside 1 to 4.
	/// </summary>
	protected int throttle= 6;
	public int throttleEasy=10;
	public int throttleMedium=15;
	public int throttleHard=20;
	public int  throttleVeryHard=25;

	
	/// <summary>
	/// aceleracao stops rising at velMax. Above velNextWay the car brakes, and once speed falls
	/// below it velNextWay becomes velMax.
	/// </summary>
	public float velMax = 30;
	public float velNextWay = 20;
	
	protected float rotationSpeed = 5;
	public float rotationSpeedEasy = 2;
	public float rotationSpeedMedium=3;
	public float rotationSpeedHard =5;
	public float rotationSpeedVeryHard = 10;
	public float explosionDurationEasy = 3; // tempo que o carro fica capotado depois de explodir
	public float explosionDurationMedium = 2; // tempo que o carro fica capotado depois de explodir
	public float explosionDurationHard = 1.2f; // tempo que o carro fica capotado depois de explodir
	public float explosionDurationVeryHard = 0.5f; // tempo que o carro fica capotado depois de explodir
	
	void  Start (){
		// Faz set da posição dos waypoints utilizando poucas linhas (só vai setar a positionUm)
		activeWaypoint = DirectionalWaypoint.start;
		
		// inicia variáveis da classe
		playerController = GetComponent<Player>();
		
		if(playerController.chId==5){
			playerController.char_Mesh_1 = Instantiate (LocalPlayerData.vetModels[playerController.chId], new Vector3(transform.position.x, transform.position.y+0.22f, transform.position.z), transform.rotation) as Transform;
		}
		else { 
		playerController.char_Mesh_1 = Instantiate (LocalPlayerData.vetModels[playerController.chId], transform.position, transform.rotation) as Transform;
		}

		// Parenting makes the model follow and turn with the car.
		playerController.char_Mesh_1.parent = transform;
		
		// Faz set da velocidade de movimento a 3, não queremos que o carro se mova
		playerController.aceleracao = 0;
		playerController.speed = 3;
		
		// faz set dos colliders.Utiliza o raioL e raioR, para detetar colisão em ambos os lados da parede
		foreach (Transform ch in transform) {
			if (ch.name == "RaioL") {
				playerController.raioL = ch;
			} else if (ch.name == "RaioR") {
				playerController.raioR = ch;
			}
		}
		
		// cria variáveis associadas às IAs tendo em conta a dificuldade atualmente seleccionada.
		// Player2 é o primeiro adversário a ser instanciado
		if (gameObject == LocalPlayerData.vetPlayers[1]) {
			easy = (LocalPlayerData.difficulty == 1)?true:false;
			medium = (LocalPlayerData.difficulty == 2)?true:false;
			hard = (LocalPlayerData.difficulty == 3)?true:false;
			veryHard = (LocalPlayerData.difficulty == 4)?true:false;
		}
		else if(gameObject == LocalPlayerData.vetPlayers[2]) {
			easy = (LocalPlayerData.difficulty == 1)?true:false;
			medium = (LocalPlayerData.difficulty == 2)?true:false;
			hard = (LocalPlayerData.difficulty > 2)?true:false;
		}
		else if (gameObject == LocalPlayerData.vetPlayers[3]) {
			veryEasy = (LocalPlayerData.difficulty == 1)?true:false;
			easy = (LocalPlayerData.difficulty == 2)?true:false;
			medium = (LocalPlayerData.difficulty == 3)?true:false;
			veryHard = (LocalPlayerData.difficulty == 4)?true:false;
		}
		else {
			veryEasy = (LocalPlayerData.difficulty == 1)?true:false;
			easy = (LocalPlayerData.difficulty == 2 || LocalPlayerData.difficulty == 3)?true:false;
			medium = (LocalPlayerData.difficulty == 4)?true:false;
		}

		
		
		// veryEasy reuses the easy values but caps velMax at 25. veryHard raises velMax to 30.5.
		if(veryEasy){

			playerController.explosionDuration = explosionDurationEasy;
			throttle = throttleEasy;
			rotationSpeed = rotationSpeedEasy;
			velMax = 25;
		}
		else if (easy) {
			playerController.explosionDuration = explosionDurationEasy;
			throttle = throttleEasy;
			rotationSpeed = rotationSpeedEasy;
		}
		else if (medium) {
			playerController.explosionDuration = explosionDurationMedium;
			throttle = throttleMedium;
			rotationSpeed = rotationSpeedMedium;
		}
		else if(hard) {
			playerController.explosionDuration = explosionDurationHard;
			throttle = throttleHard;
			rotationSpeed = rotationSpeedHard;
		}
		else if (veryHard) {
			playerController.explosionDuration = explosionDurationVeryHard;
			throttle = throttleVeryHard;
			rotationSpeed = rotationSpeedVeryHard;
			velMax = 30.5f;
		}
		
	}

	/// <summary>
	/// Started by Largada as a coroutine. The driving loop starts only in single player, and only
	/// if the car is controllable at this moment. WaitForSeconds(0) resumes it on the next frame
	/// until activeWaypoint is null.
	/// </summary>
	public IEnumerator  StartRace (){
		playerController.raceStarted = true;
		playerController.char_Mesh_1.animation.CrossFade ("forward");
		if (!LocalPlayerData.multiplayer && playerController.controllable) {
			// enquanto estiveres na corrida, na singleplayer, começa a correr em direcção ao waypoint
			while (true){
				if (!activeWaypoint) {
					Debug.Log ("You need to add an empty Cube and add Directional Waypoint Script to it! Or check one has its 'Start' box checked");
					break;
				}	
				
				// Steers toward wherever activeWaypoint is on each frame.
				MoveTowards (activeWaypoint.transform.position);
				yield return new WaitForSeconds(0);
			}
		}
	}
	
	void  Update (){
		if(LocalPlayerData.multiplayer)
			return;


		// Before the start the car only settles under gravity and plays idle.
		if (!playerController.raceStarted) {
			GetComponent<CharacterController> ().Move (new Vector3(0, playerController.gravity * -1 * Time.deltaTime, 0) * Time.deltaTime);
			playerController.char_Mesh_1.animation.CrossFade ("idle");
		}
		// A fall below y = -10 puts the car at the last checkpoint touched. That value is (0,0,0)
		// until a CheckPoint trigger is entered.
		if(transform.position.y<=-10){
			transform.position=lastCheckPoint;
		}
		RaycastHit hit;
		// Defense is used as soon as it is held. Forward and Drop wait until a ray ahead or
		// behind, up to 1000 units, hits a Player or Enemy.
		if (playerController.hasPowerUp) {//ve o powerup que tenho activo e averigua se*  pode usar (depende de direcção e ataque ou defesa)
			float maximumRayDistance = 1000;
			if (playerController.powerUpType == _powerUpType.Defense) {//caso for um powerup de defesa usa automaticamente o power up
				UsePowerUp();
			} else if (playerController.powerUpType == _powerUpType.Forward) {//caso tenha um powerup de ataque mete a frente!(projectil)
				if (Physics.Raycast (transform.position, transform.forward, out hit, maximumRayDistance) ) {
					if (hit.transform.tag == "Player" || hit.transform.tag == "Enemy") {//usa o power up forward
						UsePowerUp();
					}
				}
				//debugging
				Debug.DrawRay (transform.position, transform.forward * maximumRayDistance, Color.red);
			}else if (playerController.powerUpType == _powerUpType.Drop) {//caso tenha um powerup de ataque mete a trás!(mina)
				if (Physics.Raycast (transform.position, -transform.forward, out hit, maximumRayDistance) ) {
					if (hit.transform.tag == "Player" || hit.transform.tag == "Enemy") {//usa o power up drop
						UsePowerUp();
					}
				}
				//debugging
				Debug.DrawRay (transform.position, -transform.forward * maximumRayDistance, Color.green);
			}
		}
		
		///caso o carro esteja a usar um power up de defesa, o defenseTime será decrementado até zero, caso o chegue, a defesa é desactivada

		if (playerController.defenseOn) {
			if (playerController.defTime > 0) {
				playerController.defTime -= Time.deltaTime;
			} else {
				// At expiry the active effect is replaced by model 11 for type 0 or model 13 for
				// type 1, and defenseType goes back to -1.
				playerController.defenseOn = false;
				Destroy(playerController.activeDefenseTransform.gameObject);
				if (playerController.defenseType == 0) {
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
				} else if (playerController.defenseType == 1) {
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[13], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
				}
				playerController.defenseType = -1;

			}
		}
		
		//fim defesa
		//atordoado
		if (playerController.stunned) {
			// controllable is forced off on every stunned frame. At the end, the explosion
			// particles are removed and slide is cleared.
			if (playerController.stunTime > 0) {
				playerController.stunTime -= Time.deltaTime;
				playerController.controllable=false;
			} else {
				playerController.controllable=true;
				if(playerController.atcualExpParts!=null){
					Destroy(playerController.atcualExpParts.gameObject);}
				playerController.stunned = false;
				slide = false;
			}
		}
		
		// atualiza os colliders para o lado esquerdo do carro
		
		
		if (playerController.raioL != null)
		{
			if (Physics.Raycast(playerController.raioL.transform.position,
			                    transform.forward * 0.8f,
			                    out hit, 1))
			{
				// Hits on an object with this car's name are ignored, which covers the car's own
				// colliders.
				if (hit.transform.name != transform.name)
				{
					playerController.raioLHit = true;
					// se o raio for em cima de uma parede, afasta o carro da parede
					if (hit.transform.tag == "Parede")
					{
						// Subtracting a left vector moves the car 0.15 to its right, away from a
						// wall on its left. Cars get a smaller 0.05 nudge.
						transform.position -= transform.TransformDirection(-0.15f, 0, 0); 
					}
					//Para não ficarem agarrados às paredes:
					else if (hit.transform.tag == "Player" ||
					         hit.transform.tag == "Enemy")
					{
						transform.position -= transform.TransformDirection(-0.05f, 0, 0); 
					}
				}
				//colisão com um powerup
				if (hit.transform.tag == "DropPowerUp1")
				{
					if (!playerController.defenseOn) {
						Explode(1);
					} else if (playerController.defenseType == 0) {
						Destroy (playerController.activeDefenseTransform.gameObject);
						Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
						newDefense.parent = transform;
						playerController.defenseOn=false;
					}
					Destroy (hit.transform.gameObject);
				}
				else if (hit.transform.tag == "DropPowerUp2")
				{
					if (!playerController.defenseOn) {
						Explode(2);
					} else if (playerController.defenseType == 0) {
						Destroy (playerController.activeDefenseTransform.gameObject);
						Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
						newDefense.parent = transform;
						playerController.defenseOn=false;
					}
					Destroy (hit.transform.gameObject);
				} 
			} else {
				playerController.raioLHit = false;
			}
			//debugging
			Debug.DrawRay (playerController.raioL.transform.position, transform.forward * 0.8f , Color.yellow);
		}
		//fim raioL
		
		
		// atualiza os colliders para o lado direito do carro
		if (playerController.raioR != null)
		{
			if (Physics.Raycast(playerController.raioR.transform.position,
			                    transform.forward * 0.8f,
			                    out hit, 1))
			{
				if (hit.transform.name != transform.name)
				{
					playerController.raioRHit = true;
					// se o raio for em cima de uma parede, afasta o carro da parede
					if (hit.transform.tag == "Parede")
					{
						// Mirror of the left side: moves the car to its left.
						transform.position -= transform.TransformDirection(0.15f, 0, 0); 
					}
					//Para não ficarem agarrados às paredes:
					else if (hit.transform.tag == "Player" ||
					         hit.transform.tag == "Enemy")
					{
						transform.position -= transform.TransformDirection(0.05f, 0, 0); 
					}
				}
				//colisão com um powerup
				if (hit.transform.tag == "DropPowerUp1")
				{
					if (!playerController.defenseOn) {
						Explode(1);
					} else if (playerController.defenseType == 0) {
						Destroy (playerController.activeDefenseTransform.gameObject);
						Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
						newDefense.parent = transform;
						playerController.defenseOn=false;
					}
					Destroy (hit.transform.gameObject);
				}
				else if (hit.transform.tag == "DropPowerUp2")
				{
					if (!playerController.defenseOn) {
						Explode(2);
					} else if (playerController.defenseType == 0) {
						Destroy (playerController.activeDefenseTransform.gameObject);
						Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
						newDefense.parent = transform;
						playerController.defenseOn=false;
					}
					Destroy (hit.transform.gameObject);
				} 
			} else {
				playerController.raioRHit = false;
			}
			//debugging
			Debug.DrawRay (playerController.raioR.transform.position, transform.forward * 0.8f , Color.blue);
		}
		//fim raioR
		
		
		// caso o carro esteja a colidir na frente
		// não para o carro, só desacelera, caso deixava-se de andar para a frente
		if (Physics.Raycast(transform.position, transform.forward, out hit, 1))
		{ // raio de 1m
			if (hit.transform.name != transform.name)
			{
				if (hit.transform.tag == "Player" ||
				    hit.transform.tag == "Enemy")
				{
					{
						// A car ahead removes 0.01 from aceleracao on each frame it is hit, so the
						// slowdown depends on frame rate.
						playerController.aceleracao-=0.01f;
					}
				}
				// Vai desacelerar até parar (ou quase) caso ele fique parado contra uma parede lateral
				else if (hit.transform.tag == "Parede")
				{
					// A wall ahead sets speed to -1 when the car is slow (aceleracao at or below
					// 0.1) or when neither side ray is hitting.
					if(playerController.aceleracao>0.1f){
						if(!playerController.raioRHit && !playerController.raioLHit){
							playerController.speed=-1;
						}
					}
					else {
						playerController.speed=-1;
					}
				}
			}
			//colisão com um powerup
			if (hit.transform.tag == "DropPowerUp1")
			{
				if (!playerController.defenseOn) {
					Explode(1);
				} else if (playerController.defenseType == 0) {
					Destroy (playerController.activeDefenseTransform.gameObject);
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
					playerController.defenseOn=false;
				}
				Destroy (hit.transform.gameObject);
			}
			else if (hit.transform.tag == "DropPowerUp2")
			{
				if (!playerController.defenseOn) {
					Explode(2);
				} else if (playerController.defenseType == 0) {
					Destroy (playerController.activeDefenseTransform.gameObject);
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
					playerController.defenseOn=false;
				}
				Destroy (hit.transform.gameObject);
			} 
		}
		//Debugging
		Debug.DrawRay (transform.position, transform.forward * 1, Color.green);
		
		
		// caso o carro esteja a colidir atrás
		if (Physics.Raycast(transform.position, -transform.forward, out hit, 1))
		{ // raio de 1m
			if (hit.transform.name != transform.name)
			{
				if (hit.transform.tag == "Parede" ||
				    hit.transform.tag == "Player" ||
				    hit.transform.tag == "Enemy")
				{
					{
						// Subtracting a backward vector pushes the car 1 unit forward, away from
						// what is behind it.
						transform.position -= transform.TransformDirection(0, 0, -1);
					}
				}
			}
			//colisão com um powerup
			if (hit.transform.tag == "DropPowerUp1")
			{
				if (!playerController.defenseOn) {
					Explode(1);
				} else if (playerController.defenseType == 0) {
					Destroy (playerController.activeDefenseTransform.gameObject);
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
					playerController.defenseOn=false;
				}
				Destroy (hit.transform.gameObject);
			}
			else if (hit.transform.tag == "Missil")
			{
				if (!playerController.defenseOn) {
					Explode(1);
				} else if (playerController.defenseType == 0) {
					Destroy (playerController.activeDefenseTransform.gameObject);
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
					playerController.defenseOn=false;
				}
				Destroy (hit.transform.gameObject);
			}
			else if (hit.transform.tag == "DropPowerUp2")
			{
				if (!playerController.defenseOn) {
					Explode(2);
				} else if (playerController.defenseType == 0) {
					Destroy (playerController.activeDefenseTransform.gameObject);
					Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					newDefense.parent = transform;
					playerController.defenseOn=false;
				}
				Destroy (hit.transform.gameObject);
			}
		}
		//Debugging
		Debug.DrawRay (transform.position, -transform.forward * 1, Color.red);
	}
	
	/*
     * Este método apenas vai captar informações de um colisor, e caso for o dos powerups dar set de máx 1 powerup em cima do variavel hasPowerUp. Se já o tiver, ignora.
    */
	public IEnumerator  OnTriggerEnter(Collider other) {
		// Runs as a coroutine, so it can wait. Collected is sent to the pickup even when a
		// power-up is already held. hasPowerUp is set before the wait, so pickups during the wait
		// are ignored while Update acts on the old powerUpType.
		if (other.transform.tag == "PowerUpCollider") {
			other.BroadcastMessage ("Collected", SendMessageOptions.DontRequireReceiver);
			if (!playerController.hasPowerUp) {
				playerController.hasPowerUp = true;
				// Range(0, 101) gives 0 to 100. Below 30 is Defense (30 values), 30 to 59 is
				// Forward (30), and 60 to 100 is Drop (41).
				int typeRdm = UnityEngine.Random.Range (0, 101);
				/* random do power up em si*/
				if (typeRdm < 30) {
					// The integer Range excludes its maximum, so the wait is 4 to 9 whole seconds.
					int timeToUse = UnityEngine.Random.Range (4, 10);
					yield return new WaitForSeconds(timeToUse);
					playerController.powerUpType = _powerUpType.Defense;
				}
				else if (typeRdm < 60) {
					playerController.powerUpType = _powerUpType.Forward;
				}
				else {
					playerController.powerUpType = _powerUpType.Drop;
				}
				
				/* random para escolher o tipo de efeito que o power up tem*/
				if (playerController.powerUpType == _powerUpType.Defense) {
					playerController.defenseRdm = UnityEngine.Random.Range(0, (playerController.defensePowerUpsPrefabs.Length));
				}
				if (playerController.powerUpType == _powerUpType.Forward) {
					playerController. forwardRdm = UnityEngine.Random.Range(0, (playerController.forwardPowerUpsPrefabs.Length));
					playerController.powerUpPrefab = playerController.forwardPowerUpsPrefabs [playerController.forwardRdm];
					// Forward prefab 0, 1 and 2 give 3, 2 and 1 shots. Other indices leave
					// shotsLeft as it was.
					if (playerController.forwardRdm == 0) {
						playerController.shotsLeft = 3;
					}
					if (playerController.forwardRdm == 1) {
						playerController.shotsLeft = 2;
					}
					if (playerController.forwardRdm == 2) {
						playerController.shotsLeft = 1;
					}
				}
				if (playerController.powerUpType == _powerUpType.Drop) {
					playerController. dropRdm = UnityEngine.Random.Range(0, (playerController.dropPowerUpsPrefabs.Length));
					playerController.powerUpPrefab = playerController.dropPowerUpsPrefabs [playerController.dropRdm];
				}
			}
		}
		if (other.transform.tag == "CheckPoint") {
			lastCheckPoint = other.transform.localPosition;
		}
	}
	
	
 	/// <summary>
 	/// Each Forward use spawns the prefab 2 units ahead and takes one shot, clearing the power-up
 	/// on the last one. For example, 3 shots gives three uses. Drop spawns 2 units behind, and
 	/// Defense activates the chosen shield.
 	/// </summary>
 	void  UsePowerUp (){
		if (playerController.powerUpType == _powerUpType.Forward) {
			if(playerController.shotsLeft==1){
				playerController.shotsLeft--;
				playerController.hasPowerUp=false;
				playerController.powerUpType=_powerUpType.None;
			}
			else {
				playerController.shotsLeft--;
			}
			//instância o powerUp
			Instantiate(playerController.powerUpPrefab,//prefab
			                      				transform.position+(transform.forward*2),//frente
			                            		transform.rotation);

		} else {
			//remove o powerup actual
			playerController.hasPowerUp = false;
			//caso o powerup seja do tipo defesa
			if (playerController.powerUpType == _powerUpType.Defense) {
				ActivateDefense(playerController.defenseRdm);
			}
			//caso o powerup seja do tipo Drop, instânciará do lado oposto
			if (playerController.powerUpType == _powerUpType.Drop) {
				Instantiate(playerController.powerUpPrefab, transform.position- (transform.forward*2), 
				                          transform.rotation);
			}
			playerController.powerUpType = _powerUpType.None;	
		}
	}

    /*
     * Este metodo Explode faz set de stunTime ao máximo e indica que o carro tem de ficar parado durante o tempo que stunTime possuir
	 */
	public void  Explode ( int type){
		// A type 0 shield is used up and a type 1 shield absorbs the hit; either way the car is
		// not stunned. Type 1 stops the car dead. Type 2 keeps its speed but slides, and
		// MoveTowards decays that speed.
		if (playerController.defenseOn) {
			if (playerController.defenseType == 0) {
				Destroy (playerController.activeDefenseTransform.gameObject);
				Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
				newDefense.parent = transform;
				playerController.defenseOn = false;
			}
		}
		else if (type == 1) {
			playerController.controllable = false;
			playerController.speed = 0;
			playerController.stunTime = playerController.explosionDuration;
			Instantiate (LocalPlayerData.vetModels[8], transform.position, transform.rotation);
			playerController.stunned = true;
		}
		else if (type == 2) {
			playerController.controllable = false;
			playerController.stunTime = playerController.explosionDuration;
			if (playerController.atcualExpParts == null) {
				// Type 2 particles follow the car and are created only once while they exist.
				playerController.atcualExpParts = Instantiate(LocalPlayerData.vetModels[9], transform.position, transform.rotation) as Transform;
				playerController.atcualExpParts.parent = transform;
			}
			
			playerController.stunned = true;
			slide = true;
		}
	}
	//fim explode
	
	
	
	
	public void  ActivateDefense(int type) {
		// An active defense is ended first, with its end effect spawned, before the new one
		// starts.
		if (playerController.defenseOn) {
			Destroy (playerController.activeDefenseTransform.gameObject);
			if (playerController.defenseType == 0) {
				Transform newDefense = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
				newDefense.parent = transform;
			} else if (playerController.defenseType == 1) {
				Transform newDefense = Instantiate (LocalPlayerData.vetModels[13], transform.position, transform.rotation) as Transform;
				newDefense.parent = transform;
			}
		}
		playerController.defenseOn = true;
		// depende do tempo do powerup de defesa, irá retirar as particulas de defesa
		switch (type) {
		case 0:
			playerController.defTime = playerController.defensePowerUp1Duration;
			playerController.activeDefenseTransform = Instantiate (LocalPlayerData.vetModels[10], transform.position, transform.rotation) as Transform;
			playerController.activeDefenseTransform.transform.parent = transform;
			break;
		case 1:
			playerController.defTime = playerController.defensePowerUp2Duration;
			playerController.activeDefenseTransform = Instantiate (LocalPlayerData.vetModels[12], transform.position, transform.rotation) as Transform;
			playerController.activeDefenseTransform.transform.parent = transform;
			break;
		default:
			break;
		}
		playerController.defenseType = type;
	}
	
	/// <summary>
	/// Turns toward a target on the ground plane only; targets closer than 0.1 are ignored.
	/// </summary>
	public void  RotateTowards (Vector3 position){
		if (playerController.controllable) {
			// Get the direction towards our target
			Vector3 direction = position - transform.position;
			direction.y = 0;
			
			if (direction.magnitude < 0.1f)
			{
				return;
			}
			// We direct our transform to face the look direction over time
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
			
			// Note that we ignore the vertical component of the target entirely
			// to make sure the transform won't turn in an annoying way if the
			// direction we're looking at is too much "upwards".
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
	}
	
	/// <summary>
	/// Targets within 0.5 end the call without moving. Example acceleration: throttle 15 at 0.02 s
	/// per frame adds 0.3 to aceleracao each frame, and easy brakes three times as fast.
	/// </summary>
	public void  MoveTowards (Vector3 position){
		Vector3 direction = new Vector3();
		if (!slide) {
		if (playerController.controllable)
		{
			// Get the direction vector from our position to the target
				direction = position - transform.position;
			
			
			direction.y = 0;
			
			if (direction.magnitude < 0.5f)
			{
				// We are too close to the target, don't bother making
				// the turn at all (and avoid NaN errors)
				return;
			}
			
			if (playerController.speed > velNextWay) {
				//teste para fazer uma travagem mais usafe nas proximas curvas
				playerController.aceleracao -= Time.deltaTime * throttle*(easy==true?3:1);
			} else  if ((playerController.aceleracao) < velMax) {
				playerController.aceleracao += Time.deltaTime * throttle;
			}
			// Example: velNextWay 20 and velMax 30. Once speed drops below 20, velNextWay becomes
			// 30, and after that the car brakes only above 30.
			if (playerController.speed < velNextWay) {
				velNextWay = velMax;
			}
			playerController.speed = playerController.aceleracao;
			
			// First, make sure we are facing the direction of movement
			
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
			
			// Note that we ignore the vertical component of the target entirely
			// to make sure the transform won't turn in an annoying way if the
			// direction we're looking at is too much "upwards".
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			
			// Second, we just push ourself in our forward direction with whatever
			// speed is set.
			Vector3 moveDirection = transform.TransformDirection(Vector3.forward);

				direction = moveDirection * playerController.speed;

			// Gravity is taken off the vertical step on each call; it does not build up between
			// calls.
			direction.y -= playerController.gravity * Time.deltaTime;
			GetComponent<CharacterController>().Move(direction * Time.deltaTime);
		}
	} else {
			// While sliding there is no steering: the car keeps going forward, and speed falls by
			// 1 per second until it reaches 0.
			Vector3 moveDirection2 = transform.TransformDirection (Vector3.forward);
			
				direction = moveDirection2 * playerController.speed;
		
			direction.y -= playerController.gravity * Time.deltaTime;
			GetComponent<CharacterController>().Move (direction * Time.deltaTime);
			if (playerController.speed > 0) {
				playerController.speed -= Time.deltaTime;
			} else {
				playerController.speed = 0;
			}
	}
	}
}
