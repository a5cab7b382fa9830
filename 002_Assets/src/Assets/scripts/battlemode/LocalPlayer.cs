/*
 * Drives the kart the local player controls in battle mode. Most of its state lives in the
 * attached Player component. Awake binds that component, spawns the chosen character mesh and
 * finds the two side ray origins. Each Update then fires or spends the held power-up, adjusts
 * engine pitch, counts down defense and stun, reads input, and casts rays that steer away from
 * walls or set off dropped power-ups. After that it moves through the CharacterController and ends
 * with Speed and Animate. OnTriggerEnter rolls new power-ups, and Explode and PowerUpColision
 * apply hits.
 */
using UnityEngine;
using System.Collections;

public class LocalPlayer : MonoBehaviour
{
	/// <summary>
	/// Indexed by the same random roll as the matching prefab arrays in Player. The forward images
	/// run from three shots left at index 0 to one shot left at index 2.
	/// </summary>
	public Texture2D[] defensePowerUpsImages,
	forwardPowerUpsImages,
	dropPowerUpsImages;

	
	protected bool shuttingDown;
	protected float accelInput,
	turnInput;
	/// <summary>
	/// The last image sent to the power-up GUI, which OnTriggerEnter sends again even when a
	/// power-up is already held.
	/// </summary>
	protected Texture2D powerUpImage;
	protected GameObject pwGUI;
	protected bool usingPowerUp;
	
	protected Player player;

	/// <summary>
	/// Turn rate in degrees per second at full turn input.
	/// </summary>
	protected float curva = 100;
	protected float velocidadeMaxima = 30.0f;
	/// <summary>
	/// A negative cap, used by Speed as the limit when reversing.
	/// </summary>
	protected float reVelocidadeMaxima = -10f;
	protected Vector3 moveDirection = Vector3.zero;
	protected float maxPitch = 1.8f;

	protected bool posDirty = true;
	protected bool rotDirty = true;

	void Awake ()
	{
		// Found by tag, so the scene needs an object with that tag before the broadcasts in Update
		// and OnTriggerEnter will work.
		pwGUI = GameObject.FindWithTag("PowerUpGUI");
		player = GetComponent<Player>();
		player.chId = LocalPlayerData.chId;		
		// The character chosen elsewhere picks the model, which spawns 0.25 units below the kart
		// and is parented to it so it moves with it.
		player.char_Mesh_1 = Instantiate(LocalPlayerData.vetModels[player.chId], new Vector3(transform.position.x, transform.position.y-0.25f, transform.position.z), transform.rotation) as Transform;
		player.char_Mesh_1.parent = transform;

		// Enumerating a Transform visits only its direct children.
		foreach(Transform t in transform)
		{
			if(t.name == "RaioL")
			{
				player.raioL = t;
			} 
			else if (t.name == "RaioR")
			{
				player.raioR = t;
			}
		}
	}

	void FixedUpdate()
	{
		
	}
	
