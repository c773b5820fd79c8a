// Stand-in for Unity's UI and media modules (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems, UnityEngine.Video): only what the game's scripts and the example's
// scenes call. Not Unity's code.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction listeners;
		public void AddListener(UnityAction call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;
		public GameObject currentSelectedGameObject;

		void Awake()
		{
			current = this;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		/// <summary>
		/// Text starts black here, while Unity's Graphic colour defaults to white.
		/// </summary>
		public Color color = Color.black;
		public override string ToString() => $"Text \"{text}\" {color}";
	}

	public class InputField : Behaviour
	{
		public string text = "";
		public override string ToString() => $"InputField \"{text}\"";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public override string ToString() => $"Image {color}";
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();

		/// <summary>Reaches onClick only when enabled, active and no CanvasGroup above has interactable off.</summary>
		public void OnPointerClick()
		{
			for (var t = transform; t; t = t.parent)
				if (t.GetComponent<CanvasGroup>() is CanvasGroup g && !g.interactable) return;
			if (!enabled || !gameObject.activeInHierarchy) return;
			if (EventSystem.current) EventSystem.current.currentSelectedGameObject = gameObject;
			onClick.Invoke();
		}
	}
}

namespace UnityEngine.Video
{
	public class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);
		public event EventHandler prepareCompleted;
		public string url;
		public bool isPrepared, isPlaying;

		public void Prepare()
		{
			// Preparation completes at once and prepareCompleted fires inside this call, unlike
			// Unity, where preparing runs asynchronously and the event is raised later.
			isPrepared = true;
			prepareCompleted?.Invoke(this);
		}

		public void Play() => isPlaying = true;
		public override string ToString() => $"VideoPlayer {url}{(isPrepared ? " prepared" : "")}{(isPlaying ? " playing" : "")}";
	}
}
