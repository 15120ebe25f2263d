using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Point = System.Windows.Point;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    /// <summary>
    /// Overlay on a Graph for auto-panning. It shows a translucent cursor image at the start point
    /// and repeatedly raises Panning toward the side the mouse has moved to. Any mouse button press
    /// ends it with a Completed event.
    /// </summary>
    internal class PanningAdorner : Adorner
    {
        #region Fields (10)

        Graph graph;

        ImageSource panOriginBitmap;
        Rect panOriginRectangle;
        Point panOrigin;

        PanningAction panDirection;
        double panDelta;

        Timer autoPanTimer;

        #endregion Fields

        #region Constructors (1)

        public PanningAdorner(Graph graph, Point origin)
            : base(graph)
        {
            this.graph = graph;
            this.panOrigin = origin;

            // Ticks every 250 ms while the mouse is outside the start image; AutoReset keeps it
            // repeating until disabled.
            this.autoPanTimer = new Timer(250.0);
            this.autoPanTimer.Enabled = false;
            this.autoPanTimer.AutoReset = true;
            this.autoPanTimer.Elapsed += this.HandleAutoPanTimerElapsed;

            this.Cursor = System.Windows.Input.Cursors.ScrollAll;

            this.CreatePanOriginImage(origin);
            this.InvalidateVisual();
        }

        #endregion Constructors

        #region Delegates and Events (1)

        // Events (1) 

        public event EventHandler<PanningEventArgs> Panning = (s, e) => { };

        #endregion Delegates and Events

        #region Methods (10)

        // Protected Methods (3) 

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Stop and unhook the timer first, so no pan step can follow the Completed event.
            this.autoPanTimer.Enabled = false;
            this.autoPanTimer.Elapsed -= this.HandleAutoPanTimerElapsed;

            if (this.IsMouseCaptured)
            {
                this.ReleaseMouseCapture();
            }

            this.OnPanningCompleted();
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Captured on the first move so moves beyond the adorner still steer panning and the
            // ending click comes back here.
            if (!this.IsMouseCaptured)
            {
                this.CaptureMouse();
            }

            Point p = e.GetPosition(this);

            // The start image acts as a dead zone: inside it, panning pauses.
            if (this.panOriginRectangle.Contains(p))
            {
                this.Cursor = System.Windows.Input.Cursors.ScrollAll;
                this.autoPanTimer.Enabled = false;
                e.Handled = true;
                return;
            }

            // The dominant axis picks the direction and its offset is the delta. Example: offset
            // (-30, 10) gives PanLeft with delta 30. Equal offsets count as horizontal.
            Vector pan = p - this.panOrigin;
            double x = Math.Abs(pan.X);
            double y = Math.Abs(pan.Y);
            this.panDelta = x >= y ? x : y;

            if (x >= y)
            {
                if (pan.X < 0)
                {
                    this.panDirection = PanningAction.PanLeft;
                    this.Cursor = System.Windows.Input.Cursors.ScrollW;
                }
                else
                {
                    this.panDirection = PanningAction.PanRight;
                    this.Cursor = System.Windows.Input.Cursors.ScrollE;
                }
            }
            else
            {
                if (pan.Y < 0)
                {
                    this.panDirection = PanningAction.PanUp;
                    this.Cursor = System.Windows.Input.Cursors.ScrollN;
                }
                else
                {
                    this.panDirection = PanningAction.PanDown;
                    this.Cursor = System.Windows.Input.Cursors.ScrollS;
                }
            }

            // Each move updates direction and delta, and the next tick uses the latest values.
            this.autoPanTimer.Enabled = true;
            e.Handled = true;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (this.panOriginBitmap != null)
            {
                // A transparent fill over the whole area makes the adorner hit-testable
                // everywhere, so it gets mouse input anywhere over the graph.
                dc.DrawRectangle(System.Windows.Media.Brushes.Transparent, null, new Rect(this.RenderSize));

                dc.PushOpacity(0.6);
                dc.DrawImage(this.panOriginBitmap, this.panOriginRectangle);
                dc.Pop();
            }
        }

        // Private Methods (6) 

        private void HandleAutoPanTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is off while handlers run, so ticks cannot overlap. Re-enabling restarts
            // the 250 ms wait from the end of each step.
            this.autoPanTimer.Enabled = false;
            this.OnPanning(this.panDirection, this.panDelta);
            this.autoPanTimer.Enabled = true;
        }

        /// <summary>
        /// Get image associated of current cursor.
        /// </summary>
        private void CreatePanOriginImage(Point origin)
        {
            var originalCursor = Mouse.OverrideCursor;
            // ScrollAll is forced so the cursor handle read next belongs to the image drawn at the
            // start point.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.ScrollAll;

            IntPtr _hcur = GetCursor();
            if (_hcur == IntPtr.Zero)
            {
                return;
            }

            // The copy gives the icon its own handle instead of the live cursor's.
            IntPtr _hcurCopy = CopyIcon(_hcur);
            if (_hcurCopy == IntPtr.Zero)
            {
                return;
            }

            ICONINFO ii;
            if (GetIconInfo(_hcurCopy, out ii) == false)
            {
                DestroyIcon(_hcurCopy);
                return;
            }

            // Shift by the hotspot so the hotspot lands on the start point. Example: origin (100,
            // 50) with hotspot (16, 16) puts the image's top-left at (84, 34).
            origin.X -= ii.xHotspot;
            origin.Y -= ii.yHotspot;

            //finally get a bitmap from the icon
            System.Drawing.Icon ico = System.Drawing.Icon.FromHandle(_hcurCopy);
            Bitmap bmp = ico.ToBitmap();

            // GetHbitmap creates a GDI bitmap that is released with DeleteObject once the
            // BitmapSource has been built from it.
            IntPtr hBmp = bmp.GetHbitmap();
            this.panOriginBitmap =
                Imaging.CreateBitmapSourceFromHBitmap(
                    hBmp,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            // This rectangle is both where the image is drawn and the dead zone checked in
            // OnMouseMove.
            this.panOriginRectangle = new Rect(origin, new System.Windows.Size(bmp.Width, bmp.Height));

            bmp.Dispose();
            ico.Dispose();
            DestroyIcon(_hcurCopy);
            DeleteObject(ii.hbmMask);
            DeleteObject(ii.hbmColor);

            if (!DeleteObject(hBmp))
            {
                // With no arguments, Win32Exception takes the last Win32 error code.
                throw new System.ComponentModel.Win32Exception();
            }

            Mouse.OverrideCursor = originalCursor;
        }

        private void OnPanningCompleted()
        {
            this.Panning(this, new PanningEventArgs());
        }

        private void OnPanning(PanningAction action, double delta)
        {
            this.Panning(this, new PanningEventArgs(action, delta));
        }

        // DLL libraries used to manage icons
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Win32 API call")]
        static extern IntPtr GetCursor();

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Win32 API call")]
        static extern bool GetIconInfo(IntPtr hIcon, out ICONINFO piconinfo);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Win32 API call")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Win32 API call")]
        static extern IntPtr CopyIcon(IntPtr hIcon);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Win32 API call")]
        static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Win32 API call")]
        static extern bool DeleteObject(IntPtr hObject);

        [StructLayout(LayoutKind.Sequential)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "Win32 API structure")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Win32 API structure")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Win32 API structure")]
        struct ICONINFO
        {
            public bool fIcon;         // Specifies whether this structure defines an icon or a cursor. A value of TRUE specifies
            // an icon; FALSE specifies a cursor.
            public Int32 xHotspot;     // Specifies the x-coordinate of a cursor's hot spot. If this structure defines an icon, the hot
            // spot is always in the center of the icon, and this member is ignored.
            public Int32 yHotspot;     // Specifies the y-coordinate of the cursor's hot spot. If this structure defines an icon, the hot
            // spot is always in the center of the icon, and this member is ignored.
            public IntPtr hbmMask;     // (HBITMAP) Specifies the icon bitmask bitmap. If this structure defines a black and white icon,
            // this bitmask is formatted so that the upper half is the icon AND bitmask and the lower half is
            // the icon XOR bitmask. Under this condition, the height should be an even multiple of two. If
            // this structure defines a color icon, this mask only defines the AND bitmask of the icon.
            public IntPtr hbmColor;    // (HBITMAP) Identifies the icon color bitmap. This member can be optional if this structure defines
            // a black and white icon. The AND bitmask of hbmMask is applied with the SRCAND flag to the
            // destination; subsequently, the color bitmap is applied (using XOR) to the destination by using
            // the SRCINVERT flag.
        }

        #endregion Methods
    }
}
