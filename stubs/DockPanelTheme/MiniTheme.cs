// Stand-in for the DockPanelSuite theme packages (not served here): a small theme written against
// DockPanelSuite's public API so that a DockPanel can host content under Mono.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>A tiny hand-written DockPanelSuite theme (ThemeBase subclass) using only the public API.</summary>
    public sealed class MiniTheme : ThemeBase
    {
        public MiniTheme()
        {
            Skin = new DockPanelSkin();
            Extender.AutoHideStripFactory = new F();
            Extender.AutoHideWindowFactory = new F();
            Extender.WindowSplitterControlFactory = new F();
            Extender.DockWindowFactory = new F();
            Extender.DockPaneSplitterControlFactory = new F();
            Extender.DockPaneCaptionFactory = new F();
            Extender.DockPaneStripFactory = new F();
            Extender.DockIndicatorFactory = new F();
            Extender.DockOutlineFactory = new F();
            Extender.PaneIndicatorFactory = new F();
            Extender.PanelIndicatorFactory = new F();
        }

        private sealed class F :
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new NoAutoHideStrip(panel);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new SplitterBase();
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new MiniDockWindow(dockPanel, dockState);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new Caption(pane);
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new Strip(pane);
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler h) => new DockPanel.DockDragHandler.DockIndicator(h);
            public DockOutlineBase CreateDockOutline() => new NoOutline();
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new NoIndicator();
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => new NoIndicator();
        }

        private sealed class MiniDockWindow : DockWindow
        {
            public MiniDockWindow(DockPanel p, DockState s) : base(p, s) { }
        }

        private sealed class NoAutoHideStrip : AutoHideStripBase
        {
            public NoAutoHideStrip(DockPanel p) : base(p) { }
            protected override Rectangle GetTabBounds(Tab tab) => Rectangle.Empty;
            protected override IDockContent HitTest(Point point) => null;
            protected override int MeasureHeight() => 0;
            // Mono ignores Control.Region for child windows, so a full-size auto-hide strip would hide the
            // DockLeft/DockBottom windows beneath it. Without auto-hide support, keep it at zero size.
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
                => base.SetBoundsCore(0, 0, 0, 0, specified);
        }

        private sealed class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }
            protected override int MeasureHeight() => 20;
            protected override void OnRefreshChanges() => Invalidate();
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(DockPane.IsActivated ? Brushes.SteelBlue : Brushes.Gray, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Point(4, 3), Color.White);
            }
        }

        private sealed class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane) { }
            protected override int MeasureHeight() => 24;
            protected override void OnRefreshChanges() => Invalidate();
            protected override void EnsureTabVisible(IDockContent content) { }
            private Rectangle TabRect(int index)
            {
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int w = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
                    if (i == index) return new Rectangle(x, 2, w, Height - 2);
                    x += w + 2;
                }
                return Rectangle.Empty;
            }
            protected override Rectangle GetTabBounds(Tab tab) => TabRect(Tabs.IndexOf(tab));
            protected override int HitTest(Point p)
            {
                for (int i = 0; i < Tabs.Count; i++) if (TabRect(i).Contains(p)) return i;
                return -1;
            }
            public override GraphicsPath GetOutline(int index)
            {
                var gp = new GraphicsPath();
                gp.AddRectangle(RectangleToScreen(TabRect(index)));
                return gp;
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    var r = TabRect(i);
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? Brushes.White : Brushes.Gainsboro, r);
                    e.Graphics.DrawRectangle(Pens.DimGray, r);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, new Point(r.X + 8, r.Y + 4), Color.Black);
                }
            }
        }

        private sealed class NoOutline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        private sealed class NoIndicator : DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public Point Location { get; set; }
            public bool Visible { get; set; }
            public int Left => 0; public int Top => 0; public int Right => 0; public int Bottom => 0;
            public Rectangle ClientRectangle => Rectangle.Empty;
            public Rectangle Bounds => Rectangle.Empty;
            public int Width => 0; public int Height => 0;
            public GraphicsPath DisplayingGraphicsPath => new GraphicsPath();
            public DockStyle Status { get; set; }
            public DockStyle HitTest(Point pt) => DockStyle.None;
        }
    }
}