	void Update()
	{
		if(player.hasPowerUp && Input.GetButtonDown("Jump")){
			//reduz a quantidade de tiros por powerup
			if(player.powerUpType == _powerUpType.Forward)
			{
				// One shot left means this one is the last, so the power-up is cleared. Otherwise
				// the count drops and the matching image is shown; going from 3 to 2 shows image
				// 1.
				if(player.shotsLeft == 1){
					player.shotsLeft--;
					player.hasPowerUp = false;	
					player.powerUpType = _powerUpType.None;	
					pwGUI.BroadcastMessage("Hide",SendMessageOptions.DontRequireReceiver);
				}else  {
					player.shotsLeft--;
					if(player.shotsLeft == 1){ powerUpImage = forwardPowerUpsImages[2]; }
                    else if (player.shotsLeft == 2) { powerUpImage = forwardPowerUpsImages[1]; }
                    else if (player.shotsLeft == 3) { powerUpImage = forwardPowerUpsImages[0]; }
					pwGUI.BroadcastMessage("Show",powerUpImage,SendMessageOptions.DontRequireReceiver);
				}
				
				StartCoroutine(PowerUpUseAnimation(true));

				// The projectile spawns 2 units ahead of the kart.
				Instantiate(player.powerUpPrefab, transform.position + transform.forward*2, transform.rotation);

				StartCoroutine(PowerUpUseAnimation(true));
			} else {
				// Defense and drop power-ups are used up after a single use.
				player.hasPowerUp = false;
				
				if(player.powerUpType == _powerUpType.Defense){
					ActivateDefense(player.defenseRdm);
				}
				if(player.powerUpType == _powerUpType.Drop){
					// A dropped item spawns 2 units behind, so it lies in the path of karts that
					// follow.
					Instantiate(player.powerUpPrefab, transform.position - transform.forward*2, transform.rotation);
					StartCoroutine(PowerUpUseAnimation(false));
				}
				player.powerUpType = _powerUpType.None;
				pwGUI.BroadcastMessage("Hide",SendMessageOptions.DontRequireReceiver);
				
			}
		}
        // A hard turn, with the axis beyond ±0.8, lowers the target pitch.
        maxPitch = Input.GetAxis("Horizontal") > 0.8f || Input.GetAxis("Horizontal") < -0.8f ? 1.4f : 1.8f;
        // Pitch climbs 0.05 a frame until it passes maxPitch + 0.2, then drops 0.1. With maxPitch
        // 1.8 it hovers around 2.0. With no input it falls 0.1 a frame while at or above 1, so it
        // settles just under 1.
        if (accelInput > 0)
        {
            if (audio.pitch > maxPitch + 0.2f)
            {
                audio.pitch -= 0.1f;
            }
            else
            {
                audio.pitch += 0.05f;
            }
        }
        else if (accelInput < 0)
        {
            if (audio.pitch > maxPitch + 0.2f)
            {
                audio.pitch -= 0.1f;
            }
            else
            {
                audio.pitch += 0.05f;
            }
        }
        else if (audio.pitch >= 1)
        {
            audio.pitch -= 0.1f;
        }
		
		if(player.defenseOn){
			
			// When the timer runs out, the active defense is removed and the end model for its
			// type is spawned as a child. defenseType -1 then marks that no defense is active.
			if(player.defTime > 0){
				player.defTime -= Time.deltaTime;
			} else {
				player.defenseOn = false;
				Destroy(player.activeDefenseTransform.gameObject);
				if(player.defenseType == 0)
				{
					Transform t = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
					t.parent = transform;
				} else if(player.defenseType == 1)
				{
					Transform t = Instantiate (LocalPlayerData.vetModels[13], transform.position, transform.rotation) as Transform;
					t.parent = transform;
				}
				player.defenseType = -1;
			}
		}

		if(player.raceStarted)
		{
			// Input is read only while the race runs and the kart is controllable. While stunned,
			// the countdown returns control and removes any explosion particles attached by
			// Explode.
			if(player.controllable){
				accelInput = Input.GetAxis("Vertical");				
				turnInput = Input.GetAxis("Horizontal");
			} else {
				accelInput = 0;
				turnInput = 0;
				if(player.stunned){
					if(player.stunTime > 0){
						player.stunTime -= Time.deltaTime;
					} else {
						player.controllable = true;
						player.stunned = false;
						if(player.atcualExpParts != null)
						{
							Destroy(player.atcualExpParts.gameObject);
						}
						
					}
				}
			}
		}else {
			accelInput = 0;
			turnInput = 0;
		}

		if(player.raioL != null)
		{
			RaycastHit hit;
			// Both side rays point forward from their own origins and reach 1 unit.
			player.raioLHit = Physics.Raycast(player.raioL.transform.position, transform.forward*0.8f, out hit, 1f);
			if(player.raioLHit)
			{				
				player.raioLHit = true;
				if(hit.transform.tag == "Parede")				
				{
					// When the kart is moving faster than 5 with the stick near the centre and a
					// side ray touches a wall, the turn is forced away from it: +1 for the left
					// ray and -1 for the right.
					if(player.speed>5 && Input.GetAxis("Horizontal") < 0.2f && Input.GetAxis("Horizontal") > -0.2f) 
					{
						turnInput = player.speed>0?1:-1;
					}
				}
				else if(hit.transform.tag == "DropPowerUp1" || hit.transform.tag == "DropPowerUp2")				
				{
					// A dropped item tagged "DropPowerUp2" counts as hit type 2, and any other
					// counts as type 1.
					PowerUpColision(hit.transform.tag=="DropPowerUp2"?2:1, hit.transform);
				}
			}
			Debug.DrawRay(player.raioL.transform.position, transform.forward*0.8f, Color.yellow);
		}
		
		if(player.raioR != null)
		{
			RaycastHit hit;
			player.raioRHit = Physics.Raycast(player.raioR.transform.position, transform.forward*0.8f, out hit, 1f);
			if(player.raioRHit)
			{				
				if(hit.transform.tag == "Parede")				
				{
					if(player.speed>5 && Input.GetAxis("Horizontal") < 0.2f && Input.GetAxis("Horizontal") > -0.2f)
					{
						turnInput = player.speed>0?-1:1;
					}
				}
				else if(hit.transform.tag == "DropPowerUp1" || hit.transform.tag == "DropPowerUp2")				
				{
					PowerUpColision(hit.transform.tag=="DropPowerUp2"?2:1, hit.transform);
				}
			}
			Debug.DrawRay(player.raioR.transform.position, transform.forward*0.8f, Color.blue);
		}
		
		//Frente
		RaycastHit hit1;
		if(Physics.Raycast(transform.position, transform.forward, out hit1, 1f)){
			if(hit1.transform.tag == "Parede")				
			{
				// A wall just ahead bounces the kart back to speed -1. The only exception is when
				// it is accelerating while a side ray also touches something, and then the forced
				// turn above takes over.
				if(accelInput>0.1)
				{
					if(!player.raioRHit && !player.raioLHit)
					{
						player.speed = -1f;
					}
				}
				else
				{
					player.speed = -1f;
				}
			}
			else if(hit1.transform.tag == "DropPowerUp1" || hit1.transform.tag == "DropPowerUp2")				
			{
				PowerUpColision(hit1.transform.tag=="DropPowerUp2"?2:1, hit1.transform);
			}
		}
		
		Debug.DrawRay(transform.position, transform.forward * 1, Color.green);
		
		//Trás
		if(Physics.Raycast(transform.position, -transform.forward, out hit1, 1f)){
			if(hit1.transform.tag == "Parede")				
			{
				// A wall just behind pushes the kart forward to speed 1. Here a "Missil" tag also
				// counts as a type 1 hit.
				player.speed = 1f;
			}
			else if(hit1.transform.tag == "DropPowerUp1" || hit1.transform.tag == "DropPowerUp2" || hit1.transform.tag == "Missil")				
			{
				PowerUpColision(hit1.transform.tag=="DropPowerUp2"?2:1, hit1.transform);
			}
		}
		Debug.DrawRay(transform.position, -transform.forward * 1, Color.red);
		
		//gravidade sem pulo		
		moveDirection = Vector3.forward;
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= player.speed;
		moveDirection.y -= player.gravity * Time.deltaTime;

		Vector3 moveAmount = moveDirection * Time.deltaTime;
		if(moveAmount.x != 0 || moveAmount.y != 0 || moveAmount.z != 0)
		{
			GetComponent<CharacterController>().Move(moveAmount);
			posDirty = true;
		}
		
		if(player.speed != 0 && turnInput != 0)
		{
			// The angle is curva × |turnInput| × deltaTime, and the axis sign follows turnInput,
			// flipped when reversing. At speed > 0 with turnInput 1 and deltaTime 0.02, the kart
			// turns 2 degrees about +y.
			transform.Rotate(new Vector3(0, player.speed>0?turnInput:-turnInput, 0), curva * turnInput * Time.deltaTime * (turnInput<0?-1:1));
			rotDirty = true;
		}
		
		// Speed and Animate use this frame's inputs after the ray overrides, so the new speed
		// takes effect in the next frame's move.
		Speed ();	
		Animate();		
	}

