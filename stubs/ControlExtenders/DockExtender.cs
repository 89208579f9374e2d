// Stand-in for the ControlExtenders docking library: a small replacement written from the calls
// that InventA's MDIMainForm.cs makes. It attaches panels and toolbars to a host form so that they
// can be hidden and shown, dragged out by a handle into a floating window, and docked back on a side.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlExtenders
{
	public interface IFloaty
	{
		event EventHandler Docking;
		bool DockOnInside { get; set; }
	}

	public class DockExtender
	{
		private Form host;
		private List<Floaty> floaties = new List<Floaty>();

		public DockExtender(Form host)
		{
			this.host = host;
		}

		public IFloaty Attach(ScrollableControl container, Control handle, Splitter splitter)
		{
			Floaty floaty = new Floaty(host, container, handle, splitter);
			floaties.Add(floaty);
			return floaty;
		}

		public IFloaty Attach(ScrollableControl container, Control handle)
		{
			return Attach(container, handle, null);
		}

		public void Show(Control container)
		{
			Floaty floaty = Busca(container);
			if (floaty != null) floaty.Muestra(true);
		}

		public void Hide(Control container)
		{
			Floaty floaty = Busca(container);
			if (floaty != null) floaty.Muestra(false);
		}

		private Floaty Busca(Control container)
		{
			return floaties.Find(f => f.DockState.Container == container);
		}
	}
}
