/*
 * Dialog for a new drawing: it checks the page size, then creates and shows a maximized FrmLienzo
 * with the chosen units and size, zoom 100, grid settings from the main window and one layer
 * "Capa1". Tag must hold the Main window, and Text must begin with "Nuevo", whose remainder is
 * copied into the window title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CADLienzo;

namespace InventA
{
	/// <summary>
	/// Diálogo de dibujo nuevo: unidades y tamaño de la página.
	/// </summary>
	public class Nuevo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblUnidades;
		private System.Windows.Forms.Label lblAncho;
		private System.Windows.Forms.Label lblAlto;
		private System.Windows.Forms.ComboBox cmbUnidades;
		private System.Windows.Forms.TextBox txtAncho;
		private System.Windows.Forms.TextBox txtAlto;
		private System.Windows.Forms.Button btnAceptar;
		private System.Windows.Forms.Button btnCancelar;

		public Nuevo()
		{
			InitializeComponent();
			cmbUnidades.DataSource = Enum.GetValues(typeof(Unidades));
			// Defaults are formatted in the current culture so they parse back with
			// double.TryParse, which uses the same culture.
			txtAncho.Text = (21.0).ToString();
			txtAlto.Text = (29.7).ToString();
		}

		private void InitializeComponent()
		{
			this.lblUnidades = new System.Windows.Forms.Label();
			this.lblAncho = new System.Windows.Forms.Label();
			this.lblAlto = new System.Windows.Forms.Label();
			this.cmbUnidades = new System.Windows.Forms.ComboBox();
			this.txtAncho = new System.Windows.Forms.TextBox();
			this.txtAlto = new System.Windows.Forms.TextBox();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUnidades, lblAncho, lblAlto
			// 
			this.lblUnidades.Location = new System.Drawing.Point(12, 15);
			this.lblUnidades.AutoSize = true;
			this.lblUnidades.Text = "Unidades";
			this.lblAncho.Location = new System.Drawing.Point(12, 43);
			this.lblAncho.AutoSize = true;
			this.lblAncho.Text = "Ancho pagina";
			this.lblAlto.Location = new System.Drawing.Point(12, 71);
			this.lblAlto.AutoSize = true;
			this.lblAlto.Text = "Alto pagina";
			// 
			// cmbUnidades
			// 
			this.cmbUnidades.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnidades.Location = new System.Drawing.Point(100, 12);
			this.cmbUnidades.Name = "cmbUnidades";
			this.cmbUnidades.Size = new System.Drawing.Size(100, 21);
			// 
			// txtAncho
			// 
			this.txtAncho.Location = new System.Drawing.Point(100, 40);
			this.txtAncho.Name = "txtAncho";
			this.txtAncho.Size = new System.Drawing.Size(100, 20);
			// 
			// txtAlto
			// 
			this.txtAlto.Location = new System.Drawing.Point(100, 68);
			this.txtAlto.Name = "txtAlto";
			this.txtAlto.Size = new System.Drawing.Size(100, 20);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Location = new System.Drawing.Point(44, 100);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(75, 23);
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// btnCancelar
			// 
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(125, 100);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(75, 23);
			this.btnCancelar.Text = "Cancelar";
			// 
			// Nuevo
			// 
			this.AcceptButton = this.btnAceptar;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(214, 135);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblUnidades, this.lblAncho, this.lblAlto, this.cmbUnidades,
			this.txtAncho, this.txtAlto, this.btnAceptar, this.btnCancelar});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Nuevo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private static bool Tamanio(string texto, out double valor)
		{
			// Parsed in the current culture; "0", negatives and non-numbers are all rejected.
			return double.TryParse(texto, out valor) && valor > 0;
		}

		private void btnAceptar_Click(object sender, System.EventArgs e)
		{
			double ancho, alto;
			if (!Tamanio(txtAncho.Text, out ancho) || !Tamanio(txtAlto.Text, out alto))
			{
				MessageBox.Show("El ancho y el alto de la pagina deben ser numeros mayores que cero");
				return;
			}
			Main principal = (Main)Tag;
			FrmLienzo frm = new FrmLienzo();
			// Example: a dialog titled "Nuevo 2" opens "Documento 2".
			frm.Text = "Documento" + Text.Substring("Nuevo".Length);
			frm.MdiParent = principal;
			frm.ctrCadLienzo1.AnchoPagina = ancho;
			frm.ctrCadLienzo1.AltoPagina = alto;
			frm.ctrCadLienzo1.Unidad = (Unidades)cmbUnidades.SelectedItem;
			frm.ctrCadLienzo1.Zoom = 100;
			frm.ctrCadLienzo1.Grid = 1;
			frm.ctrCadLienzo1.AjusteGrid = principal.chkAjustaGrid.Checked;
			frm.ctrCadLienzo1.MostrarGrid = principal.chkMostrarGrid.Checked;
			try
			{
				// A grid text that is not a number leaves the grid at 1 set above.
				frm.ctrCadLienzo1.Grid = Convert.ToDouble(principal.txtGrid.Text);
			}
			catch {}
			// One layer is created so the panel and the canvas have a current layer from the
			// start.
			frm.ctrCadLienzo1.lstCapas.AgregaCapa("Capa1", true, true, Color.White, false);
			frm.WindowState = FormWindowState.Maximized;
			frm.Show();
			principal.frmactual = frm;
			// Setting DialogResult closes the modal dialog; Cancel comes from CancelButton without
			// creating a drawing.
			DialogResult = DialogResult.OK;
		}
	}
}
