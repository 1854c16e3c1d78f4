// Stand-in for the engine's Windows helpers (Reason.mpEngine.Utilities): the Win32 calls, the Windows
// version checks, shell icons and drawing helpers. Under Mono there is no Win32, so each call does
// the nearest thing on the window it names, or nothing where there is none (layered windows, DCs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Reason.mpEngine.Utilities
{
    public enum WindowsVersion
    {
        WindowsXP,
        WindowsVista,
        Vista,
        Win8,
        Windows8,
        Windows10
    }

    /// <summary>This machine is not Windows; it counts as a current system, so every "at least" check passes.</summary>
    public static class OSVersion
    {
        public static bool IsAboveOrEqual(WindowsVersion version)
        {
            return true;
        }

        public static bool IsAbove(WindowsVersion version)
        {
            return true;
        }
    }

    public static class WindowsUtils
    {
        /// <summary>True only on that exact Windows version, which this machine never is.</summary>
        public static bool isWindowsVersion(WindowsVersion version)
        {
            return false;
        }
    }

    public static class SystemUtils
    {
        public static bool isSafeMode()
        {
            return false;
        }
    }

    public enum IconSize
    {
        Small,
        Large
    }

    public enum IconState
    {
        Normal,
        Selected
    }

    public static class WinShell
    {
        public static Icon GetIconForFile(string path, IconSize size, IconState state)
        {
            return FileImagingUtils.getFileIconSmall(path);
        }
    }

    public static class FileImagingUtils
    {
        /// <summary>The icon associated with the file, or null when there is none.</summary>
        public static Icon getFileIconSmall(string path)
        {
            try
            {
                return Icon.ExtractAssociatedIcon(path);
            }
            catch
            {
                return null;
            }
        }
    }

    public static class GraphicUtils
    {
        [Flags]
        public enum Corners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }

        /// <summary>A rectangle path whose chosen corners are rounded with the radius.</summary>
        public static GraphicsPath CreateRoundedRectangle(Rectangle area, int radius, Corners corners)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Max(1, Math.Min(radius * 2, Math.Min(area.Width, area.Height)));
            if ((corners & Corners.TopLeft) != 0) path.AddArc(area.Left, area.Top, d, d, 180, 90); else path.AddLine(area.Left, area.Top, area.Left, area.Top);
            if ((corners & Corners.TopRight) != 0) path.AddArc(area.Right - d, area.Top, d, d, 270, 90); else path.AddLine(area.Right, area.Top, area.Right, area.Top);
            if ((corners & Corners.BottomRight) != 0) path.AddArc(area.Right - d, area.Bottom - d, d, d, 0, 90); else path.AddLine(area.Right, area.Bottom, area.Right, area.Bottom);
            if ((corners & Corners.BottomLeft) != 0) path.AddArc(area.Left, area.Bottom - d, d, d, 90, 90); else path.AddLine(area.Left, area.Bottom, area.Left, area.Bottom);
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath CreateRoundedPath(Rectangle area, int radius, Corners corners)
        {
            return CreateRoundedRectangle(area, radius, corners);
        }

        public static GraphicsPath getRoundedRectangle(Rectangle area, int radius, Corners corners)
        {
            return CreateRoundedRectangle(area, radius, corners);
        }
    }

    /// <summary>The anti-malware products on this machine: known scanners and firewalls found on the PATH.</summary>
    public static class AntiMalwareProductUtils
    {
        public enum AntiMalwareProductTypes
        {
            AntiVirus,
            AntiSpyware,
            Firewall
        }

        public class AntiMalwareProduct
        {
            public string DisplayName;
            public AntiMalwareProductTypes AntiMalwareProductType;
        }

        private static readonly string[][] known =
        {
            new[] { "clamscan", "ClamAV", "AntiVirus" },
            new[] { "rkhunter", "Rootkit Hunter", "AntiSpyware" },
            new[] { "chkrootkit", "chkrootkit", "AntiSpyware" },
            new[] { "ufw", "Uncomplicated Firewall", "Firewall" },
            new[] { "firewalld", "firewalld", "Firewall" }
        };

        public static List<AntiMalwareProduct> getAntiMalwareProducts()
        {
            string[] folders = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator);
            return known.Where(k => folders.Any(f => f.Length > 0 && File.Exists(Path.Combine(f, k[0]))))
                .Select(k => new AntiMalwareProduct { DisplayName = k[1], AntiMalwareProductType = (AntiMalwareProductTypes)Enum.Parse(typeof(AntiMalwareProductTypes), k[2]) }).ToList();
        }
    }

    public static class NativeMethods
    {
        public static class WM
        {
            public const int PRINT = 0x317;
        }

        public static class PRF
        {
            public const int NON_CLIENT = 0x2;
            public const int CLIENT = 0x4;
            public const int CHILDREN = 0x10;
            public const int OWNED = 0x20;
        }

        [Flags]
        public enum SetWindowPosFlags : uint
        {
            SWP_NOSIZE = 0x1,
            SWP_NOACTIVATE = 0x10
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct GenericCopyStruct
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string Message;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        public static IntPtr SendMessage(IntPtr window, int message, IntPtr wParam, IntPtr lParam)
        {
            return IntPtr.Zero;
        }

        public static IntPtr SendMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam)
        {
            return IntPtr.Zero;
        }

        public static bool ReleaseCapture()
        {
            return true;
        }

        public static IntPtr LoadCursor(IntPtr instance, int cursor)
        {
            return IntPtr.Zero;
        }

        public static bool ClientToScreen(IntPtr window, ref Point point)
        {
            Control control = Control.FromHandle(window);
            if (control == null)
            {
                return false;
            }
            point = control.PointToScreen(point);
            return true;
        }

        public static void mouse_event(uint flags, uint x, uint y, uint data, UIntPtr extraInfo)
        {
        }

        /// <summary>A region of the rectangle (the corner sizes are not kept), as a handle Region.FromHrgn takes.</summary>
        public static IntPtr CreateRoundRectRgn(int left, int top, int right, int bottom, int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Region region = new Region(new Rectangle(left, top, right - left, bottom - top)))
            {
                return region.GetHrgn(graphics);
            }
        }

        public static bool DeleteObject(IntPtr handle)
        {
            return true;
        }

        public static IntPtr GetForegroundWindow()
        {
            Form active = Form.ActiveForm;
            return active == null ? IntPtr.Zero : active.Handle;
        }

        public static bool SetForegroundWindow(IntPtr window)
        {
            Form form = Control.FromHandle(window) as Form;
            if (form == null)
            {
                return false;
            }
            form.Activate();
            return true;
        }

        public static bool SetWindowPos(IntPtr window, IntPtr insertAfter, int x, int y, int width, int height, SetWindowPosFlags flags)
        {
            Control control = Control.FromHandle(window);
            if (control == null)
            {
                return false;
            }
            control.Location = new Point(x, y);
            if ((flags & SetWindowPosFlags.SWP_NOSIZE) == 0)
            {
                control.Size = new Size(width, height);
            }
            // The window goes below the one it is placed after: that one is raised above it.
            Control above = Control.FromHandle(insertAfter);
            if (above != null)
            {
                above.BringToFront();
            }
            return true;
        }

        public static bool PrintWindow(IntPtr window, IntPtr dc, uint flags)
        {
            return false;
        }

        public static IntPtr GetDC(IntPtr window)
        {
            return IntPtr.Zero;
        }

        public static int ReleaseDC(IntPtr window, IntPtr dc)
        {
            return 0;
        }

        public static IntPtr CreateCompatibleDC(IntPtr dc)
        {
            return IntPtr.Zero;
        }

        public static bool DeleteDC(IntPtr dc)
        {
            return true;
        }

        public static IntPtr SelectObject(IntPtr dc, IntPtr item)
        {
            return IntPtr.Zero;
        }

        /// <summary>Layered windows don't exist here; nothing is drawn.</summary>
        public static bool UpdateLayeredWindow(IntPtr window, IntPtr screenDc, ref Point position, ref Size size, IntPtr sourceDc, ref Point sourcePosition, int key, ref BLENDFUNCTION blend, int flags)
        {
            return false;
        }
    }
}
