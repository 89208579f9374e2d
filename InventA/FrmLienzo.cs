/*
 * MDI child holding one canvas that fills the window; it connects tools to the canvas and keeps
 * the main window's layer panel and coordinate label on this drawing. MdiParent must be a Main,
 * since the handlers cast it without checking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CADLienzo;

namespace InventA
{
	/// <summary>
	/// Ventana hija MDI de un dibujo: un lienzo que llena la ventana.
	/// </summary>
	public class FrmLienzo : System.Windows.Forms.Form
	{
		public CADLienzo.CtrCadLienzo ctrCadLienzo1;
		public bool Salvado = false;
		public string NombreArchivo = "";

		public FrmLienzo()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.ctrCadLienzo1 = new CADLienzo.CtrCadLienzo();
			this.SuspendLayout();
			// 
			// ctrCadLienzo1
			// 
			this.ctrCadLienzo1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrCadLienzo1.Name = "ctrCadLienzo1";
			this.ctrCadLienzo1.CoordenadaActual += new CADLienzo.EventoPuntodel(this.ctrCadLienzo1_CoordenadaActual);
			// 
			// FrmLienzo
			// 
			this.ClientSize = new System.Drawing.Size(611, 444);
			this.Controls.Add(this.ctrCadLienzo1);
			this.Name = "FrmLienzo";
			this.Activated += new System.EventHandler(this.FrmLienzo_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmLienzo_FormClosed);
			this.ResumeLayout(false);
		}

		public void CargaHerramienta(ctrHerramientas herr)
		{
			// Handlers are attached before the tool becomes current and starts, since the tools
			// raise their events without null checks.
			herr.FinalizaHerramienta += new HerramientaDelegate(ctrCadLienzo1.FinHerramienta);
			herr.AgregaObjetoTemporal += new HerramientaDelegate(ctrCadLienzo1.AgregaObjetoTemporal);
			herr.MuestraMensaje += new MensajeDel(((Main)MdiParent).editor1.MuestraMensaje);
			ctrCadLienzo1.HerrActual = herr;
			herr.IniciaHerramienta();
		}

		private void ctrCadLienzo1_CoordenadaActual(PointF p)
		{
			((Main)MdiParent).lblCoordValor.Text = "X=" + p.X + ",Y=" + p.Y;
		}

		private void FrmLienzo_Activated(object sender, EventArgs e)
		{
			Main principal = (Main)MdiParent;
			principal.frmactual = this;
			// The panel is rebuilt from this canvas's layers in list order, appending, so row
			// index matches layer index.
			principal.ctrCapas1.Clear();
			principal.ctrCapas1.cadlienzo = ctrCadLienzo1;
			foreach (objCapa capa in ctrCadLienzo1.lstCapas)
			{
				principal.ctrCapas1.AddCapa(capa.IDCapa, capa.Nombre, capa.visible, capa.activa, capa.color, false);
			}
		}

		private void FrmLienzo_FormClosed(object sender, FormClosedEventArgs e)
		{
			Main principal = (Main)MdiParent;
			// The panel is cleared only if it still shows this drawing, so closing a background
			// window leaves the active one alone.
			if (principal != null && principal.frmactual == this)
			{
				principal.frmactual = null;
				principal.ctrCapas1.Clear();
				principal.ctrCapas1.cadlienzo = null;
			}
		}
	}
}
