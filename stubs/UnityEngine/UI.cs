// Stand-in for Unity's UI, EventSystems and Events: texts and images that keep what they are
// given, the mesh effect base over a plain vertex list, event triggers and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		/// <summary>
		/// Kept as given; Unity clamps fillAmount to the range 0 to 1.
		/// </summary>
		public float fillAmount;
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class VertexHelper
	{
		readonly List<UIVertex> vertices;

		public VertexHelper(List<UIVertex> vertices)
		{
			this.vertices = vertices;
		}

		public int currentVertCount => vertices.Count;

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(vertices);
		}

		public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
		public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
		public bool IsActive() => gameObject.activeInHierarchy && enabled;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public GameObject currentSelectedGameObject { get; private set; }

		/// <summary>
		/// Only records the object; Unity also sends OnDeselect to the old selection and OnSelect
		/// to the new one.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) => currentSelectedGameObject = selected;
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public enum EventTriggerType { PointerDown, PointerClick }

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers;

		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call) => calls += call;
		public void Invoke(T0 arg0) => calls?.Invoke(arg0);
	}
}
