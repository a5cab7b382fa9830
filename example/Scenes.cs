// The example's placeholder scenes and prefabs: blank objects holding only the scripts, tags, names
// and fields that the game's scripts look up. Engine scenes are not written; art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene in code. Register maps scene names to builder methods in Engine.scenes, and
/// Application.Load runs the chosen builder after clearing the old scene. A builder makes its scene
/// objects with Obj and its prefabs with Prefab, sets their fields, and then calls Wake.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Holds the objects made by Obj since the last Wake. Every builder ends with Wake, which
	/// empties this list, so no object carries over into the next scene's batch.
	/// </summary>
	static readonly List<GameObject> building = new List<GameObject>();

	public static void Register()
	{
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["DifficultySelection"] = DifficultySelection;
		Engine.scenes["CharacterSelection"] = CharacterSelection;
		// Level_01 to Level_09 share one builder. Track tells them apart by the last two
		// characters of the loaded scene name, so Level_04 reads as 4.
		for (int level = 1; level <= 9; level++) Engine.scenes["Level_0" + level] = Track;
	}

	static void MainMenu()
	{
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.menuGUI = Skin("menu", "Facebook", "Twitter");
		menu.models = Models();
		// A null back scene sets temVoltar to false, so the main menu draws no back button.
		Overlay(null);
		Obj("Ixvovan").AddComponent<botaoIxvovan>().btnGUI = Skin("ixvovan");
		Obj("MenuMusic").AddComponent<MenuMusic>();
		Wake();
	}

	static void DifficultySelection()
	{
		Obj("DifficultySelection").AddComponent<DifficultySelection>();
		Overlay("MainMenu");
		Wake();
	}

	static void CharacterSelection()
	{
		Obj("CharacterSelection").AddComponent<CharacterSelection>();
		Overlay("DifficultySelection");
		Wake();
	}

	// Voltar, som e bandeira; o menu principal não tem Voltar.
	static void Overlay(string back)
	{
		VoltarEOthers overlay = Obj("VoltarEOthers").AddComponent<VoltarEOthers>();
		overlay.temVoltar = back != null;
		overlay.cenaParaVoltar = back;
		overlay.voltarGui = Skin("voltar", "Som: ligado", "Som: desligado", "Bandeira: English", "Bandeira: Português");
	}

	// MainMenu.models, que passam a LocalPlayerData.vetModels: 1 a 5 as personagens, 6 o kart do jogador,
	// 7 o kart da IA, 8 e 9 as explosões, 10 e 12 os escudos, 11 e 13 os seus fins.
	static Transform[] Models()
	{
		// There are fourteen slots. Slot 0 is a blank prefab, and slots 1 to 5 take the names
		// vetCharNames[1..5], each with an Animation. Slots 6 and 7 are filled last, once the
		// karts are built.
		var models = new Transform[14];
		models[0] = Prefab("Model0").transform;
		for (int ch = 1; ch <= 5; ch++)
		{
			GameObject mesh = Prefab(LocalPlayerData.vetCharNames[ch]);
			mesh.AddComponent<Animation>();
			models[ch] = mesh.transform;
		}
		string[] effects = { "Explosao", "ExplosaoDeslize", "Escudo", "FimEscudo", "EscudoForte", "FimEscudoForte" };
		// Each effects[i] goes into slot 8 + i: Explosao is 8, Escudo 10, FimEscudo 11,
		// EscudoForte 12 and FimEscudoForte 13.
		for (int i = 0; i < effects.Length; i++) models[8 + i] = Prefab(effects[i]).transform;

		// Only the two shields from slots 10 and 12 go into the defense list. Every missile gets
		// the slot 8 explosion, and the middle one of the three is a Missil1.
		Transform[] defense = { models[10], models[12] };
		Transform[] forward = { Missil(models[8]), Missil1(models[8]), Missil(models[8]) };
		Transform[] drop = { Mine("Mina", "DropPowerUp1"), Mine("MinaForte", "DropPowerUp2") };

		// Both karts share the same three prefab arrays. Only this kart gets LocalPlayer, the icon
		// textures and an AudioSource; the AI kart gets carIA2 instead.
		GameObject kart = Kart("Kart", "Player", defense, forward, drop);
		LocalPlayer local = kart.AddComponent<LocalPlayer>();
		local.defensePowerUpsImages = Icons("Escudo", "Escudo forte");
		local.forwardPowerUpsImages = Icons("Missil x3", "Missil x2", "Missil x1");
		local.dropPowerUpsImages = Icons("Mina", "Mina forte");
		kart.AddComponent<AudioSource>();
		models[6] = kart.transform;

		GameObject ai = Kart("AI", "Enemy", defense, forward, drop);
		ai.AddComponent<carIA2>();
		models[7] = ai.transform;
		return models;
	}

	static GameObject Kart(string name, string tag, Transform[] defense, Transform[] forward, Transform[] drop)
	{
		GameObject kart = Prefab(name, tag);
		// The child is parented first and then placed by localPosition, so it sits 0.45 to one
		// side of the kart and 0.6 ahead, wherever a copy is instantiated.
		Prefab("RaioL", "Untagged", kart.transform).transform.localPosition = new Vector3(-0.45f, 0, 0.6f);
		Prefab("RaioR", "Untagged", kart.transform).transform.localPosition = new Vector3(0.45f, 0, 0.6f);
		Player player = kart.AddComponent<Player>();
		player.defensePowerUpsPrefabs = defense;
		player.forwardPowerUpsPrefabs = forward;
		player.dropPowerUpsPrefabs = drop;
		kart.AddComponent<CharacterController>().size = new Vector3(1, 1, 1.5f);
		kart.AddComponent<racer_checkpoints>();
		return kart;
	}

	static Transform Missil(Transform explosion)
	{
		GameObject missil = Prefab("Missil");
		missil.AddComponent<Missil>().explosionParticles = explosion;
		missil.AddComponent<CharacterController>().size = new Vector3(0.5f, 0.5f, 0.5f);
		return missil.transform;
	}

	// Segue o chão: o filho é o trigger com ExplodMissil.
	static Transform Missil1(Transform explosion)
	{
		GameObject missil = Prefab("Missil1");
		Missil1 m = missil.AddComponent<Missil1>();
		m.explosionParticles = explosion;
		m.velocity = new Vector3(0, -1, 20);
		GameObject trigger = Prefab("Ogiva", "Untagged", missil.transform);
		Collider c = trigger.AddComponent<Collider>();
		c.isTrigger = true;
		c.size = new Vector3(0.6f, 0.6f, 0.6f);
		trigger.AddComponent<ExplodMissil>();
		return missil.transform;
	}

	static Transform Mine(string name, string tag)
	{
		GameObject mine = Prefab(name, tag);
		Collider c = mine.AddComponent<Collider>();
		c.isTrigger = true;
		c.size = new Vector3(0.8f, 0.5f, 0.8f);
		return mine.transform;
	}

	static Texture2D[] Icons(params string[] names)
	{
		var icons = new Texture2D[names.Length];
		// These textures carry only a name, which the GUI prints where an image would be drawn.
		for (int i = 0; i < names.Length; i++) icons[i] = new Texture2D { name = names[i] };
		return icons;
	}

	// A mesma pista de marcação para cada Level_0N, à volta da grelha dessa pista em vetPosIni:
	// uma volta quadrada de 160 m que sai em frente da grelha e volta por ela, virando à direita.
	static void Track()
	{
		// Row level - 1 of vetPosIni belongs to this track: Level_07 gives "07", which is 7, so
		// row 6 is used.
		int level = int.Parse(Application.loadedLevelName.Substring(Application.loadedLevelName.Length - 2));
		Vector3 grid = Vector3.zero;
		// grid is the mean of start slots 1 to 5. Column 0 of the same row is read as Euler angles
		// that give the track's heading.
		for (int slot = 1; slot <= 5; slot++) grid += LocalPlayerData.vetPosIni[level - 1, slot] / 5;
		Quaternion rotation = Quaternion.Euler(LocalPlayerData.vetPosIni[level - 1, 0]);
		// Measured in (right, ahead) metres from grid, the corners are (0,35), (40,35), (40,-5)
		// and (0,-5), which make a 40 m square. Each gate sits at the middle of one side, in
		// driving order, so gate 0 at (0,15) lies between the grid and corner 0.
		Vector3[] corners = { At(grid, rotation, 0, 35), At(grid, rotation, 40, 35), At(grid, rotation, 40, -5), At(grid, rotation, 0, -5) };
		Vector3[] gates = { At(grid, rotation, 0, 15), At(grid, rotation, 20, 35), At(grid, rotation, 40, 15), At(grid, rotation, 20, -5) };

		GameObject camera = Obj("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		// The floor is solid, 200 m wide and one metre below the grid. The wall block is also
		// solid and stands 12 m left of the lap's left side.
		Box("Chao", "Chao", grid - new Vector3(0, 1, 0), new Vector3(200, 1, 200), false);
		Box("Parede", "Parede", At(grid, rotation, -12, 10) + new Vector3(0, 1, 0), new Vector3(6, 3, 6), false);

		foreach (string text in new[] { "Tempo", "TempoTxt", "Voltas" }) Obj(text).AddComponent<GUIText>();
		GUIText place = Obj("Posicao").AddComponent<GUIText>();
		Obj("PowerUpsGUI", "PowerUpGUI").AddComponent<PowerUpsGUI>();

		var checkpoints = new Transform[gates.Length];
		for (int i = 0; i < gates.Length; i++)
		{
			GameObject gate = Box("CheckPoint" + i, "CheckPoint", gates[i] + new Vector3(0, 1.5f, 0), new Vector3(12, 6, 12), true);
			gate.AddComponent<Checkpoints>();
			checkpoints[i] = gate.transform;
		}
		Obj("Checkpoints_Source", "Checkpoints_Source").AddComponent<Checkpoints_Source>().checkpointsArray = checkpoints;

		var waypoints = new DirectionalWaypoint[corners.Length];
		for (int i = 0; i < corners.Length; i++)
		{
			waypoints[i] = Box("Waypoint" + i, "Untagged", corners[i] + new Vector3(0, 1.5f, 0), new Vector3(8, 6, 8), true).AddComponent<DirectionalWaypoint>();
			waypoints[i].isStart = i == 0;
		}
		// Each waypoint points to the next one, and (i + 1) % 4 sends waypoint 3 back to waypoint
		// 0, the one marked isStart.
		for (int i = 0; i < corners.Length; i++) waypoints[i].possibleWaypoints = new[] { waypoints[(i + 1) % corners.Length] };

		// The power-up box sits 3 m right of the left side and 25 m ahead, between gate 0 at 15 m
		// and corner 0 at 35 m.
		GameObject box = Box("PowerUp", "PowerUpCollider", At(grid, rotation, 3, 25), new Vector3(4, 3, 4), true);
		PowerUpContainer container = box.AddComponent<PowerUpContainer>();
		container.destroyParticles = Prefab("Particulas").transform;
		container.powerUpMesh = Prefab("PowerUpMesh").transform;
		Obj("Collider_PowerUpMesh").transform.parent = box.transform;

		GUISkin avatars = Skin("rank", "avatar ????", "avatar Alfa", "avatar Bunny", "avatar Jo", "avatar Porkly", "avatar Mike");
		Rank rank = Obj("Rank", "Rank").AddComponent<Rank>();
		rank.rankSkin = avatars;
		rank.positionTxtObj = place.transform;

		// This is a prefab, so the end screen stays outside the scene and runs nothing until it is
		// instantiated. Largada receives it as raceEndScreen.
		GameObject end = Prefab("EndScreen");
		EndScreen endScreen = end.AddComponent<EndScreen>();
		endScreen.menuGUI = Skin("end", "Facebook", "Twitter");
		endScreen.rankSkin = avatars;

		GameObject controller = Obj("GameController", "GameController");
		Largada largada = controller.AddComponent<Largada>();
		largada.tempo = 3;
		largada.bip01 = new AudioClip { name = "bip01" };
		largada.bip02 = new AudioClip { name = "bip02" };
		largada.raceEndScreen = end.transform;
		controller.AddComponent<GUIText>();
		controller.AddComponent<AudioSource>();
		controller.AddComponent<PauseController>().pauseSkin = Skin("pause");
		Wake();
	}

	static Vector3 At(Vector3 grid, Quaternion rotation, float right, float ahead)
	{
		// The offset turns with the track's heading: with an identity rotation, At(grid, rotation,
		// 40, 35) is grid + (40, 0, 35).
		return grid + rotation * new Vector3(right, 0, ahead);
	}

	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject go = Obj(name, tag);
		go.transform.position = position;
		Collider c = go.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return go;
	}

	// Os objectos da cena nascem inactivos e acordam juntos no fim, com os campos já postos, como numa cena carregada.
	public static GameObject Obj(string name, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.tag = tag;
		go.SetActive(false);
		building.Add(go);
		return go;
	}

	static void Wake()
	{
		// SetActive(true) makes each object live and runs Awake once on every MonoBehaviour it
		// holds.
		foreach (GameObject go in building) go.SetActive(true);
		building.Clear();
	}

	public static GameObject Prefab(string name, string tag = "Untagged", Transform parent = null)
	{
		var go = new GameObject(name);
		go.tag = tag;
		Engine.Prefab(go);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	public static GUISkin Skin(string name, params string[] styles)
	{
		var skin = new GUISkin { name = name };
		// A button drawn with this skin and no text prints the skin's name, because the button
		// style is named after the skin. The custom styles carry the given names, which a Box
		// drawn with empty text prints.
		skin.button.name = name;
		skin.customStyles = new GUIStyle[styles.Length];
		for (int i = 0; i < styles.Length; i++) skin.customStyles[i] = new GUIStyle { name = styles[i] };
		return skin;
	}
}
