/*
 * Static helpers for Unity immediate-mode GUI layout that turn percentage values into pixel Rects,
 * measured against either the whole screen or a boundary Rect, with optional pixel caps and
 * alignment. Screen-based layout reads the cached ScreenWidth, ScreenHeight and 1% units held in
 * static fields rather than Screen itself, so ChangeScreenOrientation must update those fields
 * before layout reflects a new orientation. The class also holds shared style lists, GetStyle
 * overloads that return modified copies of a GUIStyle, and helpers that grow, shrink and hit-test
 * rects.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SGUI
{
	public static GUISkin DefaultGUI;
	public static List<GUIStyle> Buttons = new List<GUIStyle>();
	public static List<GUIStyle> ButtonStyles = new List<GUIStyle>();
	public static List<GUIStyle> Panels = new List<GUIStyle>();
	public static List<Texture2D> Dices;
	public static List<Material> Materials;
	public static List<Texture2D> Textures;
	public static Font FontDefault;
	public static Font FontSymbols;

	public enum VerticalAlignment
	{
		Top,
		Center,
		Bottom
	}

	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right
	}

	public enum Scaling
	{
		Default,
		Height,
		Width
	}

	public enum Style
	{
		HeaderStyle,
		QuakeLogo,
		MenuBackground,
		HeaderButton,
		ToggleButtonOn,
		QuitButton
	}

	public static int DesktopFontSizeH1;
	public static int DesktopFontSizeH2 ;
	public static int DesktopFontSizeH3;
	public static int DesktopFontSizeBasic;
	public static int iOSFontSizeH1 = 22;
	public static int iOSFontSizeH2 = 20;
	public static int iOSFontSizeH3 = 18;
	public static int iOSFontSizeBasic = 14;
	public static int ButtonHeight = 30;
	/// <summary>
	/// Read once at static initialisation; only ChangeScreenOrientation refreshes these cached
	/// sizes.
	/// </summary>
	public static int ScreenWidth = Screen.width;
	public static int ScreenHeight = Screen.height;
	/// <summary>
	/// Integer division truncates, so Width scaling can differ from Default: on a 1366-wide screen
	/// WidthUnit is 13, so 50 becomes 650 pixels, while Default computes 50*1366/100 = 683.
	/// </summary>
	public static int WidthUnit = ScreenWidth/100;
	public static int HeightUnit = ScreenHeight/100;

	/// <summary>
	/// Values are percentages of the screen unless sizeInPixel is set. Width or Height scaling
	/// applies one screen dimension to all four values, which keeps the rect's aspect ratio.
	/// Default scales x and width by screen width, and y and height by screen height.
	/// </summary>
	public static Rect GetRect (float x, float y, float width, float height, Scaling scaling = Scaling.Default, HorizontalAlignment hAlignment = HorizontalAlignment.Left, VerticalAlignment vAlignment = VerticalAlignment.Top, int intMaxWidth = 0, int intMaxHeight = 0, bool sizeInPixel = false)
	{

		// sizeInPixel keeps only width and height as pixels; x and y are still scaled in the else
		// branch.
		if(!sizeInPixel)
		{
			switch(scaling)
			{
				case Scaling.Width:
					x = x*WidthUnit;
					y = y*WidthUnit;
					width = width*WidthUnit;
					height = height*WidthUnit;
					break;
				case Scaling.Height:
					x = x*HeightUnit;
					y = y*HeightUnit;
					width = width*HeightUnit;
					height = height*HeightUnit;
					break;
				default:
					x = x*ScreenWidth/100;
					y = y*ScreenHeight/100;
					width = width*ScreenWidth/100;
					height = height*ScreenHeight/100;
					break;
			}
		}
		else
		{
			switch(scaling)
			{
			case Scaling.Width:
				x = x*WidthUnit;
				y = y*WidthUnit;
				break;
			case Scaling.Height:
				x = x*HeightUnit;
				y = y*HeightUnit;
				break;
			default:
				x = x*ScreenWidth/100;
				y = y*ScreenHeight/100;
				break;
			}
		}

		// These ratios are taken before clamping, so they hold cap divided by unclamped size. For
		// example, a cap of 200 on a scaled width of 400 gives 0.5.
		float widthMultiplier = ((float)intMaxWidth/width);
		float heightMultiplier = ((float)intMaxHeight/height);
		
		// A cap of 0 means no limit.
		if(intMaxWidth != 0)
		{
			width = Math.Min(width, intMaxWidth);
		}
		if(intMaxHeight != 0)
		{
			height = Math.Min(height, intMaxHeight);
		}
		
		switch(hAlignment)
		{
			case HorizontalAlignment.Center:
				// When the width equals the cap, the offset from centre shrinks by the same ratio.
				// On a 1000-pixel screen, with width 400 capped to 200 and x of 100, the
				// multiplier is 0.5, so x becomes 500 - 100 + 50 = 450.
				if(width == intMaxWidth && x !=0)
				{
					x = ScreenWidth/2 - width/2 + (int)(x * widthMultiplier);
				}
				else
				{
					x = ScreenWidth/2 - width/2+x;
				}
				break;
			case HorizontalAlignment.Right:
				// For Right, x counts inward from the right edge.
				x= ScreenWidth - width - x;
				break;
			case HorizontalAlignment.Left:
				// For Left, x is used as scaled, with no extra offset.
				break;
		}
		switch(vAlignment)
		{
			case VerticalAlignment.Center:
				if(height == intMaxHeight && y!=0)
				{
					// For vertical centring the offset is subtracted, so a positive y moves the
					// rect up.
					y = ScreenHeight/2 - height/2 - (int)(y * heightMultiplier);
				}
				else
				{
					y = ScreenHeight/2 - height/2 - y;	
				}
				break;
			case VerticalAlignment.Bottom:
				// For Bottom, y counts upward from the bottom edge.
				y = ScreenHeight - y - height;
				break;
			case VerticalAlignment.Top:
				break;
		}

		return new Rect(x, y, width, height);
		
	}
	
	/// <summary>
	/// Values are percentages of the boundary's size, and the result is shifted by the boundary's
	/// origin. positionInPixel keeps x and y as pixels, and sizeInPixel keeps width and height as
	/// pixels; when both are set, nothing is scaled. Boundary sizes are cast to int before use,
	/// which drops any fractional part.
	/// </summary>
	public static Rect GetRect (Rect boundary, float x, float y, float width, float height, Scaling scaling = Scaling.Default, HorizontalAlignment hAlignment = HorizontalAlignment.Left, VerticalAlignment vAlignment = VerticalAlignment.Top, int intMaxWidth = 0, int intMaxHeight = 0, bool sizeInPixel = false, bool positionInPixel = false)
	{

		if(positionInPixel)
		{
			if(!sizeInPixel)
			{
				switch(scaling)
				{
				case Scaling.Width:
					width = width*(int)boundary.width/100;
					height = height*(int)boundary.width/100;
					break;
				case Scaling.Height:
					width = width*(int)boundary.height/100;
					height = height*(int)boundary.height/100;
					break;
				default:
					width = width*(int)boundary.width/100;
					height = height*(int)boundary.height/100;
					break;
				}
			}
		}
		else
		{
			if(sizeInPixel)
			{
				switch(scaling)
				{
					case Scaling.Width:
						x = x*(int)boundary.width/100;
						y = y*(int)boundary.width/100;
						break;
					case Scaling.Height:
						x = x*(int)boundary.height/100;
						y = y*(int)boundary.height/100;
						break;
					default:
						x = x*(int)boundary.width/100;
						y = y*(int)boundary.height/100;
						break;
				}
			}
			else
			{
				switch(scaling)
				{
					case Scaling.Width:
						x = x*(int)boundary.width/100;
						y = y*(int)boundary.width/100;
						width = width*(int)boundary.width/100;
						height = height*(int)boundary.width/100;
						break;
					case Scaling.Height:
						x = x*(int)boundary.height/100;
						y = y*(int)boundary.height/100;
						width = width*(int)boundary.height/100;
						height = height*(int)boundary.height/100;
						break;
					default:
						x = x*(int)boundary.width/100;
						y = y*(int)boundary.height/100;
						width = width*(int)boundary.width/100;
						height = height*(int)boundary.height/100;
						break;
				}
			}
			
		}

		float widthMultiplier = ((float)intMaxWidth/width);
		float heightMultiplier = ((float)intMaxHeight/height);
		
		if(intMaxWidth != 0)
		{
			width = Math.Min(width, intMaxWidth);
		}
		if(intMaxHeight != 0)
		{
			height = Math.Min(height, intMaxHeight);
		}
		
		switch(hAlignment)
		{
			case HorizontalAlignment.Center:
				if(width == intMaxWidth && x != 0)
				{
					x = (int)boundary.x +  (int)boundary.width/2 - width/2 + (int)(x * widthMultiplier);
				}
				else
				{
					x = (int)boundary.x + (int)boundary.width/2 - width/2+x;
				}
				break;
			case HorizontalAlignment.Right:
				x= (int)boundary.x + (int)boundary.width - x - width;
				break;
			case HorizontalAlignment.Left:
			default:
				// Unlike the screen overload, Left alignment still adds the boundary's x origin.
				x = (int)boundary.x + x;
				break;
		}
		switch(vAlignment)
		{
			case VerticalAlignment.Center:
				if(height == intMaxHeight && y!=0)
				{
					y = (int)boundary.y + (int)boundary.height/2 - height/2 - (int)(y * heightMultiplier);
				}
				else
				{
					y = (int)boundary.y + (int)boundary.height/2 - height/2 - y;	
				}
				break;
			case VerticalAlignment.Bottom:
				y = (int)boundary.y + (int)boundary.height - y - height;
				break;
			case VerticalAlignment.Top:
			default:
				y = (int)boundary.y + y;
				break;
		}
		
		return new Rect(x, y, width, height);
		
	}

	/// <summary>
	/// Styles are appended with no duplicate check, so each one's index is its order of addition.
	/// </summary>
	public static void AddPanel(GUIStyle style)
	{
		Panels.Add(style);
	}

	public static void AddButton(GUIStyle style)
	{
		Buttons.Add(style);
	}

	public static void AddButtonStyle(GUIStyle style)
	{
		ButtonStyles.Add(style);
	}

	/// <summary>
	/// An increment below 2 returns the rect unchanged. Otherwise the rect grows by increment and
	/// its origin moves back by increment/2, an integer half, so an increment of 5 widens it by 5
	/// but shifts x only 2, leaving the extra pixel on the right.
	/// </summary>
	public static Rect ExpandRect(Rect rect, int increment, SGUI.Scaling scaling = SGUI.Scaling.Default)
	{
		if(increment < 2)
			return rect;

		switch(scaling)
		{
			case Scaling.Width:
				rect.width += increment;
				rect.x -= increment/2;
				break;
			case Scaling.Height:
				rect.height += increment;
				rect.y -= increment/2;
				break;
			default:
				rect.width += increment;
				rect.height += increment;
				rect.x -= increment/2;
				rect.y -= increment/2;
				break;
		}

		return rect;

	}

	/// <summary>
	/// This mirrors ExpandRect, shrinking the rect and moving its origin inward, with the same
	/// threshold of 2 and the same integer halving.
	/// </summary>
	public static Rect ContractRect(Rect rect, int increment, SGUI.Scaling scaling = Scaling.Default)
	{
		if(increment < 2)
			return rect;

		switch(scaling)
		{
			case Scaling.Width:
				rect.width -= increment;
				rect.x += increment/2;
				break;
			case Scaling.Height:
				rect.height -= increment;
				rect.y += increment/2;
				break;
			default:
				rect.width -= increment;
				rect.height -= increment;
				rect.x += increment/2;
				rect.y += increment/2;
				break;
		}

		return rect;
		
	}

	/// <summary>
	/// This inverts Default scaling using the cached sizes: 683 pixels on a 1366-wide screen gives
	/// 50.
	/// </summary>
	public static float ToPercentage (float pixel, bool heightUnits = false)
	{
		if (heightUnits)
		{
			return (pixel*100/ScreenHeight);
		}
		return (pixel*100/ScreenWidth);
	}

	public static bool IsWithinRegion(Vector2 position, Rect region)
	{
		// The input y is treated as measured from the bottom and flipped to the GUI's top-down
		// axis using the live Screen.height, not the cached ScreenHeight. The strict comparisons
		// put points that lie exactly on an edge outside the region.
		position.y = Screen.height - position.y;

		if(position.x > region.x && position.x < region.x + region.width
		   && position.y > region.y && position.y < region.y + region.height)
		{
			return true;
		}
		return false;
	}

	public static GUIStyle GetStyle(GUIStyle style, Font font, int fontSize, TextAnchor alignment)
	{

		// The copy constructor leaves the passed-in style untouched, so the shared styles can
		// serve as templates.
		GUIStyle tempStyle = new GUIStyle(style);
		tempStyle.font = font;
		tempStyle.fontSize = fontSize;
		tempStyle.alignment = alignment;

		return tempStyle;
	}

	/// <summary>
	/// These overloads take any omitted font, size or alignment from the source style.
	/// </summary>
	public static GUIStyle GetStyle(GUIStyle style, Font font, int fontSize)
	{
		return GetStyle(style, font, fontSize, style.alignment);
	}

	public static GUIStyle GetStyle(GUIStyle style, Font font)
	{
		return GetStyle(style, font, style.fontSize, style.alignment);
	}

	public static GUIStyle GetStyle(GUIStyle style, Font font, TextAnchor alignment)
	{
		return GetStyle(style, font, style.fontSize, alignment);
	}

	public static GUIStyle GetStyle(GUIStyle style, int fontSize)
	{
		return GetStyle(style, style.font, fontSize, style.alignment);
	}

	public static GUIStyle GetStyle(GUIStyle style, int fontSize, TextAnchor alignment)
	{
		return GetStyle(style, style.font, fontSize, alignment);
	}

	public static GUIStyle GetStyle(GUIStyle style, TextAnchor alignment)
	{
		return GetStyle(style, style.font, style.fontSize, alignment);
	}

	/// <summary>
	/// The cached width and height are swapped when the current orientation differs from the
	/// target, because Screen.width and Screen.height still describe the current orientation until
	/// Screen.orientation is set at the end. For any target other than LandscapeLeft, the swap
	/// happens only when the current orientation is LandscapeLeft.
	/// </summary>
	public static void ChangeScreenOrientation(ScreenOrientation orientation)
	{

		if(orientation == ScreenOrientation.LandscapeLeft)
		{
			if(Screen.orientation == ScreenOrientation.Portrait)
			{
				ScreenWidth = Screen.height;
				ScreenHeight = Screen.width;
			}
			else
			{
				ScreenWidth = Screen.width;
				ScreenHeight = Screen.height;
			}
		}
		else
		{
			if(Screen.orientation == ScreenOrientation.LandscapeLeft)
			{
				ScreenWidth = Screen.height;
				ScreenHeight = Screen.width;
			}
			else
			{
				ScreenWidth = Screen.width;
				ScreenHeight = Screen.height;
			}
		}

		// The 1% units are recomputed from the updated sizes, so later GetRect calls use the new
		// axes.
		WidthUnit = ScreenWidth/100;
		HeightUnit = ScreenHeight/100;
		Screen.orientation = orientation;
	}
}
