/*
 * Drives races through Play's helpers and checks the karts against what the player and the AI do.
 * The player's kart is steered with Engine.Hold and Engine.Press, and time passes through Frames
 * and Seconds. The AI karts are taken from vetPlayers by slot. Place and Give skip the track and
 * the power-up boxes so that each case starts from a known spot and a known item. Most checks read
 * Player fields, clone names found with GameObject.Find, and the text lines in Engine.screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KartTest : Play
{
	static GameObject Ai(int slot) { return LocalPlayerData.vetPlayers[slot]; }

	// Fora da pista, virado para +z (ou para yaw).
	static void Place(GameObject kart, float right, float ahead, float yaw = 0)
	{
		// The offset of 60 on both axes moves the kart off the grid. For example, right 20 and
		// ahead 20 give x = grid.x - 40 and z = grid.z - 40, with the kart level with the grid's
		// height.
		Vector3 grid = LocalPlayerData.vetPosIni[0, 1];
		kart.transform.position = new Vector3(grid.x - 60 + right, grid.y, grid.z - 60 + ahead);
		kart.transform.rotation = Quaternion.Euler(new Vector3(0, yaw, 0));
	}

	static void Give(GameObject kart, _powerUpType type, Transform prefab)
	{
		// Sets the fields that a power-up box would set, with one shot, so a single press of Jump
		// uses the item up; tests that want more shots raise shotsLeft afterwards.
		Player p = kart.GetComponent<Player>();
		p.hasPowerUp = true;
		p.powerUpType = type;
		p.powerUpPrefab = prefab;
		p.shotsLeft = 1;
	}

	[Fact]
	public void DrivingAcceleratesTurnsBrakesAndReversesOnTheGround()
	{
		Race();
		Go();
		Vector3 start = Kart.transform.position;
		// A held axis keeps its value until it is held again, so it lasts across the Seconds and
		// Frames calls that follow.
		Engine.Hold("Vertical", 1);
		Seconds(0.5f);
		Assert.True(Vector3.Distance(start, Kart.transform.position) > 1);
		Assert.True(Driver.char_Mesh_1.animation.IsPlaying("forward"));
		Assert.True(Kart.GetComponent<AudioSource>().pitch > 1);
		Seconds(1.5f);
		// After two seconds of throttle the speed is expected to have settled near 30; reversing
		// below settles between -10.6 and -9, and letting go brings it to exactly 0.
		Assert.InRange(Driver.speed, 29, 30.6f);

		float heading = Kart.transform.eulerAngles.y;
		Engine.Hold("Horizontal", 1);
		Frames(5);
		Assert.True(Kart.transform.eulerAngles.y > heading);
		Assert.True(Driver.char_Mesh_1.animation.IsPlaying("right"));
		Engine.Hold("Horizontal", -1);
		Frames(5);
		Assert.True(Driver.char_Mesh_1.animation.IsPlaying("left"));

		Engine.Hold("Horizontal", 0);
		Engine.Hold("Vertical", -1);
		Seconds(2);
		Assert.InRange(Driver.speed, -10.6f, -9);
		Engine.Hold("Vertical", 0);
		Seconds(2);
		Assert.Equal(0, Driver.speed);
		Assert.True(Driver.char_Mesh_1.animation.IsPlaying("idle"));

		// Lifting the kart 50 units puts it in the air; with the throttle held, its speed stays at
		// 0, so it is expected to gain speed only on the ground.
		Kart.transform.position += new Vector3(0, 50, 0);
		Engine.Hold("Vertical", 1);
		Frames(10);
		Assert.Equal(0, Driver.speed);
	}

	[Fact]
	public void WallsStopOrSteerTheKart()
	{
		Race();
		Go();
		Transform wall = GameObject.FindWithTag("Parede").transform;
		// The kart stands 3.9 units short of the wall in x and faces +x at a speed of 10; one
		// frame later its speed is expected to be negative, which means it bounced back.
		Kart.transform.position = wall.position + new Vector3(-3.9f, -1, 0);
		Kart.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Driver.speed = 10;
		Frames(1);
		Assert.True(Driver.speed < 0);

		float heading = Kart.transform.eulerAngles.y;
		Driver.speed = 10;
		Engine.Hold("Vertical", 1);
		Frames(1);
		// The precision argument rounds both headings to one decimal, so they must differ by at
		// least that much for the check to pass.
		Assert.NotEqual(heading, Kart.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void PowerUpBoxGivesAPowerUpAndComesBack()
	{
		Race();
		Go();
		GameObject box = GameObject.FindWithTag("PowerUpCollider");
		Kart.transform.position = box.transform.position;
		// Two frames let the trigger fire and the pickup take effect; the kart is then moved to
		// another grid slot so that it leaves the box.
		Frames(2);
		Kart.transform.position = LocalPlayerData.vetPosIni[0, 5];
		Assert.True(Driver.hasPowerUp);
		Assert.NotEqual(_powerUpType.None, Driver.powerUpType);
		LocalPlayer local = Kart.GetComponent<LocalPlayer>();
		var icons = local.defensePowerUpsImages.Concat(local.forwardPowerUpsImages).Concat(local.dropPowerUpsImages).Select(t => t.name);
		// At least one screen line must be the name of an icon from one of the three icon lists,
		// which shows that the power-up is drawn.
		Assert.Contains(Engine.screen, s => icons.Contains(s));
		Assert.False(box.GetComponent<Collider>().enabled);
		Assert.Null(box.transform.Find("Collider_PowerUpMesh"));
		Assert.NotNull(GameObject.Find("Particulas(Clone)"));

		// After just over five seconds, the box's collider and its mesh child are both expected
		// back.
		Seconds(5.1f);
		Assert.True(box.GetComponent<Collider>().enabled);
		Assert.NotNull(box.transform.Find("Collider_PowerUpMesh"));
	}

	[Fact]
	public void PowerUpsFireMissilesDropMinesAndShieldTheKart()
	{
		Race();
		Go();
		Give(Kart, _powerUpType.Forward, Driver.forwardPowerUpsPrefabs[0]);
		// Give sets one shot and this raises it to three. Each press then spends one: the label
		// reads "Missil x2", then "Missil x1", and the third press clears the power-up.
		Driver.shotsLeft = 3;
		Engine.Press("Jump");
		Frames(1);
		Assert.Equal(2, Driver.shotsLeft);
		Assert.True(Shows("Missil x2"));
		Assert.True(Driver.char_Mesh_1.animation.IsPlaying("shoot"));
		Assert.NotNull(GameObject.Find("Missil(Clone)"));
		Engine.Press("Jump");
		Frames(1);
		Assert.True(Shows("Missil x1"));
		Engine.Press("Jump");
		Frames(1);
		Assert.False(Driver.hasPowerUp);
		Assert.Equal(_powerUpType.None, Driver.powerUpType);
		Assert.False(Shows("Missil x1"));

		// A null prefab is enough for the shield, since the test then expects an "Escudo(Clone)"
		// to be parented to the kart.
		Give(Kart, _powerUpType.Defense, null);
		Engine.Press("Jump");
		Frames(1);
		Assert.True(Driver.defenseOn);
		Assert.Equal("Escudo(Clone)", Driver.activeDefenseTransform.name);
		Assert.Same(Kart.transform, Driver.activeDefenseTransform.parent);

		// Deixa uma mina atrás e recua contra ela: o escudo leva o golpe, depois a mina atordoa.
		for (int hit = 0; hit < 2; hit++)
		{
			Seconds(1.1f);
			Give(Kart, _powerUpType.Drop, Driver.dropPowerUpsPrefabs[0]);
			Engine.Press("Jump");
			Frames(1);
			GameObject mine = GameObject.Find("Mina(Clone)");
			// The precision of 1 expects the mine to lie 2 units from the kart, to one decimal.
			Assert.Equal(2, Vector3.Distance(Kart.transform.position, mine.transform.position), 1);
			Engine.Hold("Vertical", -1);
			Seconds(0.5f);
			Engine.Hold("Vertical", 0);
			Assert.Null(GameObject.Find("Mina(Clone)"));
			Assert.False(Driver.defenseOn);
			// The first pass through the loop only loses the shield; the second, with no shield
			// left, stuns.
			Assert.Equal(hit == 1, Driver.stunned);
		}
		Assert.NotNull(GameObject.Find("FimEscudo(Clone)"));
		Assert.NotNull(GameObject.Find("Explosao(Clone)"));
		Assert.True(Driver.char_Mesh_1.animation.IsPlaying("hit"));
		Seconds(1.3f);
		// About 1.3 s after the stun the kart is expected to respond to input again.
		Assert.True(Driver.controllable);
	}

	[Fact]
	public void AiProfilesFollowTheDifficultyAndEveryAiFinishes()
	{
		string[] choices = { "Fácil", "Médio", "Difícil", "Muito Difícil" };
		// Rows follow the choices array and columns follow AI slots 1 to 4. For example, "Médio"
		// (row 1), slot 3 expects a stun of 3 and a top speed of 30, while "Fácil" slots 3 and 4
		// top out at 25.
		float[,] stun = { { 3, 3, 3, 3 }, { 2, 2, 3, 3 }, { 1.2f, 1.2f, 2, 3 }, { 0.5f, 1.2f, 0.5f, 2 } };
		float[,] top = { { 30, 30, 25, 25 }, { 30, 30, 30, 30 }, { 30, 30, 30, 30 }, { 30.5f, 30, 30.5f, 30 } };
		for (int d = 0; d < 4; d++)
		{
			Race(choices[d]);
			for (int slot = 1; slot <= 4; slot++)
			{
				Assert.Equal(stun[d, slot - 1], Ai(slot).GetComponent<Player>().explosionDuration);
				Assert.Equal(top[d, slot - 1], Ai(slot).GetComponent<carIA2>().velMax);
			}
			Go();
			// Seventy seconds is the time allowed for every AI to finish; finalGrid must then hold
			// exactly four racers.
			Seconds(70);
			for (int slot = 1; slot <= 4; slot++) Assert.True(Ai(slot).GetComponent<racer_checkpoints>().raceComplete);
			Assert.Equal(4, Largada.finalGrid.Count(t => t != null));
		}
	}

	[Fact]
	public void WaypointsPickEverySpeedOfTheDifficultysRange()
	{
		Race("Fácil");
		Transform waypoint = GameObject.Find("Waypoint1").transform;
		var speeds = new System.Collections.Generic.SortedSet<float>();
		// Each turn puts AI 1 on Waypoint1 for one frame, so it picks a speed, then moves it off
		// for one frame so the next visit counts again; 70 tries are expected to cover each whole
		// number from 15 to 20 on "Fácil" and nothing else.
		for (int i = 0; i < 70; i++)
		{
			Ai(1).transform.position = waypoint.position;
			Frames(1);
			speeds.Add(Ai(1).GetComponent<carIA2>().velNextWay);
			Place(Ai(1), 0, 0);
			Frames(1);
		}
		Assert.Equal(new float[] { 15, 16, 17, 18, 19, 20 }, speeds);
	}

	[Fact]
	public void AiTakesAndUsesPowerUpsAndIsStunnedOrShielded()
	{
		// There is no Go here, so the pickup and the AI's use of items are checked while the
		// countdown is still running.
		Race();
		GameObject box = GameObject.FindWithTag("PowerUpCollider");
		Ai(1).transform.position = box.transform.position;
		Frames(2);
		Assert.True(Ai(1).GetComponent<Player>().hasPowerUp);
		Assert.False(box.GetComponent<Collider>().enabled);

		Place(Ai(1), 0, 0);
		// AI 2 stands 6 units ahead of AI 1 on the same line. With a forward power-up, AI 1 is
		// expected to fire within one frame, and the missile is then removed by hand so that it
		// hits nothing.
		Place(Ai(2), 0, 6);
		Give(Ai(1), _powerUpType.Forward, Ai(1).GetComponent<Player>().forwardPowerUpsPrefabs[2]);
		Frames(1);
		Assert.False(Ai(1).GetComponent<Player>().hasPowerUp);
		Assert.NotNull(GameObject.Find("Missil(Clone)"));
		Object.Destroy(GameObject.Find("Missil(Clone)"));
		Frames(1);

		// AI 3 sits 3 units ahead, between AI 1 and AI 2, so each mine that AI 2 drops behind
		// itself lands on AI 3: first the shield takes it, then the stun.
		Place(Ai(3), 0, 3);
		Give(Ai(3), _powerUpType.Defense, null);
		Frames(1);
		Assert.True(Ai(3).GetComponent<Player>().defenseOn);
		for (int hit = 0; hit < 2; hit++)
		{
			Give(Ai(2), _powerUpType.Drop, Ai(2).GetComponent<Player>().dropPowerUpsPrefabs[0]);
			Frames(2);
			Assert.Null(GameObject.Find("Mina(Clone)"));
			Assert.Equal(hit == 1, Ai(3).GetComponent<Player>().stunned);
		}

		Pass(Ai(4), 2);
		// After passing checkpoint 2, the kart is dropped below the ground; one frame later it is
		// expected at that checkpoint's x and z.
		Ai(4).transform.position = new Vector3(0, -20, 0);
		Frames(1);
		Transform gate = GameObject.Find("CheckPoint2").transform;
		Assert.Equal(gate.position.x, Ai(4).transform.position.x, 3);
		Assert.Equal(gate.position.z, Ai(4).transform.position.z, 3);
	}

	[Fact]
	public void MissilesHitKartsStopAtWallsAndFollowTheGround()
	{
		Race();
		Place(Kart, 0, 0);
		// AI 1 stands 20 units straight ahead of the player's kart; within half a second the
		// missile must be gone and AI 1 stunned.
		Place(Ai(1), 0, 20);
		Give(Kart, _powerUpType.Forward, Driver.forwardPowerUpsPrefabs[0]);
		Engine.Press("Jump");
		Seconds(0.5f);
		Assert.Null(GameObject.Find("Missil(Clone)"));
		Assert.True(Ai(1).GetComponent<Player>().stunned);
		Assert.NotNull(GameObject.Find("Explosao(Clone)"));

		// O escudo leva o míssil: o kart não fica atordoado.
		Place(Kart, 20, 0);
		// This pair stands 20 units to the right of the first, so the earlier shot cannot reach
		// it.
		Place(Ai(3), 20, 20);
		Give(Ai(3), _powerUpType.Defense, null);
		Frames(1);
		Give(Kart, _powerUpType.Forward, Driver.forwardPowerUpsPrefabs[0]);
		Engine.Press("Jump");
		Seconds(0.5f);
		Assert.Null(GameObject.Find("Missil(Clone)"));
		Assert.False(Ai(3).GetComponent<Player>().defenseOn);
		Assert.False(Ai(3).GetComponent<Player>().stunned);

		Transform wall = GameObject.FindWithTag("Parede").transform;
		// Six units short of the wall and facing it, the missile must be gone within 1.5 s, even
		// though no kart is in its way.
		Kart.transform.position = wall.position + new Vector3(-6, -1, 0);
		Kart.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Give(Kart, _powerUpType.Forward, Driver.forwardPowerUpsPrefabs[0]);
		Engine.Press("Jump");
		Seconds(1.5f);
		Assert.Null(GameObject.Find("Missil(Clone)"));

		Place(Kart, 10, 0);
		Place(Ai(2), 10, 15);
		Give(Kart, _powerUpType.Forward, Driver.forwardPowerUpsPrefabs[1]);
		Engine.Press("Jump");
		Frames(10);
		// Missil1 is expected to ride between 0.3 below and 0.5 above a height of 0.5 over the
		// ground object.
		float ground = GameObject.FindWithTag("Chao").transform.position.y + 0.5f;
		Assert.InRange(GameObject.Find("Missil1(Clone)").transform.position.y, ground - 0.3f, ground + 0.5f);
		Seconds(1);
		Assert.Null(GameObject.Find("Missil1(Clone)"));
		Assert.True(Ai(2).GetComponent<Player>().stunned);

		// Facing 180 degrees, away from the other karts, the Missil1 keeps its "Ogiva" child at
		// 9.8 s and has lost it by 10.2 s.
		Place(Kart, 0, 0, 180);
		Give(Kart, _powerUpType.Forward, Driver.forwardPowerUpsPrefabs[1]);
		Engine.Press("Jump");
		Seconds(9.8f);
		Assert.NotNull(GameObject.Find("Missil1(Clone)").transform.Find("Ogiva"));
		Seconds(0.4f);
		Assert.Null(GameObject.Find("Missil1(Clone)").transform.Find("Ogiva"));
	}
}
