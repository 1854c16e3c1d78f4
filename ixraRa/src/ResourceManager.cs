/*
 * Lazily builds and caches the fonts, hand cursor and bitmaps the forms share, creating each on
 * the first read of its property and keeping it in a private field. Font_Default picks the base
 * font. The bold and resized variants take their family from Font_Default_FontFamilyName and their
 * size from Font_Default. Font_IsSegoeUI and Font_Default_StyleFamily read that same family name,
 * so every font value follows from the first Font_Default choice. Font getters hand out clones,
 * while the cursor and bitmap getters return the one cached instance.
 */
using Reason.mpEngine.Utilities;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ixraRa
{
	internal sealed partial class ResourceManager
	{
		/// <summary>
		/// Tri-state cache for Font_IsSegoeUI: -1 means not yet computed, 1 means true and 0 means
		/// false.
		/// </summary>
		private int _Font_IsSegoeUI;

		/// <summary>
		/// An empty string marks the family name as not yet read; Font_Default_FontFamilyName fills
		/// it on demand.
		/// </summary>
		private string _Font_Default_FontFamilyName;

		/// <summary>
		/// Cached base font; every sized or bold variant below takes its size from it.
		/// </summary>
		private Font _Font_Default;

		private Font _Font_Default_Bold;

		private Font _Font_Default_Plus1;

		private Font _Font_Default_Plus1_Bold;

		private Font _Font_Default_Plus2;

		private Font _Font_Default_Plus2_Bold;

		private Font _Font_Default_Plus4;

		private Font _Font_Default_Plus4_Bold;

		private Font _Font_Default_Minus1;

		private Font _Font_Default_Minus1_Bold;

		private Cursor _Cursor_Hand;

		private Bitmap _Bitmap_formminimize_normal;

		private Bitmap _Bitmap_formminimize_hover;

		private Bitmap _Bitmap_formminimize_pressed;

		private Bitmap _Bitmap_formclose_normal;

		private Bitmap _Bitmap_formclose_hover;

		private Bitmap _Bitmap_formclose_pressed;

		private Bitmap _Bitmap_enginesprites;

		private Bitmap _Bitmap_error12;

		private Bitmap _Bitmap_warning12;

		internal ResourceManager()
		{
			_Font_IsSegoeUI = -1;
			_Font_Default_FontFamilyName = "";
		}

		internal bool Font_IsSegoeUI
		{
			get
			{
				try
				{
					// If the lookup throws, the field stays -1, the getter returns false and the
					// next read tries again.
					if (_Font_IsSegoeUI == -1)
					{
						// Case-insensitive substring test of the base family name against a fixed
						// string.
						if (Font_Default_FontFamilyName.ToLower().Contains(e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107432)))
						{
							_Font_IsSegoeUI = 1;
						}
						else
						{
							_Font_IsSegoeUI = 0;
						}
					}
				}
				catch
				{
				}
				if (_Font_IsSegoeUI != 1)
				{
					return false;
				}
				return true;
			}
		}

		internal string Font_Default_FontFamilyName
		{
			get
			{
				try
				{
					// Filled once from Font_Default; if that throws, the field stays empty, the
					// getter returns an empty string and the next read retries.
					if (_Font_Default_FontFamilyName.Length == 0)
					{
						_Font_Default_FontFamilyName = Font_Default.FontFamily.Name;
					}
				}
				catch
				{
				}
				return _Font_Default_FontFamilyName;
			}
		}

		internal Font Font_Default
		{
			get
			{
				try
				{
					if (_Font_Default == null)
					{
						// Three-tier choice. The message box family is used at 9 pt when its name
						// for language 9 matches a first string. Otherwise an installed family
						// matching a second string is used at 9 pt. Failing both, the message box
						// family is the fallback.
						if (SystemFonts.MessageBoxFont.FontFamily.GetName(9).ToLower() == e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107446))
						{
							_Font_Default = new Font(SystemFonts.MessageBoxFont.FontFamily.Name, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
						}
						else
						{
							bool found = false;
							InstalledFontCollection installedFontCollection = new InstalledFontCollection();
							for (int i = 0; i < installedFontCollection.Families.Length; i++)
							{
								if (installedFontCollection.Families[i].GetName(9).ToLower() == e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107466))
								{
									_Font_Default = new Font(installedFontCollection.Families[i].Name, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
									found = true;
									break;
								}
							}
							// The collection is needed only for the scan; the chosen font was
							// built from a family name string, so it does not depend on the
							// collection.
							installedFontCollection.Dispose();
							if (!found)
							{
								string text = SystemFonts.MessageBoxFont.FontFamily.GetName(9).ToLower();
								// The fallback size is 10 pt, unless the message box family name
								// equals a third string, in which case the message box font's own
								// size is kept.
								float size = 10f;
								if (text == e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107486))
								{
									size = SystemFonts.MessageBoxFont.Size;
								}
								_Font_Default = new Font(SystemFonts.MessageBoxFont.FontFamily.Name, size, FontStyle.Regular, GraphicsUnit.Point, 0);
							}
						}
					}
				}
				catch
				{
				}
				// Returns a clone, so callers may dispose or change their copy without touching
				// the cached font.
				return (Font)_Font_Default.Clone();
			}
		}

		internal Font Font_Default_Bold
		{
			get
			{
				try
				{
					if (_Font_Default_Bold == null)
					{
						// Same family and size as Font_Default, but bold; like every variant
						// below, it is built once and handed out as a clone.
						_Font_Default_Bold = new Font(Font_Default_FontFamilyName, Font_Default.Size, FontStyle.Bold, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Bold.Clone();
			}
		}

		internal Font Font_Default_Plus1
		{
			get
			{
				try
				{
					if (_Font_Default_Plus1 == null)
					{
						// Sizes are offsets from the base: with a 9 pt base this gives 10 pt here,
						// 11 pt for Plus2, 13 pt for Plus4 and 8 pt for Minus1.
						_Font_Default_Plus1 = new Font(Font_Default_FontFamilyName, Font_Default.Size + 1f, FontStyle.Regular, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Plus1.Clone();
			}
		}

		internal Font Font_Default_Plus1_Bold
		{
			get
			{
				try
				{
					if (_Font_Default_Plus1_Bold == null)
					{
						_Font_Default_Plus1_Bold = new Font(Font_Default_FontFamilyName, Font_Default.Size + 1f, FontStyle.Bold, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Plus1_Bold.Clone();
			}
		}

		internal Font Font_Default_Plus2
		{
			get
			{
				try
				{
					if (_Font_Default_Plus2 == null)
					{
						_Font_Default_Plus2 = new Font(Font_Default_FontFamilyName, Font_Default.Size + 2f, FontStyle.Regular, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Plus2.Clone();
			}
		}

		internal Font Font_Default_Plus2_Bold
		{
			get
			{
				try
				{
					if (_Font_Default_Plus2_Bold == null)
					{
						_Font_Default_Plus2_Bold = new Font(Font_Default_FontFamilyName, Font_Default.Size + 2f, FontStyle.Bold, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Plus2_Bold.Clone();
			}
		}

		internal Font Font_Default_Plus4
		{
			get
			{
				try
				{
					if (_Font_Default_Plus4 == null)
					{
						_Font_Default_Plus4 = new Font(Font_Default_FontFamilyName, Font_Default.Size + 4f, FontStyle.Regular, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Plus4.Clone();
			}
		}

		internal Font Font_Default_Plus4_Bold
		{
			get
			{
				try
				{
					if (_Font_Default_Plus4_Bold == null)
					{
						_Font_Default_Plus4_Bold = new Font(Font_Default_FontFamilyName, Font_Default.Size + 4f, FontStyle.Bold, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Plus4_Bold.Clone();
			}
		}

		internal Font Font_Default_Minus1
		{
			get
			{
				try
				{
					if (_Font_Default_Minus1 == null)
					{
						_Font_Default_Minus1 = new Font(Font_Default_FontFamilyName, Font_Default.Size - 1f, FontStyle.Regular, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Minus1.Clone();
			}
		}

		internal Font Font_Default_Minus1_Bold
		{
			get
			{
				try
				{
					if (_Font_Default_Minus1_Bold == null)
					{
						// This bold variant sits half a point below the base, so a 9 pt base gives
						// 8.5 pt.
						_Font_Default_Minus1_Bold = new Font(Font_Default_FontFamilyName, Font_Default.Size - 0.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
					}
				}
				catch
				{
				}
				return (Font)_Font_Default_Minus1_Bold.Clone();
			}
		}

		internal string Font_Default_StyleFamily
		{
			get
			{
				// Reading Font_IsSegoeUI first also fills _Font_Default_FontFamilyName through its
				// property, which lets the other branch use the field directly.
				if (Font_IsSegoeUI)
				{
					return e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107502);
				}
				// Builds a style string from fixed text placed around the family name, with one
				// substring removed from the name.
				return e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107694) + _Font_Default_FontFamilyName.Replace(e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107724), "") + e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(107730);
			}
		}

		internal Cursor Cursor_Hand
		{
			get
			{
				try
				{
					if (_Cursor_Hand == null)
					{
						// Loads system cursor 32649 through NativeMethods. A zero handle means the
						// load failed, and the built-in WinForms hand cursor is used instead.
						IntPtr intPtr = NativeMethods.LoadCursor(IntPtr.Zero, 32649);
						IntPtr intPtr2 = IntPtr.Zero;
						if (intPtr2.Equals(intPtr))
						{
							_Cursor_Hand = Cursors.Hand;
						}
						else
						{
							_Cursor_Hand = new Cursor(intPtr);
						}
					}
				}
				catch
				{
				}
				// Returned without cloning, so all callers share one Cursor; if an exception
				// leaves it null, the next read retries.
				return _Cursor_Hand;
			}
		}

		internal Bitmap Bitmap_enginesprites
		{
			get
			{
				// Each bitmap is fetched from the project resources once, and the same instance is
				// returned afterwards, so callers should not dispose it.
				if (_Bitmap_enginesprites == null)
				{
					_Bitmap_enginesprites = global::ixraRa.Properties.Resources.enginesprites;
				}
				return _Bitmap_enginesprites;
			}
		}

		internal Bitmap Bitmap_error12
		{
			get
			{
				if (_Bitmap_error12 == null)
				{
					_Bitmap_error12 = global::ixraRa.Properties.Resources.error12;
				}
				return _Bitmap_error12;
			}
		}

		internal Bitmap Bitmap_warning12
		{
			get
			{
				if (_Bitmap_warning12 == null)
				{
					_Bitmap_warning12 = global::ixraRa.Properties.Resources.warning12;
				}
				return _Bitmap_warning12;
			}
		}

		internal Bitmap Bitmap_formminimize_normal
		{
			get
			{
				if (_Bitmap_formminimize_normal == null)
				{
					// Normal, hover and pressed images for the minimize button, each cached in its
					// own field in the same way as the bitmaps above.
					_Bitmap_formminimize_normal = global::ixraRa.Properties.Resources.formminimize_normal;
				}
				return _Bitmap_formminimize_normal;
			}
		}

		internal Bitmap Bitmap_formminimize_hover
		{
			get
			{
				if (_Bitmap_formminimize_hover == null)
				{
					_Bitmap_formminimize_hover = global::ixraRa.Properties.Resources.formminimize_hover;
				}
				return _Bitmap_formminimize_hover;
			}
		}

		internal Bitmap Bitmap_formminimize_pressed
		{
			get
			{
				if (_Bitmap_formminimize_pressed == null)
				{
					_Bitmap_formminimize_pressed = global::ixraRa.Properties.Resources.formminimize_pressed;
				}
				return _Bitmap_formminimize_pressed;
			}
		}

		internal Bitmap Bitmap_formclose_normal
		{
			get
			{
				if (_Bitmap_formclose_normal == null)
				{
					// Normal, hover and pressed images for the close button, each following the
					// same fetch-once pattern.
					_Bitmap_formclose_normal = global::ixraRa.Properties.Resources.formclose_normal;
				}
				return _Bitmap_formclose_normal;
			}
		}

		internal Bitmap Bitmap_formclose_hover
		{
			get
			{
				if (_Bitmap_formclose_hover == null)
				{
					_Bitmap_formclose_hover = global::ixraRa.Properties.Resources.formclose_hover;
				}
				return _Bitmap_formclose_hover;
			}
		}

		internal Bitmap Bitmap_formclose_pressed
		{
			get
			{
				if (_Bitmap_formclose_pressed == null)
				{
					_Bitmap_formclose_pressed = global::ixraRa.Properties.Resources.formclose_pressed;
				}
				return _Bitmap_formclose_pressed;
			}
		}
	}
}
