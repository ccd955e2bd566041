using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides the calls to the window manager and desktop composition that a <see cref="RibbonWindow"/> makes to draw its own frame.
	/// </summary>
	internal static class WindowHelper {

		#region Native

		private const int GWL_STYLE = -16;
		private const int WS_MAXIMIZEBOX = 0x10000;
		private const int WS_MINIMIZEBOX = 0x20000;
		private const int WS_THICKFRAME = 0x40000;
		private const int WS_MAXIMIZE = 0x1000000;
		private const int WS_MINIMIZE = 0x20000000;
		private const int WS_VISIBLE = 0x10000000;

		private const int WM_NCCALCSIZE = 0x83;
		private const int WM_NCHITTEST = 0x84;
		private const int WM_NCACTIVATE = 0x86;
		private const int WM_SYSCOMMAND = 0x112;

		private const int SIZE_RESTORED = 0;
		private const int SIZE_MAXIMIZED = 2;

		private const int HTTOP = 12;
		private const int HTTOPLEFT = 13;
		private const int HTTOPRIGHT = 14;

		private const int SC_SIZE = 0xF000;
		private const int SC_MOVE = 0xF010;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		private const int SC_RESTORE = 0xF120;

		private const int MF_BYCOMMAND = 0x0;
		private const int MF_GRAYED = 0x1;
		private const int TPM_RIGHTBUTTON = 0x2;
		private const int TPM_RETURNCMD = 0x100;

		private const int SWP_NOSIZE = 0x1;
		private const int SWP_NOMOVE = 0x2;
		private const int SWP_NOZORDER = 0x4;
		private const int SWP_NOACTIVATE = 0x10;
		private const int SWP_FRAMECHANGED = 0x20;
		private const int SWP_NOOWNERZORDER = 0x200;

		private const int MONITOR_DEFAULTTONEAREST = 2;
		private const int SM_SWAPBUTTON = 23;
		private const int VK_LBUTTON = 1;
		private const int VK_RBUTTON = 2;

		[StructLayout(LayoutKind.Sequential)]
		private struct POINT {
			public int x;
			public int y;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct RECT {
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MARGINS {
			public int cxLeftWidth;
			public int cxRightWidth;
			public int cyTopHeight;
			public int cyBottomHeight;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MINMAXINFO {
			public POINT ptReserved;
			public POINT ptMaxSize;
			public POINT ptMaxPosition;
			public POINT ptMinTrackSize;
			public POINT ptMaxTrackSize;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MONITORINFO {
			public int cbSize;
			public RECT rcMonitor;
			public RECT rcWork;
			public int dwFlags;
		}

		[DllImport("dwmapi.dll")]
		private static extern int DwmIsCompositionEnabled(out bool enabled);

		[DllImport("dwmapi.dll")]
		private static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS margins);

		[DllImport("dwmapi.dll")]
		private static extern bool DwmDefWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, out IntPtr result);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr DefWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowLong(IntPtr hwnd, int index);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int SetWindowLong(IntPtr hwnd, int index, int value);

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int cx, int cy, int flags);

		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);

		[DllImport("user32.dll")]
		private static extern int SetWindowRgn(IntPtr hwnd, IntPtr region, bool redraw);

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse);

		[DllImport("user32.dll")]
		private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);

		[DllImport("user32.dll")]
		private static extern IntPtr MonitorFromRect(ref RECT rect, int flags);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern bool GetMonitorInfo(IntPtr monitor, ref MONITORINFO info);

		[DllImport("user32.dll")]
		private static extern bool ReleaseCapture();

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

		[DllImport("user32.dll")]
		private static extern int EnableMenuItem(IntPtr menu, int item, int enable);

		[DllImport("user32.dll")]
		private static extern int TrackPopupMenu(IntPtr menu, int flags, int x, int y, int reserved, IntPtr hwnd, IntPtr rect);

		[DllImport("user32.dll")]
		private static extern short GetAsyncKeyState(int key);

		[DllImport("user32.dll")]
		private static extern int GetSystemMetrics(int index);

		#endregion

		/// <summary>
		/// Starts resizing the window from an edge with the mouse.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="operation">The edge to resize from.</param>
		public static void BeginResize(Window window, ResizeOperation operation) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			ReleaseCapture();
			SendMessage(hwnd, WM_SYSCOMMAND, new IntPtr(SC_SIZE + (int)operation), IntPtr.Zero);
		}

		/// <summary>
		/// Gets the scale from device-independent units to device pixels of the window.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <returns>The horizontal (X) and vertical (Y) scale; 1 while the window has no presentation source.</returns>
		public static Point GetDDIScale(Window window) {
			PresentationSource source = PresentationSource.FromVisual(window);
			if ((source == null) || (source.CompositionTarget == null))
				return new Point(1, 1);

			Matrix transform = source.CompositionTarget.TransformToDevice;
			return new Point(transform.M11, transform.M22);
		}

		/// <summary>
		/// Refreshes the mouse state once the window has been moved or sized by the system's move/size loop,
		/// which keeps the button release and the new window position from the window.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_EXITSIZEMOVE(Window window) {
			window.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(Mouse.Synchronize));
			return IntPtr.Zero;
		}

		/// <summary>
		/// Places a maximized window on the work area of its monitor, so that it covers neither the task bar nor another monitor,
		/// also when the window has no caption.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="hwnd">The window handle.</param>
		/// <param name="lParam">The <b>MINMAXINFO</b> of the message.</param>
		/// <param name="handled">Whether the message was handled; left unset so that the window still applies its minimum and maximum sizes.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_GETMINMAXINFO(Window window, IntPtr hwnd, IntPtr lParam, ref bool handled) {
			MONITORINFO monitorInfo = new MONITORINFO();
			monitorInfo.cbSize = Marshal.SizeOf(typeof(MONITORINFO));
			if (!GetMonitorInfo(MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST), ref monitorInfo))
				return IntPtr.Zero;

			MINMAXINFO info = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
			info.ptMaxPosition.x = monitorInfo.rcWork.left - monitorInfo.rcMonitor.left;
			info.ptMaxPosition.y = monitorInfo.rcWork.top - monitorInfo.rcMonitor.top;
			info.ptMaxSize.x = monitorInfo.rcWork.right - monitorInfo.rcWork.left;
			info.ptMaxSize.y = monitorInfo.rcWork.bottom - monitorInfo.rcWork.top;
			Marshal.StructureToPtr(info, lParam, false);
			return IntPtr.Zero;
		}

		/// <summary>
		/// Changes the activation state of the non-client area without letting the default processing paint the native frame over the window.
		/// </summary>
		/// <param name="hwnd">The window handle.</param>
		/// <param name="wParam">Whether the window is active.</param>
		/// <param name="handled">Set to <b>true</b>.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_NCACTIVATE(IntPtr hwnd, IntPtr wParam, ref bool handled) {
			handled = true;
			// An lParam of -1 keeps the default processing from repainting the non-client area
			return DefWindowProc(hwnd, WM_NCACTIVATE, wParam, new IntPtr(-1));
		}

		/// <summary>
		/// Computes the client area: the whole window, so that the native frame is not drawn; with glass, the left, right and bottom
		/// borders stay native; when maximized, the part of the window on the work area of its monitor.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="wParam">Whether the message carries a <b>NCCALCSIZE_PARAMS</b>.</param>
		/// <param name="lParam">The <b>NCCALCSIZE_PARAMS</b> or <b>RECT</b>; both begin with the window rectangle.</param>
		/// <param name="handled">Set to <b>true</b>.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_NCCALCSIZE(Window window, IntPtr wParam, IntPtr lParam, ref bool handled) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			RECT rect = (RECT)Marshal.PtrToStructure(lParam, typeof(RECT));

			if ((GetWindowLong(hwnd, GWL_STYLE) & WS_MAXIMIZE) != 0) {
				// The maximized window reaches beyond its monitor by its borders: keep to the work area
				MONITORINFO monitorInfo = new MONITORINFO();
				monitorInfo.cbSize = Marshal.SizeOf(typeof(MONITORINFO));
				if (GetMonitorInfo(MonitorFromRect(ref rect, MONITOR_DEFAULTTONEAREST), ref monitorInfo)) {
					rect.left = Math.Max(rect.left, monitorInfo.rcWork.left);
					rect.top = Math.Max(rect.top, monitorInfo.rcWork.top);
					rect.right = Math.Min(rect.right, monitorInfo.rcWork.right);
					rect.bottom = Math.Min(rect.bottom, monitorInfo.rcWork.bottom);
				}
			}
			else if (IsGlassActive(window)) {
				// Keep the native borders, remove the caption and the top border
				int top = rect.top;
				DefWindowProc(hwnd, WM_NCCALCSIZE, wParam, lParam);
				rect = (RECT)Marshal.PtrToStructure(lParam, typeof(RECT));
				rect.top = top;
			}

			Marshal.StructureToPtr(rect, lParam, false);
			handled = true;
			return IntPtr.Zero;
		}

		/// <summary>
		/// Hit-tests the glass caption buttons and the top resize border, which lie in the client area of a glass window.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="hwnd">The window handle.</param>
		/// <param name="wParam">The <b>wParam</b> of the message.</param>
		/// <param name="lParam">The screen location of the mouse.</param>
		/// <param name="handled">Set to <b>true</b> when the location is on a caption button or the top border.</param>
		/// <returns>The hit-test result.</returns>
		public static IntPtr HwndSourceHook_WM_NCHITTEST(Window window, IntPtr hwnd, IntPtr wParam, IntPtr lParam, ref bool handled) {
			// Without glass the window is client area only: it resizes itself from its edges (BeginResize)
			if (!IsGlassActive(window))
				return IntPtr.Zero;

			IntPtr result;
			if (DwmDefWindowProc(hwnd, WM_NCHITTEST, wParam, lParam, out result)) {
				handled = true;
				return result;
			}

			if ((window.WindowState != WindowState.Normal) ||
				((window.ResizeMode != ResizeMode.CanResize) && (window.ResizeMode != ResizeMode.CanResizeWithGrip)))
				return IntPtr.Zero;

			RECT rect;
			if (!GetWindowRect(hwnd, out rect))
				return IntPtr.Zero;

			Point scale = GetDDIScale(window);
			long position = lParam.ToInt64();
			int x = (short)(position & 0xFFFF);
			int y = (short)((position >> 16) & 0xFFFF);
			if (y >= rect.top + SystemParameters.ResizeFrameHorizontalBorderHeight * scale.Y)
				return IntPtr.Zero;

			handled = true;
			double cornerWidth = 2 * SystemParameters.ResizeFrameVerticalBorderWidth * scale.X;
			if (x < rect.left + cornerWidth)
				return new IntPtr(HTTOPLEFT);
			if (x >= rect.right - cornerWidth)
				return new IntPtr(HTTOPRIGHT);
			return new IntPtr(HTTOP);
		}

		/// <summary>
		/// Sets the window text or icon without letting the default processing paint the native caption over the window.
		/// </summary>
		/// <param name="hwnd">The window handle.</param>
		/// <param name="msg">The message, <b>WM_SETTEXT</b> or <b>WM_SETICON</b>.</param>
		/// <param name="wParam">The <b>wParam</b> of the message.</param>
		/// <param name="lParam">The <b>lParam</b> of the message.</param>
		/// <param name="handled">Set to <b>true</b>.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_SETTEXT_SETICON(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
			// The default processing paints the caption only when the window is visible
			int style = GetWindowLong(hwnd, GWL_STYLE);
			SetWindowLong(hwnd, GWL_STYLE, style & ~WS_VISIBLE);
			IntPtr result = DefWindowProc(hwnd, msg, wParam, lParam);
			SetWindowLong(hwnd, GWL_STYLE, style);

			handled = true;
			return result;
		}

		/// <summary>
		/// Updates the window region, which rounds the corners of a window without glass, once the window is sized.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="hwnd">The window handle.</param>
		/// <param name="wParam">The type of sizing.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_SIZE(Window window, IntPtr hwnd, IntPtr wParam) {
			int sizeType = wParam.ToInt32();
			if ((sizeType == SIZE_RESTORED) || (sizeType == SIZE_MAXIMIZED))
				SetWindowRegion(window, hwnd, (sizeType == SIZE_MAXIMIZED));
			return IntPtr.Zero;
		}

		/// <summary>
		/// Lets the window be sized by the default processing; the window region follows in <b>WM_SIZE</b>.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="lParam">The dragged window rectangle.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_SIZING(Window window, IntPtr lParam) {
			return IntPtr.Zero;
		}

		/// <summary>
		/// Puts the native caption buttons back in line with the window once the window style has been rewritten,
		/// which happens when the resize mode or window style of the window change.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <returns>The message result.</returns>
		public static IntPtr HwndSourceHook_WM_WINDOWPOSCHANGED(Window window) {
			RibbonWindow ribbonWindow = window as RibbonWindow;
			if (ribbonWindow == null)
				return IntPtr.Zero;

			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			int style = GetWindowLong(hwnd, GWL_STYLE);
			if (GetCaptionButtonsStyle(window, style, ribbonWindow.IsMaximizeButtonVisible, ribbonWindow.IsMinimizeButtonVisible) != style)
				UpdateCaptionButtons(window, ribbonWindow.IsMaximizeButtonVisible, ribbonWindow.IsMinimizeButtonVisible);
			return IntPtr.Zero;
		}

		/// <summary>
		/// Gets whether desktop composition is enabled.
		/// </summary>
		/// <returns><b>True</b> if desktop composition is enabled; otherwise, <b>false</b>.</returns>
		public static bool IsCompositionEnabled() {
			bool enabled;
			return ((DwmIsCompositionEnabled(out enabled) == 0) && enabled);
		}

		/// <summary>
		/// Gets whether the left mouse button is down, taking swapped mouse buttons into account.
		/// </summary>
		/// <returns><b>True</b> if the left mouse button is down; otherwise, <b>false</b>.</returns>
		public static bool IsLeftMouseButtonDown() {
			int key = ((GetSystemMetrics(SM_SWAPBUTTON) != 0) ? VK_RBUTTON : VK_LBUTTON);
			return ((GetAsyncKeyState(key) & 0x8000) != 0);
		}

		/// <summary>
		/// Removes the glass frame from the client area of the window, and recomputes the frame, whose borders follow the glass state.
		/// </summary>
		/// <param name="window">The window.</param>
		public static void RemoveGlassFrameThickness(Window window) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			MARGINS margins = new MARGINS();
			DwmExtendFrameIntoClientArea(hwnd, ref margins);

			HwndSource source = HwndSource.FromHwnd(hwnd);
			if (source != null)
				source.CompositionTarget.BackgroundColor = SystemColors.WindowColor;
			SetWindowRegion(window, hwnd, ((GetWindowLong(hwnd, GWL_STYLE) & WS_MAXIMIZE) != 0));
			UpdateFrame(window);
		}

		/// <summary>
		/// Extends the glass frame into the client area of the window, and recomputes the frame, whose borders follow the glass state.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="thickness">The thickness of the glass frame in the client area, in device pixels.</param>
		public static void SetGlassFrameThickness(Window window, Thickness thickness) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			HwndSource source = HwndSource.FromHwnd(hwnd);
			if (source != null)
				source.CompositionTarget.BackgroundColor = Colors.Transparent;
			SetWindowRegion(window, hwnd, ((GetWindowLong(hwnd, GWL_STYLE) & WS_MAXIMIZE) != 0));

			MARGINS margins = new MARGINS();
			margins.cxLeftWidth = (int)Math.Ceiling(thickness.Left);
			margins.cxRightWidth = (int)Math.Ceiling(thickness.Right);
			margins.cyTopHeight = (int)Math.Ceiling(thickness.Top);
			margins.cyBottomHeight = (int)Math.Ceiling(thickness.Bottom);
			DwmExtendFrameIntoClientArea(hwnd, ref margins);
			UpdateFrame(window);
		}

		/// <summary>
		/// Sets the size of the window.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="width">The width in device-independent units.</param>
		/// <param name="height">The height in device-independent units.</param>
		/// <returns><b>True</b> if the window was sized; otherwise, <b>false</b>.</returns>
		public static bool SetSize(Window window, double width, double height) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			Point scale = GetDDIScale(window);
			return SetWindowPos(hwnd, IntPtr.Zero, 0, 0, (int)Math.Round(width * scale.X), (int)Math.Round(height * scale.Y),
				SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOOWNERZORDER);
		}

		/// <summary>
		/// Shows the system menu of the window.
		/// </summary>
		/// <param name="windowHandle">The window handle.</param>
		/// <param name="screenLocation">The location of the menu, in screen pixels.</param>
		public static void ShowSystemMenu(IntPtr windowHandle, Point screenLocation) {
			IntPtr menu = GetSystemMenu(windowHandle, false);
			if (menu == IntPtr.Zero)
				return;

			// Enable the commands that apply to the current window state
			int style = GetWindowLong(windowHandle, GWL_STYLE);
			bool isMaximized = ((style & WS_MAXIMIZE) != 0);
			bool isMinimized = ((style & WS_MINIMIZE) != 0);
			bool isNormal = (!isMaximized) && (!isMinimized);
			EnableMenuItem(menu, SC_RESTORE, MF_BYCOMMAND | (isNormal ? MF_GRAYED : 0));
			EnableMenuItem(menu, SC_MOVE, MF_BYCOMMAND | (isNormal ? 0 : MF_GRAYED));
			EnableMenuItem(menu, SC_SIZE, MF_BYCOMMAND | ((isNormal && ((style & WS_THICKFRAME) != 0)) ? 0 : MF_GRAYED));
			EnableMenuItem(menu, SC_MINIMIZE, MF_BYCOMMAND | (((!isMinimized) && ((style & WS_MINIMIZEBOX) != 0)) ? 0 : MF_GRAYED));
			EnableMenuItem(menu, SC_MAXIMIZE, MF_BYCOMMAND | (((!isMaximized) && ((style & WS_MAXIMIZEBOX) != 0)) ? 0 : MF_GRAYED));

			int command = TrackPopupMenu(menu, TPM_RETURNCMD | TPM_RIGHTBUTTON, (int)screenLocation.X, (int)screenLocation.Y, 0, windowHandle, IntPtr.Zero);
			if (command != 0)
				PostMessage(windowHandle, WM_SYSCOMMAND, new IntPtr(command), IntPtr.Zero);
		}

		/// <summary>
		/// Shows or hides the native maximize and minimize buttons of the window, as far as its resize mode allows them.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="isMaximizeButtonVisible">Whether the maximize button is visible.</param>
		/// <param name="isMinimizeButtonVisible">Whether the minimize button is visible.</param>
		public static void UpdateCaptionButtons(Window window, bool isMaximizeButtonVisible, bool isMinimizeButtonVisible) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			int style = GetWindowLong(hwnd, GWL_STYLE);
			SetWindowLong(hwnd, GWL_STYLE, GetCaptionButtonsStyle(window, style, isMaximizeButtonVisible, isMinimizeButtonVisible));
			UpdateFrame(window);
		}

		/// <summary>
		/// Makes the window recompute and redraw its frame.
		/// </summary>
		/// <param name="window">The window.</param>
		public static void UpdateFrame(Window window) {
			IntPtr hwnd = new WindowInteropHelper(window).Handle;
			SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOOWNERZORDER | SWP_FRAMECHANGED);
		}

		/// <summary>
		/// Gets the window style with the caption button bits that the visibilities and the resize mode ask for.
		/// </summary>
		private static int GetCaptionButtonsStyle(Window window, int style, bool isMaximizeButtonVisible, bool isMinimizeButtonVisible) {
			bool canMaximize = isMaximizeButtonVisible && ((window.ResizeMode == ResizeMode.CanResize) || (window.ResizeMode == ResizeMode.CanResizeWithGrip));
			bool canMinimize = isMinimizeButtonVisible && (window.ResizeMode != ResizeMode.NoResize);
			style = (canMaximize ? (style | WS_MAXIMIZEBOX) : (style & ~WS_MAXIMIZEBOX));
			return (canMinimize ? (style | WS_MINIMIZEBOX) : (style & ~WS_MINIMIZEBOX));
		}

		/// <summary>
		/// Gets whether glass is active on the window.
		/// </summary>
		private static bool IsGlassActive(Window window) {
			RibbonWindow ribbonWindow = window as RibbonWindow;
			return ((ribbonWindow != null) && ribbonWindow.IsGlassActive);
		}

		/// <summary>
		/// Rounds the corners of the window by its corner radius while it has no glass and is not maximized; otherwise removes the window region.
		/// </summary>
		private static void SetWindowRegion(Window window, IntPtr hwnd, bool isMaximized) {
			RibbonWindow ribbonWindow = window as RibbonWindow;
			IntPtr region = IntPtr.Zero;
			RECT rect;
			if ((ribbonWindow != null) && (!ribbonWindow.IsGlassActive) && (!isMaximized) &&
				(ribbonWindow.CornerRadius != new CornerRadius(0)) && GetWindowRect(hwnd, out rect)) {
				int diameter = (int)Math.Round(ribbonWindow.CornerRadius.TopLeft * 2 * GetDDIScale(window).X);
				region = CreateRoundRectRgn(0, 0, rect.right - rect.left + 1, rect.bottom - rect.top + 1, diameter, diameter);
			}

			// The system owns the region once it is set
			SetWindowRgn(hwnd, region, true);
		}
	}
}
