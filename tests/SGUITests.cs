/*
 * Checks SGUI's rectangle arithmetic against hand-worked numbers: percentages of the screen or of
 * a boundary, edge and centre alignment, a width clamp, growing and shrinking, and the point test.
 */
using UnityEngine;
using Xunit;

// The layout rules, on the Player's 1080 x 1920 screen
public class SGUITests
{
	public SGUITests ()
	{
		// Only the static screen size the Player sets is needed; the instance itself is dropped.
		new Player ();
	}

	[Fact]
	public void GetRectOnTheScreen ()
	{
		// Plain values are percentages: 10% of 1080 is 108, and 25% of 1920 is 480.
		Assert.Equal (new Rect (108, 192, 540, 480), SGUI.GetRect (10, 10, 50, 25));
		// With this flag, the size is in pixels while the offsets stay percentages.
		Assert.Equal (new Rect (108, 0, 200, 100), SGUI.GetRect (10, 0, 200, 100, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Left, SGUI.VerticalAlignment.Top, 0, 0, true));
		Assert.Equal (new Rect (100, 50, 200, 100), SGUI.GetRect (10, 5, 20, 10, SGUI.Scaling.Width));
		// Right and Bottom count from those edges: 1080 - 108 - 200 = 772.
		Assert.Equal (new Rect (772, 1820, 200, 100), SGUI.GetRect (10, 0, 200, 100, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Right, SGUI.VerticalAlignment.Bottom, 0, 0, true));
		// Clamped to its max width, centred; an offset scales with the clamp
		Assert.Equal (new Rect (190, 288, 700, 1344), SGUI.GetRect (0, 0, 98, 70, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Center, 700));
		// A width of 1080 clamps to 540, centred at 270; the offset, 10% of 540, adds 54.
		Assert.Equal (new Rect (324, 0, 540, 192), SGUI.GetRect (10, 0, 100, 10, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Top, 540));
	}

	[Fact]
	public void GetRectInsideABoundary ()
	{
		Rect boundary = new Rect (100, 100, 200, 400);
		// Inside a boundary, offsets are percentages of it, added to its corner: 100 + 10% of 200
		// = 120.
		Assert.Equal (new Rect (120, 140, 100, 200), SGUI.GetRect (boundary, 10, 10, 50, 50));
		Assert.Equal (new Rect (180, 260, 100, 200), SGUI.GetRect (boundary, 10, 10, 50, 50, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Right, SGUI.VerticalAlignment.Bottom));
		// The second flag makes the offsets pixels too: 100 + 50 = 150.
		Assert.Equal (new Rect (150, 110, 100, 50), SGUI.GetRect (boundary, 50, 10, 100, 50, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Left, SGUI.VerticalAlignment.Top, 0, 0, true, true));
		Assert.Equal (new Rect (150, 280, 100, 40), SGUI.GetRect (boundary, 0, 0, 100, 40, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Center, 0, 0, true, false));
	}

	[Fact]
	public void ExpandAndContractRect ()
	{
		Rect rect = new Rect (100, 100, 50, 50);
		// Growing 50 to 60 keeps the centre, so 100 - 5 = 95; an amount of 1 changes nothing.
		Assert.Equal (new Rect (95, 95, 60, 60), SGUI.ExpandRect (rect, 10));
		Assert.Equal (new Rect (95, 100, 60, 50), SGUI.ExpandRect (rect, 10, SGUI.Scaling.Width));
		Assert.Equal (new Rect (105, 105, 40, 40), SGUI.ContractRect (rect, 10));
		Assert.Equal (new Rect (100, 105, 50, 40), SGUI.ContractRect (rect, 10, SGUI.Scaling.Height));
		Assert.Equal (rect, SGUI.ExpandRect (rect, 1));
		Assert.Equal (rect, SGUI.ContractRect (rect, 1));
	}

	[Fact]
	public void IsWithinRegionCountsYUpward ()
	{
		Rect region = new Rect (100, 100, 100, 100);
		// Y counts up from the bottom: 1920 - 1770 = 150, which is inside.
		Assert.True (SGUI.IsWithinRegion (new Vector2 (150, 1770), region));
		Assert.False (SGUI.IsWithinRegion (new Vector2 (150, 150), region));
	}
}
