// Stand-in for the ControlExtenders docking library: the floating tool window that holds an attached
// control while it is undocked, and docks it back on the side of the host that it is moved against.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlExtenders
{
	public class DockState
	{
		public Control Container;
		public Control Handle;
		public Splitter Splitter;
		public Control OrgDockHost;
		public DockStyle OrgDockStyle;
	}

	public class Floaty : Form, IFloaty
	{
		private DockState dockState = new DockState();
		private Form host;
		private bool dockOnInside = true;
		private bool flotando = false;
		private bool moviendo = false;
		private bool arrastrando = false;
		private Point inicioArrastre;
		private Size agarre;

		public event EventHandler Docking;

		public Floaty(Form host, Control container, Control handle, Splitter splitter)
		{
			this.host = host;
			dockState.Container = container;
			dockState.Handle = handle;
			dockState.Splitter = splitter;
			dockState.OrgDockHost = container.Parent;
			dockState.OrgDockStyle = container.Dock;

			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = handle.Text;

			handle.MouseDown += new MouseEventHandler(handle_MouseDown);
			handle.MouseMove += new MouseEventHandler(handle_MouseMove);
		}

		public DockState DockState
		{
			get { return dockState; }
		}

		public bool DockOnInside
		{
			get { return dockOnInside; }
			set { dockOnInside = value; }
		}

		// Muestra u oculta el control, acoplado o flotando, con su splitter
		public void Muestra(bool visible)
		{
			if (flotando)
				Visible = visible;
			else
			{
				dockState.Container.Visible = visible;
				if (dockState.Splitter != null) dockState.Splitter.Visible = visible;
			}
		}

		private void handle_MouseDown(object sender, MouseEventArgs e)
		{
			arrastrando = e.Button == MouseButtons.Left;
			inicioArrastre = dockState.Handle.PointToScreen(e.Location);
		}

		private void handle_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || !arrastrando) return;
			Point p = dockState.Handle.PointToScreen(e.Location);
			if (!flotando)
			{
				if (Math.Abs(p.X - inicioArrastre.X) + Math.Abs(p.Y - inicioArrastre.Y) <= 3) return;
				Flota(p);
			}
			else if (Visible)
				Location = Control.MousePosition - agarre;
		}

		// Saca el control de su padre y lo pone en esta ventana, con el centro del asa bajo el ratón
		private void Flota(Point p)
		{
			Control c = dockState.Container;
			Size tam = c is ToolStrip ? c.PreferredSize : c.Size;
			dockState.OrgDockHost.Controls.Remove(c);
			if (dockState.Splitter != null) dockState.Splitter.Visible = false;
			c.Dock = DockStyle.Fill;
			Controls.Add(c);
			Rectangle area = host.RectangleToScreen(host.ClientRectangle);
			flotando = true;
			moviendo = true;
			ClientSize = tam;
			Show(host);
			Location = new Point(Math.Max(area.Left + 5, Math.Min(p.X, area.Right - Width - 5)), Math.Max(area.Top + 5, Math.Min(p.Y, area.Bottom - Height - 5)));
			Point centro = dockState.Handle.PointToScreen(new Point(dockState.Handle.Width / 2, dockState.Handle.Height / 2));
			Location += new Size(p.X - centro.X, p.Y - centro.Y);
			agarre = new Size(p.X - Location.X, p.Y - Location.Y);
			moviendo = false;
		}

		// Devuelve el control a su padre, acoplado en el lado dado, y avisa con Docking
		private void Acopla(DockStyle lado)
		{
			Control c = dockState.Container;
			Control padre = dockState.OrgDockHost;
			flotando = false;
			arrastrando = false;
			Hide();
			Controls.Remove(c);
			c.Dock = lado;
			padre.Controls.Add(c);
			if (dockOnInside)
				c.BringToFront();
			else
				c.SendToBack();
			if (dockState.Splitter != null)
			{
				dockState.Splitter.Dock = lado;
				padre.Controls.SetChildIndex(dockState.Splitter, padre.Controls.GetChildIndex(c));
				dockState.Splitter.Visible = true;
			}
			dockState.OrgDockStyle = lado;
			if (Docking != null) Docking(this, EventArgs.Empty);
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			if (!flotando || moviendo || !Visible) return;
			Rectangle area = host.RectangleToScreen(host.ClientRectangle);
			Rectangle b = Bounds;
			if (!b.IntersectsWith(area)) return;
			if (b.Left <= area.Left) Acopla(DockStyle.Left);
			else if (b.Right >= area.Right) Acopla(DockStyle.Right);
			else if (b.Top <= area.Top) Acopla(DockStyle.Top);
			else if (b.Bottom >= area.Bottom) Acopla(DockStyle.Bottom);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (flotando && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Acopla(dockState.OrgDockStyle);
			}
		}
	}
}
