// The example's placeholder scenes and prefabs: blank objects holding only the scripts, tags, names
// and fields that the game's scripts look up. Engine scenes are not written; art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	static readonly List<GameObject> building = new List<GameObject>();

	public static void Register()
	{
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["DifficultySelection"] = DifficultySelection;
		Engine.scenes["CharacterSelection"] = CharacterSelection;
	}

	static void MainMenu()
	{
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.menuGUI = Skin("menu", "Facebook", "Twitter");
		menu.models = Models();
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

	// MainMenu.models, que passam a LocalPlayerData.vetModels: os scripts usam os índices 1 a 13.
	static Transform[] Models()
	{
		var models = new Transform[14];
		for (int i = 0; i < models.Length; i++) models[i] = Prefab("Model" + i).transform;
		return models;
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
		skin.button.name = name;
		skin.customStyles = new GUIStyle[styles.Length];
		for (int i = 0; i < styles.Length; i++) skin.customStyles[i] = new GUIStyle { name = styles[i] };
		return skin;
	}
}
