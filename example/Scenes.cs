// The scenes as Unity's scene files and inspector would hold them: the objects that the scripts
// find by name or tag or are handed in fields, and each button wired to the script method it
// calls. Art, materials, the PeaGenerator prefab and the solution videos are blank placeholders.
using System;
using System.Linq;
using Stores;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
	/// <summary>The builder of "menu" or of a level number from 1 to 400, else null.</summary>
	public static Action Find(string name)
	{
		if (name == "menu") return Menu;
		if (int.TryParse(name, out int level) && level >= 1 && level <= 400) return () => Level(level);
		return null;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static Button Make(string name, GameObject parent, UnityAction onClick)
	{
		var button = Make<Button>(name, parent);
		button.gameObject.AddComponent<Image>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static void Menu()
	{
		Make<EventSystem>("EventSystem");
		var selection = Make<LevelSelection>("LevelSelection");
		var canvas = Make("Canvas");
		var start = selection.startScreen = Make("startScreen", canvas);
		var levels = selection.levelselectionpanel = Make("levelselectionpanel", canvas, false);
		var shop = selection.shoppanel = Make("ShopPanel", canvas, false);
		var exit = selection.ExitPanel = Make("ExitPanel", canvas, false);
		var feedback = Make("FeedbackPanel", canvas, false);

		Make("btnPlay", start, () => { levels.SetActive(true); start.SetActive(false); });
		var exitButton = Make<ExitPanelShow>("btnExit", start);
		exitButton.ExitPanel = exit;
		exitButton.StartMenu = start;
		var feedbackButton = Make<FeedbackPanelShow>("btnFeedback", start);
		feedbackButton.FeedBackPanel = feedback;
		feedbackButton.StartScreen = start;
		var shopButton = Make<InappPanelScript>("btnShop", start);
		shopButton.ShopPanel = shop;
		shopButton.StartScreen = start;
		Make<fbHelpButton>("btnHelp", start);

		selection.LevelPanels = Enumerable.Range(0, 40).Select(page =>
		{
			var panel = Make("LevelPanel" + (page + 1), levels, page == 0);
			for (int level = page * 10 + 1; level <= page * 10 + 10; level++)
			{
				var button = Make(level.ToString(), panel, selection.btnLevelSelect);
				button.gameObject.AddComponent<ButtonManager>();
				Make<Text>("Label", button.gameObject);
			}
			return panel;
		}).ToArray();
		Make("btnLeft", levels, selection.btnLeft);
		Make("btnRight", levels, selection.btnRight);
		selection.curtain = Make<Animation>("Curtain", canvas);

		var form = feedback.AddComponent<FeedbackScript>();
		form.FeedBackPanel = feedback;
		form.StartScreen = start;
		form.smtpServerName = "127.0.0.1";
		form.youremail = Make<InputField>("youremail", feedback);
		form.subject = Make<InputField>("subject", feedback);
		form.message = Make<InputField>("message", feedback);
		form.txtError = Make<Text>("txtError", feedback).gameObject;
		Make("btnSend", feedback, form.Send_Mail);
		Make("btnBack", feedback, form.btnBack);
	}

	static void Level(int level)
	{
		var camera = Make<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.gameObject.AddComponent<hidebanner>();
		if (level > 300) camera.gameObject.AddComponent<DrawingMouseLine300Onwards>().enabled = false;
		else if (level == 215) camera.gameObject.AddComponent<DrawingMouseLineBlack>().enabled = false;
		else if (level > 200) camera.gameObject.AddComponent<DrawingMouseLine>().enabled = false;
		Make<EventSystem>("EventSystem");
		Make("emptyPos");
		Make("Missing Prefab", null, false);
		var peas = Make<SpriteRenderer>("Peas");
		peas.sprite = new Sprite();
		Make("PeaHolder", peas.gameObject);
		var prefab = new GameObject("PeaGenerator");
		Engine.objects.Remove(prefab);

		var controller = Make<AddControllertoCamera>("GameController");
		controller.SolutionLinks = Enumerable.Range(1, 400).Select(i => $"solutions/{i}.mp4").ToArray();
		foreach (var field in typeof(AddControllertoCamera).GetFields().Where(f => f.FieldType == typeof(Material) && f.Name.StartsWith("mat")))
			field.SetValue(controller, new Material(field.Name.Substring(3)));
		controller.PeaGenerator = prefab;
		controller.AdmobAppID = "admob-banner";
		controller.RewardedVideoID = "admob-rewarded";
		Make<MyAdsManager>("MyAdsManager");
		var stars = Make<AdsManager>("AdsManager");

		var canvas = Make("Canvas");
		controller.PencilPanel = Make("PencilPanel", canvas);
		controller.scroller = controller.PencilPanel.AddComponent<ScrollSnapRect>();
		Make("btnSelectPencil", controller.PencilPanel, controller.btnSelectPencil);
		Make<LevelNameScript>("txtLevelName", canvas).gameObject.AddComponent<Text>();
		Make<Text>("txtStars", canvas);
		var complete = Make("LevelCompletePanel", canvas);
		complete.transform.localScale = Vector3.zero;
		Make("btnNextLevel", complete, controller.btnNextLevel);

		var ads = Make<CanvasGroup>("videoAdPanel", canvas).gameObject;
		Make<Text>("txtError1", ads).color = Color.clear;
		Make("btnShowSolutions", ads, controller.btnShowSolutions);
		Make("btnAdPlus", ads, stars.btnAdPlus);
		Make("btnBack", ads, stars.btnBack);
		Make("btnBackAds", ads, controller.btnBackAds);
		var solution = Make("ShowSolutionPanel", canvas);
		solution.transform.localScale = Vector3.zero;
		Make<VideoPlayer>("VideoPlayer_2", solution);
		Make<btnBackCanvas>("btnBackCanvas", canvas);

		var lineTool = Make<LineTool>("LineTool").gameObject;
		Make<SpriteRenderer>("line_Selection", lineTool).enabled = false;
		Make<SpriteRenderer>("remove_Selection", lineTool);
		Make<btnUndoFunctionality>("btnUndo", lineTool);

		var portals = new[] { Make<MultipleBallsTeleport>("Portal1"), Make<MultipleBallsTeleport>("Portal2") };
		portals[1].transform.position = new Vector3(3, 2, 0);
		for (int i = 0; i < 2; i++)
		{
			portals[i].otherObject = portals[1 - i].gameObject;
			portals[i].gameObject.AddComponent<CircleCollider2D>();
			portals[i].gameObject.AddComponent<AudioSource>();
			portals[i].gameObject.AddComponent<Animation>();
		}
		var ball = Make<MyColorGenerator>("Ball");
		ball.tag = "YellowBigBall";
		ball.transform.position = new Vector3(-3, 1, 0);
		ball.gameObject.AddComponent<SpriteRenderer>();
		ball.gameObject.AddComponent<CircleCollider2D>();
		var pea = Make<CircleCollider2D>("Pea");
		pea.tag = "Pea";
		pea.transform.position = new Vector3(-3, -1, 0);
	}
}
