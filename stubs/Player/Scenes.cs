// The start, playing the engine's part: builds scene 0 (the menu) and scene 1 (a level) in code, as
// the engine would load them from scene files, and sets each script's public fields as a scene
// would. Not the engine; see README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static class Scenes
	{
		// Array lengths as the scripts index them; any other array gets one element.
		static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
		{
			["ArrivalLevels"] = 10, ["CkPointLevels"] = 10, ["ParkingLevels"] = 10, ["CheckPTLevels"] = 10,
			["ArrivalbestTime"] = 10, ["CkPointTime"] = 10, ["ParkingbestTime"] = 10,
			["PlayerPosArrival"] = 10, ["PlayerPosCheckPT"] = 10, ["PlayerPosParking"] = 10,
			["roadblocks"] = 7, ["AllStars"] = 3, ["jobdoneTXTObj"] = 3, ["Jobsdone"] = 3, ["finishTXT"] = 5,
			["LevelAnim"] = 5, ["levelAnim"] = 3, ["exitSp"] = 5, ["Controller"] = 2,
		};

		// Panels and icons that the scripts open start hidden; the rest start shown.
		static readonly HashSet<string> Hidden = new HashSet<string>(("MainMenuObj ExitMenuObj CashStoreObj SettingMenuObj SelectionMenuObj " +
			"LevelPageObj InfomenuObj colorListObj spacialofferMenu spacialofferSuccess successPromptUnlockObj ArrivalLevel " +
			"CheckPointLevel ParkingLevel FreeModeLevel LoadingMenuObj promptObj freegiftpromptObj MusicOFF vehicleOFF " +
			"levcomptObj pauseMenuObj levFailedObj loadingObj checkPTManagerObj checkPTManagerObjParking FreemodeTimer " +
			"ArrivalHelp CheckPTHelp ArrowObjARR ArrowObjCK dbrewardDullBtn crashResumeBtnDull AllStars Jobsdone jobdoneTXTObj roadblocks").Split(' '));

		// Where an object stands on the screen: "parent: children".
		const string SettingIcons = "SettingMenuObj: MusicON MusicOFF vehicleON vehicleOFF wheelSteerON wheelSteerOFF ArrowSteerON ArrowSteerOFF";

		static readonly string[] MenuTree =
		{
			SettingIcons,
			"ExitMenuObj: exitBg logo1 logo2", "MainMenuObj: HomeusernameTxt LevelnumberTxt", "SelectionMenuObj: GaragusernameTxt",
			"CashStoreObj: CashStoreTxt", "LevelPageObj: MissionusernameTxt basemode ArrivalLevel CheckPointLevel ParkingLevel FreeModeLevel",
		};

		static readonly string[] LevelTree =
		{
			SettingIcons,
			"levcomptObj: AllStars0 AllStars1 AllStars2 finishTXT0 finishTXT2 finishTXT3 finishTXT4 jobdoneTXTObj0 jobdoneTXTObj1 " +
				"jobdoneTXTObj2 Jobsdone0 Jobsdone1 Jobsdone2 dbrewardBtn dbrewardDullBtn",
			"besttimeUI: finishTXT1", "levFailedObj: crashResumeBtn crashResumeBtnDull", "ArrivalHelp: ArrowObjARR", "CheckPTHelp: ArrowObjCK",
		};

		public static void Start()
		{
			EngineLoop.Reset();
			EngineLoop.Register(0, "MainMenu", Menu);
			EngineLoop.Register(1, "Level", Level);
			EngineLoop.Load(0);
			EngineLoop.Frame();
		}

		static void Menu()
		{
			var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
			var select = new GameObject("LevelSelect").AddComponent<LevelSelect>();
			menu.levelselectObj = select;
			select.mainmenuSR = menu;
			Fill(menu);
			Fill(select);
			Arrange(MenuTree);
			menu.musicSource.Play();
			Grid(select.ArrivalLevels, select.ArrivalbestTime, select.ArrivalLevel);
			Grid(select.CkPointLevels, select.CkPointTime, select.CheckPointLevel);
			Grid(select.ParkingLevels, select.ParkingbestTime, select.ParkingLevel);
			Services();
		}

		// A level button: an Image, then its number, the unlocked mark, the lock and three stars.
		static void Grid(GameObject[] buttons, Text[] bestTimes, GameObject panel)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].transform.parent = panel.transform;
				bestTimes[i].transform.parent = panel.transform;
				buttons[i].AddComponent<Image>();
				foreach (var part in new[] { "Number", "Unlocked", "Lock", "Star1", "Star2", "Star3" })
				{
					var child = new GameObject(part);
					child.transform.parent = buttons[i].transform;
					child.SetActive(part == "Number" || part == "Lock");
				}
				buttons[i].transform.GetChild(0).gameObject.AddComponent<Text>().text = (i + 1).ToString();
			}
		}

		static void Level()
		{
			var route = new GameObject("Paths");
			var nodes = new Transform[4];
			for (int i = 0; i < nodes.Length; i++)
			{
				nodes[i] = Place(new GameObject("Node" + i), route.transform, i * 100, 50).transform;
				nodes[i].localEulerAngles = new Vector3(0, i * 90, 0);
			}
			route.AddComponent<PathScripts>().path = nodes;

			var cars = Enumerable.Range(0, 3).Select(Car).ToArray();
			var aiCars = new[] { 0, 300, 600 }.Select((x, i) => AICar(i, x, nodes)).ToArray();
			var manager = new GameObject("LevelManager").AddComponent<LevelManager>();
			manager.AllCars = cars;
			manager.carAIZone1 = aiCars;
			manager.playerCar = cars[0].transform;
			Fill(manager);
			Arrange(LevelTree);
			foreach (var minimap in cars.Select(c => c.transform.GetComponentsInChildren<MinimapSR>()[0]))
			{
				minimap.minimapUIObj = manager.MinimapObj.transform;
			}

			// Each level object holds its spawn point and a "Finish" trigger; modes lie 1000 apart.
			var modes = new[] { (manager.ArrivalLevels, manager.PlayerPosArrival), (manager.CheckPTLevels, manager.PlayerPosCheckPT), (manager.ParkingLevels, manager.PlayerPosParking) };
			for (int mode = 0; mode < modes.Length; mode++)
			{
				for (int i = 0; i < 10; i++)
				{
					var level = Place(modes[mode].Item1[i], null, i * 100, mode * 1000 + 300);
					level.SetActive(false);
					Place(modes[mode].Item2[i].gameObject, level.transform, i * 100, mode * 1000 + 10).transform.localEulerAngles = new Vector3(0, i * 10, 0);
					var finish = Place(new GameObject("Finish") { tag = "Finish" }, level.transform, i * 100, mode * 1000 + 300);
					finish.AddComponent<Collider>();
				}
			}
			Services();
		}

		// A player car: the controller, the finish line, a collider and its own minimap camera.
		static GameObject Car(int index)
		{
			var car = new GameObject("Car" + index) { tag = "playercollider" };
			car.AddComponent<RCC_CarControllerV3>();
			car.AddComponent<FinishLine>();
			car.AddComponent<Collider>();
			var minimap = new GameObject("MinimapCamera" + index);
			minimap.transform.parent = car.transform;
			minimap.transform.position = new Vector3(50, 100, 50);
			minimap.AddComponent<MinimapSR>().playerCar = car.transform;
			return car;
		}

		// An AI car on the route, with a trigger on its top that sends it back along the route.
		static GameObject AICar(int index, float x, Transform[] route)
		{
			var car = Place(new GameObject("AICar" + index) { tag = "AI" }, null, x, 70);
			car.AddComponent<AICarScript>().path = route;
			car.AddComponent<Collider>();
			var top = Place(new GameObject("AICar" + index + "Top") { tag = "top" }, car.transform, x, 70);
			top.AddComponent<Collider>();
			top.AddComponent<Respawn>();
			return car;
		}

		static void Services()
		{
			Fill(new GameObject("SoundController").AddComponent<SoundController>());
			var ads = new GameObject("Ads");
			ads.AddComponent<ShowInterstitialScript>();
			ads.AddComponent<UnityAdsExample>();
			ads.AddComponent<chart_Ads>();
		}

		static GameObject Place(GameObject o, Transform parent, float x, float z)
		{
			if (parent != null) o.transform.parent = parent;
			o.transform.position = new Vector3(x, 0, z);
			return o;
		}

		static void Arrange(string[] tree)
		{
			foreach (var line in tree.Select(l => l.Split(':')))
			{
				var parent = Named(line[0]);
				foreach (var child in line[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)) Named(child).transform.parent = parent.transform;
			}
		}

		static GameObject Named(string name) => EngineLoop.Objects.First(o => o.name == name);

		// Each public field of an engine type that the scene leaves empty gets an object named after
		// the field (element i of an array: the name and i) under the script's object. Fields of the
		// game's script types and [HideInInspector] fields are left to the scripts.
		static void Fill(Component script)
		{
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
				bool engineType = type == typeof(GameObject) || type == typeof(Sprite) || typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type);
				if (!engineType || field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector))) continue;
				if (field.FieldType.IsArray)
				{
					var array = Array.CreateInstance(type, Lengths.GetValueOrDefault(field.Name, 1));
					for (int i = 0; i < array.Length; i++) array.SetValue(Make(type, field.Name + i, script.transform, Hidden.Contains(field.Name)), i);
					field.SetValue(script, array);
				}
				else
				{
					field.SetValue(script, Make(type, field.Name, script.transform, Hidden.Contains(field.Name)));
				}
			}
		}

		static object Make(Type type, string name, Transform parent, bool hidden)
		{
			if (type == typeof(Sprite)) return new Sprite { name = name };
			var o = new GameObject(name);
			o.transform.parent = parent;
			o.SetActive(!hidden);
			if (type == typeof(GameObject)) return o;
			if (type == typeof(Transform)) return o.transform;
			return typeof(GameObject).GetMethod(nameof(GameObject.AddComponent)).MakeGenericMethod(type).Invoke(o, null);
		}
	}
}
