// Stand-in for the DockPanelSuite theme packages (not served here): a small theme written against
// DockPanelSuite's public API so that a DockPanel can host content under Mono.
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
            PartFactory factory = new PartFactory();
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.DockPaneCaptionFactory = factory;
            Extender.DockPaneStripFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
        }

        /// <summary>
        /// Makes the parts of a dock panel: the theme's own window, caption and tab strip, DockPanelSuite's
        /// plain splitters and auto-hide window, and parts that show nothing where the theme has no
        /// auto-hide, outline or indicators.
        /// </summary>
        private sealed class PartFactory :
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new NoAutoHideStrip(panel);
            }

            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel)
            {
                return new DockPanel.AutoHideWindowControl(panel);
            }

            public SplitterBase CreateSplitterControl(ISplitterHost host)
            {
                return new SplitterBase();
            }

            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
            {
                return new MiniDockWindow(dockPanel, dockState);
            }

            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane)
            {
                return new DockPane.SplitterControlBase(pane);
            }

            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new Caption(pane);
            }

            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new Strip(pane);
            }

            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
            {
                return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
            }

            public DockOutlineBase CreateDockOutline()
            {
                return new NoOutline();
            }

            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme)
            {
                return new NoIndicator();
            }

            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme)
            {
                return new NoIndicator();
            }
        }

        private sealed class MiniDockWindow : DockWindow
        {
            public MiniDockWindow(DockPanel dockPanel, DockState dockState)
                : base(dockPanel, dockState)
            {
            }
        }

        /// <summary>
        /// Unlike the auto-hide strips of DockPanelSuite's own themes, which draw a tab for each
        /// auto-hidden content and report the content under the mouse, this one draws nothing, has
        /// no height and finds no content at any point.
        /// </summary>
        private sealed class NoAutoHideStrip : AutoHideStripBase
        {
            public NoAutoHideStrip(DockPanel panel)
                : base(panel)
            {
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                return null;
            }

            protected override int MeasureHeight()
            {
                return 0;
            }

            /// <summary>
            /// Mono ignores Control.Region for child windows, so a full-size auto-hide strip would hide the
            /// DockLeft/DockBottom windows beneath it. Without auto-hide support, keep it at zero size.
            /// </summary>
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(0, 0, 0, 0, specified);
            }
        }

        /// <summary>The pane's caption: its text in white on blue when the pane is active, on grey otherwise.</summary>
        private sealed class Caption : DockPaneCaptionBase
        {
            private const int cHeight = 20;
            private static readonly Point _textLocation = new Point(4, 3);

            public Caption(DockPane pane)
                : base(pane)
            {
            }

            protected override int MeasureHeight()
            {
                return cHeight;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            /// <summary>
            /// Only the caption's text is drawn here; the captions of DockPanelSuite's own themes
            /// also draw close, auto-hide and options buttons, which this caption lacks.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(DockPane.IsActivated ? Brushes.SteelBlue : Brushes.Gray, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, _textLocation, Color.White);
            }
        }

        /// <summary>The pane's tabs, side by side, each as wide as its text; the active one is white.</summary>
        private sealed class Strip : DockPaneStripBase
        {
            private const int cHeight = 24;
            /// <summary>Space before the first tab, above every tab and between two tabs.</summary>
            private const int cTabSpacing = 2;
            /// <summary>What a tab is wider than its text.</summary>
            private const int cTabPadding = 16;
            private const int cTextLeft = 8;
            private const int cTextTop = 4;

            public Strip(DockPane pane)
                : base(pane)
            {
            }

            protected override int MeasureHeight()
            {
                return cHeight;
            }

            private Rectangle TabRect(int index)
            {
                int x = cTabSpacing;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int width = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + cTabPadding;
                    if (i == index)
                    {
                        return new Rectangle(x, cTabSpacing, width, Height - cTabSpacing);
                    }
                    x += width + cTabSpacing;
                }
                return Rectangle.Empty;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return TabRect(Tabs.IndexOf(tab));
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (TabRect(i).Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath outline = new GraphicsPath();
                outline.AddRectangle(RectangleToScreen(TabRect(index)));
                return outline;
            }

            /// <summary>
            /// This does nothing, whereas the tab strips of DockPanelSuite's own themes scroll
            /// their tabs so that the given content's tab shows; here a tab laid out past the
            /// strip's right edge stays out of view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle tab = TabRect(i);
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? Brushes.White : Brushes.Gainsboro, tab);
                    e.Graphics.DrawRectangle(Pens.DimGray, tab);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, new Point(tab.X + cTextLeft, tab.Y + cTextTop), Color.Black);
                }
            }
        }

        /// <summary>
        /// Showing and closing do nothing, so no outline marks where dragged content would dock,
        /// unlike DockPanelSuite's default outline, which draws that area while content is dragged.
        /// </summary>
        private sealed class NoOutline : DockOutlineBase
        {
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        /// <summary>The pane and panel indicators of a theme without them: empty and never hit.</summary>
        private sealed class NoIndicator : DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public Point Location { get; set; }

            public bool Visible { get; set; }

            public DockStyle Status { get; set; }

            public int Left
            {
                get { return 0; }
            }

            public int Top
            {
                get { return 0; }
            }

            public int Right
            {
                get { return 0; }
            }

            public int Bottom
            {
                get { return 0; }
            }

            public int Width
            {
                get { return 0; }
            }

            public int Height
            {
                get { return 0; }
            }

            public Rectangle ClientRectangle
            {
                get { return Rectangle.Empty; }
            }

            public Rectangle Bounds
            {
                get { return Rectangle.Empty; }
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get { return new GraphicsPath(); }
            }

            /// <summary>
            /// This always gives None, whereas the pane and panel indicators of DockPanelSuite's
            /// own themes return the dock style of the indicator part under the point.
            /// </summary>
            public DockStyle HitTest(Point point)
            {
                return DockStyle.None;
            }
        }
    }
}
