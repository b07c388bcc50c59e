// Stands in for the DockPanelSuite theme packages (ThemeVS2003..2015), which are not served: DockPanelSuite 3.1.1
// shows no window until DockPanel.Theme is set, and refuses its own internal default theme. This theme takes that
// theme's factories into its own Extender and gives an empty auto-hide strip (under Mono the default one covers
// docked windows). Like the default theme it draws no tabs or captions.
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
	public class PlainTheme : ThemeBase
	{
		public PlainTheme()
		{
			Skin = new DockPanelSkin();
			// The default theme is internal; its factories are public properties of its Extender.
			var defaultTheme = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
			foreach (var property in typeof(DockPanelExtender).GetProperties())
			{
				if (property.CanRead && property.CanWrite)
					property.SetValue(Extender, property.GetValue(defaultTheme.Extender));
			}
			Extender.AutoHideStripFactory = new EmptyAutoHideStripFactory();
		}

		private class EmptyAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
		{
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
			{
				return new EmptyAutoHideStrip(panel);
			}
		}

		private class EmptyAutoHideStrip : AutoHideStripBase
		{
			public EmptyAutoHideStrip(DockPanel panel) : base(panel)
			{
			}

			// The dock panel stretches the strip over itself; it stays 0x0 so it covers nothing.
			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			{
				base.SetBoundsCore(x, y, 0, 0, specified);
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
		}
	}
}
