/*
 * Unit tests of UI helpers, run outside Playing: Gradient colouring hand-built vertex lists,
 * EventTrigger grouping its listeners, EventSystem.SetSelected, and SetPropertyUtility reporting
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UIHelperTests
{
	/// <summary>
	/// Vertices at the given x and y with default colour, so every shade starts at 0.
	/// </summary>
	static List<UIVertex> Mesh(params (float x, float y)[] points) =>
		points.Select(p => new UIVertex { position = new Vector3(p.x, p.y, 0f) }).ToList();

	/// <summary>
	/// One byte per vertex, the red channel, is enough to show where each vertex falls in the
	/// blend.
	/// </summary>
	static byte[] Shades(List<UIVertex> mesh) => mesh.Select(v => v.color.r).ToArray();

	[Fact]
	public void GradientBlendsFromEndAtTheBottomToStartAtTheTopAndOffsetShiftsIt()
	{
		Gradient gradient = new GameObject().AddComponent<Gradient>();
		List<UIVertex> mesh = Mesh((0f, 5f), (4f, 0f), (8f, 10f));
		gradient.ModifyMesh(new VertexHelper(mesh));
		// Vertical over y 0 to 10: y 5 is halfway, and 127.5 becomes 127; the top vertex is fully
		// white.
		Assert.Equal(new byte[] { 127, 0, 255 }, Shades(mesh));
		Assert.Equal(new Color32(255, 255, 255, 255), mesh[2].color);

		gradient.Offset = 0.2f;
		gradient.ModifyMesh(new VertexHelper(mesh));
		// The expected shades fit the fraction minus 0.2, clamped: y 5 gives 0.3, which is 76.5
		// and so 76; y 10 gives 0.8, which is 204; y 0 stays at 0.
		Assert.Equal(new byte[] { 76, 0, 204 }, Shades(mesh));

		gradient.GradientType = Gradient.Type.Horizontal;
		gradient.Offset = 0f;
		gradient.ModifyMesh(new VertexHelper(mesh));
		// Horizontal over x 0 to 8, so x 4 is halfway.
		Assert.Equal(new byte[] { 0, 127, 255 }, Shades(mesh));
	}

	[Fact]
	public void GradientLeavesTheMeshAloneWhileInactiveAndSkipsAnEmptyOne()
	{
		Gradient gradient = new GameObject().AddComponent<Gradient>();
		// An empty mesh must pass without error; once the gradient is disabled, the colours stay
		// at 0.
		gradient.ModifyMesh(new VertexHelper(new List<UIVertex>()));
		gradient.enabled = false;
		List<UIVertex> mesh = Mesh((0f, 0f), (0f, 10f));
		gradient.ModifyMesh(new VertexHelper(mesh));
		Assert.Equal(new byte[] { 0, 0 }, Shades(mesh));
	}

	[Fact]
	public void ListenersOfOneTypeGatherOnOneEntryAndSetSelectedSelects()
	{
		EventTrigger trigger = new GameObject().AddComponent<EventTrigger>();
		List<string> heard = new List<string>();
		trigger.AddListener(EventTriggerType.PointerDown, e => heard.Add("first"));
		trigger.AddListener(EventTriggerType.PointerDown, e => heard.Add("second"));
		trigger.AddListener(EventTriggerType.PointerClick, e => heard.Add("click"));
		// Three listeners make two entries, because both PointerDown listeners share one entry,
		// which calls them in the order they were added.
		Assert.Equal(2, trigger.triggers.Count);
		trigger.triggers[0].callback.Invoke(null);
		Assert.Equal(new[] { "first", "second" }, heard);

		EventSystem events = new GameObject().AddComponent<EventSystem>();
		// SetSelected takes a component and selects its GameObject, or takes a GameObject itself.
		events.SetSelected(trigger);
		Assert.Same(trigger.gameObject, events.currentSelectedGameObject);
		GameObject other = new GameObject();
		events.SetSelected(other);
		Assert.Same(other, events.currentSelectedGameObject);
	}

	[Fact]
	public void SetPropertyUtilityReportsAChangeOnlyWhenTheValueChanges()
	{
		Color color = Color.white;
		Assert.False(SetPropertyUtility.SetColor(ref color, Color.white));
		Assert.True(SetPropertyUtility.SetColor(ref color, new Color(1f, 1f, 1f, 0.5f)));
		Assert.Equal(0.5f, color.a);

		int number = 3;
		Assert.False(SetPropertyUtility.SetStruct(ref number, 3));
		Assert.True(SetPropertyUtility.SetStruct(ref number, 4));
		Assert.Equal(4, number);

		string text = null;
		// Setting null over null counts as no change, and so does setting the same string again.
		Assert.False(SetPropertyUtility.SetClass(ref text, null));
		Assert.True(SetPropertyUtility.SetClass(ref text, "a"));
		Assert.False(SetPropertyUtility.SetClass(ref text, "a"));
		Assert.True(SetPropertyUtility.SetClass(ref text, null));
		Assert.Null(text);
	}
}