	void OnApplicationQuit()
	{
		shuttingDown = true;
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.transform.tag == "PowerUpCollider")
		{
			other.BroadcastMessage("Collected",SendMessageOptions.DontRequireReceiver);
			// A power-up is rolled only when none is held. The roll covers 0 to 100 inclusive:
			// 0–29 gives defense (30 of 101 values), 30–59 gives forward (30), and 60–100 gives
			// drop (41).
			if(!player.hasPowerUp){
				player.hasPowerUp = true;
				int rdm = Random.Range(0, 101);
				
				if(rdm < 30)
					player.powerUpType = _powerUpType.Defense;
                else if (rdm < 60)
					player.powerUpType = _powerUpType.Forward;
				else
					player.powerUpType = _powerUpType.Drop;
	
				
				if(player.powerUpType == _powerUpType.Defense){
					player.defenseRdm = Random.Range(0, defensePowerUpsImages.Length);
					powerUpImage = defensePowerUpsImages[player.defenseRdm];
					player.powerUpPrefab = player.defensePowerUpsPrefabs[player.defenseRdm];
				}else if(player.powerUpType == _powerUpType.Forward){
					// The forward roll sets the shot count: index 0 gives 3 shots, 1 gives 2 and 2
					// gives 1.
					player.forwardRdm = Random.Range(0, forwardPowerUpsImages.Length);
					powerUpImage = forwardPowerUpsImages[player.forwardRdm];
					if(player.forwardRdm == 0){player.shotsLeft = 3;}
					if(player.forwardRdm == 1){player.shotsLeft = 2;}
					if(player.forwardRdm == 2){player.shotsLeft = 1;}
					player.powerUpPrefab = player.forwardPowerUpsPrefabs[player.forwardRdm];
				}else if(player.powerUpType == _powerUpType.Drop){
					player.dropRdm = Random.Range(0, dropPowerUpsImages.Length);
					powerUpImage = dropPowerUpsImages[player.dropRdm];
					player.powerUpPrefab = player.dropPowerUpsPrefabs[player.dropRdm];
				}
			}
			
			pwGUI.BroadcastMessage("Show",powerUpImage,SendMessageOptions.DontRequireReceiver);
		}
	}

	public void go2level(int level){
		if(!LocalPlayerData.multiplayer)
		{
			// Level 3 loads "Level_03". Nothing loads in multiplayer.
			Application.LoadLevel("Level_0"+level);
		}
	}
	/*****	POWERUP	*****/	


	public void Explode (int type) {
        // An active defense absorbs the hit. Type 0 is used up and replaced by its end model,
        // while type 1 takes the hit and stays on.
        if (player.defenseOn)
        {
            //defensePowerup ativado
            if (player.defenseType == 0)
            {
                Destroy(player.activeDefenseTransform.gameObject);
                Transform t = Instantiate(LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
                t.parent = transform;
                player.defenseOn = false;
            }

        }
		else if (type == 1) {
				// Type 1 stops the kart dead and spawns an unparented effect. Type 2 keeps the
				// current speed, which Speed then decays because input is zeroed, and attaches its
				// effect once so the stun countdown can destroy it.
				player.controllable = false;
				player.speed = 0;
				player.stunTime = player.explosionDuration;
				Instantiate(LocalPlayerData.vetModels[8], transform.position, transform.rotation);
				player.stunned = true;		
		} 
		else if (type == 2) {
				player.controllable = false;
				player.stunTime = player.explosionDuration;
				if(player.atcualExpParts == null)
				{
					player.atcualExpParts = Instantiate(LocalPlayerData.vetModels[9], transform.position, transform.rotation) as Transform;   		
					player.atcualExpParts.parent = transform;
				}
				player.stunned = true;		
		}
	}
	
	/// <summary>
	/// The hit object is always destroyed. Without a defense it stuns through Explode, a type 0
	/// defense is used up, and a type 1 defense takes the hit and stays on.
	/// </summary>
	void PowerUpColision (int tipo, Transform hit) {
		
		if(!player.defenseOn)
			Explode(tipo);
		else if (player.defenseType == 0)
        {
            Destroy(player.activeDefenseTransform.gameObject);
            Transform t = Instantiate(LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
            t.parent = transform;
            player.defenseOn = false;
        }        
        Destroy(hit.gameObject);
	}

	public void StartRace()
	{
		// Update reads this flag to decide whether input is read at all.
		player.raceStarted = true;
	}
	
	public void RaceEnd()
	{
		player.raceStarted = false;
	}

	public void Speed() {
		// Input changes speed only on the ground. Braking while moving forward is twice the
		// acceleration, so with aceleracao 10 and a deltaTime of 0.02 it takes off 0.4 a frame.
		// Each cap is checked before the step, so speed can pass it by one step. With no input, or
		// in the air, speed decays 10 units per second toward zero and snaps to 0 inside ±0.1.
		if (GetComponent<CharacterController>().isGrounded) {			
			if (accelInput > 0) {
                if (player.speed < velocidadeMaxima) {
					player.speed += player.aceleracao * Time.deltaTime;
				}
			} else if (accelInput < 0) {
				if (player.speed > reVelocidadeMaxima) {
					if( player.speed > 0) {
                        player.speed -= player.aceleracao * 2 * Time.deltaTime;
					} else {                        
                        player.speed -= player.aceleracao * Time.deltaTime;
					}
				}
			} else if( player.speed > 0.1) {	
				player.speed -=  (Time.deltaTime * 10);
			} else if (player.speed < -0.1) {
				player.speed += (Time.deltaTime * 10);
			} else {
				player.speed = 0;
			}
		} else {
			if (player.speed > 0.1f) {
				player.speed -= (Time.deltaTime * 10);
			} else if (player.speed < -0.1f) {
				player.speed += (Time.deltaTime * 10);
			} else {
				player.speed = 0;
			}
		}

	}
		
	protected void ActivateDefense(int type)
    {
        
		// A defense picked up while one is active replaces it, and the old one leaves its end
		// model behind, as on expiry.
		if(player.defenseOn){
			Destroy(player.activeDefenseTransform.gameObject);
			if(player.defenseType == 0)
			{
				Transform t = Instantiate (LocalPlayerData.vetModels[11], transform.position, transform.rotation) as Transform;
				t.parent = transform;
			}
			else if(player.defenseType == 1)
			{
				Transform t = Instantiate (LocalPlayerData.vetModels[13], transform.position, transform.rotation) as Transform;
				t.parent = transform;
			}
		}

		player.defenseOn = true;

		// Only types 0 and 1 set a timer and a model. Any other value turns defenseOn on but keeps
		// the earlier defTime and transform.
		switch(type){
			case 0:
				player.defTime = player.defensePowerUp1Duration;
				player.activeDefenseTransform = Instantiate(LocalPlayerData.vetModels[10], transform.position, transform.rotation) as Transform;
				player.activeDefenseTransform.transform.parent = transform;
				break;
			case 1:
				player.defTime = player.defensePowerUp2Duration;
				player.activeDefenseTransform = Instantiate(LocalPlayerData.vetModels[12], transform.position, transform.rotation) as Transform;
				player.activeDefenseTransform.transform.parent = transform;
				break;
		}
		
		player.defenseType = type;
    }
	
	protected void Animate()
	{
		// While usingPowerUp is set, nothing is cross-faded, so the shoot or drop clip can finish.
		// Playback speed is speed / 10, so speed 30 plays at 3× and a reverse speed gives a
		// negative rate.
		if(player.stunned)
		{
			player.char_Mesh_1.animation.CrossFade("hit");
		}
		else if (!usingPowerUp)
		{
			if(turnInput > 0)
			{
				player.char_Mesh_1.animation["right"].speed = player.speed/10;
				player.char_Mesh_1.animation.CrossFade("right");
			} else if(turnInput < 0){
				player.char_Mesh_1.animation["left"].speed = player.speed/10;
				player.char_Mesh_1.animation.CrossFade("left");
			} else if(player.speed != 0){
				player.char_Mesh_1.animation["forward"].speed = player.speed/10;
				player.char_Mesh_1.animation.CrossFade("forward");
			}else {
				player.char_Mesh_1.animation.CrossFade("idle");
			}
		}
	}

	public IEnumerator PowerUpUseAnimation(bool forward)
	{
		// For one second this flag keeps Animate from overriding the clip.
		usingPowerUp = true;
		
		if(forward)
		{
			player.char_Mesh_1.animation.Play("shoot");
		} else {
			player.char_Mesh_1.animation.Play("drop");
		}

		yield return new WaitForSeconds(1);
		usingPowerUp = false;
	}
}
