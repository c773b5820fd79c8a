// The console program that plays the engine's part: it loads "menu", then reads the player's
// commands from standard input, one a line, until the input ends.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using Stores;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

Game.Start();
string line;
while ((line = Console.ReadLine()) != null) Game.Run(line);

public static class Game
{
	/// <summary>Starts the mail server and loads the menu.</summary>
	public static void Start()
	{
		Engine.Scenes = Scenes.Find;
		MailServer.Start();
		Run("load menu");
	}

	/// <summary>Runs one command, then one frame.</summary>
	public static void Run(string command)
	{
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Action input = null;
		switch (words.FirstOrDefault())
		{
			case "load":
				Engine.Load(words[1]);
				break;
			case "click":
				var target = Engine.objects.Where(g => g.activeInHierarchy && g.name == words[1]).ElementAtOrDefault(words.Length > 2 ? int.Parse(words[2]) - 1 : 0);
				if (!target)
				{
					Console.WriteLine("No active object named " + words[1]);
					break;
				}
				var button = target.GetComponent<Button>();
				Input.mouseDown = Input.mouseHeld = true;
				Engine.Frame(() => { if (!button) target.SendMessage("OnMouseDown"); });
				Input.mouseHeld = false;
				Input.mouseUp = true;
				input = () =>
				{
					if (button) button.OnPointerClick();
					else
					{
						target.SendMessage("OnMouseUp");
						target.SendMessage("OnMouseUpAsButton");
					}
				};
				break;
			case "type":
				GameObject.Find(words[1]).GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(words[1]);
				break;
			case "draw":
				var points = words.Skip(1).Select(p => p.Split(',')).Select(p => new Vector3(float.Parse(p[0]), float.Parse(p[1]), 0)).ToArray();
				Input.mouseDown = Input.mouseHeld = true;
				foreach (var point in points)
				{
					Input.mousePosition = point;
					Engine.Frame();
				}
				Input.mouseHeld = false;
				Input.mouseUp = true;
				break;
			case "page":
				UnityEngine.Object.FindObjectOfType<ScrollSnapRect>()._currentPage = int.Parse(words[1]);
				break;
			case "enter":
				var ball = GameObject.Find(words[2]).GetComponent<Collider2D>();
				input = () => GameObject.Find(words[1]).SendMessage("OnTriggerEnter2D", ball);
				break;
			case "ads":
				Advertisement.Ready = words[1] == "unity";
				Advertisement.Result = words.Length > 2 ? Enum.Parse<ShowResult>(words[2], true) : ShowResult.Finished;
				RewardBasedVideoAd.Ready = words[1] == "admob";
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "wait":
				for (float t = Engine.FrameTime; t < float.Parse(words[1]); t += Engine.FrameTime) Engine.Frame();
				break;
			case "show":
				foreach (var root in Engine.objects.Where(g => !g.transform.parent)) Show(root.transform, "");
				break;
			case null:
				return;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
		}
		Engine.Frame(input);
	}

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		var tag = t.tag == "Untagged" ? "" : $" [{t.tag}]";
		var scale = t.localScale == Vector3.one ? "" : " scale " + t.localScale;
		Console.WriteLine($"{indent}{t.name}{tag} {t.position}{scale}: {string.Join("; ", t.gameObject.GetComponents<Component>().Skip(1))}");
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
