/*
 * Layer panel: a grid with one row per layer (name, visible, active, colour), kept in the same
 * order as cadlienzo.lstCapas so a row index is used directly as the layer's index. Edits go
 * straight into the canvas's layer list and trigger a redraw. The cargando flag mutes the grid's
 * change events while rows are filled from code. cadlienzo must be set before AddCapa, which uses
 * it without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CADLienzo;

namespace InventA
{
	/// <summary>
	/// Panel de capas: una fila por capa del lienzo, en el mismo orden que lstCapas.
	/// </summary>
	public class CtrCapas : System.Windows.Forms.UserControl
	{
		public CtrCadLienzo cadlienzo;

		private System.Windows.Forms.Button btnNueva;
		private System.Windows.Forms.DataGridView dgvCapas;
		private System.Windows.Forms.DataGridViewTextBoxColumn colNombre;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colVisible;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colActiva;
		private System.Windows.Forms.DataGridViewTextBoxColumn colColor;
		private System.Windows.Forms.ColorDialog colorDialog1;
		/// <summary>
		/// True while code fills the grid, so the change handlers do not alter the current layer or
		/// the layer flags.
		/// </summary>
		private bool cargando = false;

		public CtrCapas()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.btnNueva = new System.Windows.Forms.Button();
			this.dgvCapas = new System.Windows.Forms.DataGridView();
			this.colNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colActiva = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.dgvCapas)).BeginInit();
			this.SuspendLayout();
			// 
			// btnNueva
			// 
			this.btnNueva.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnNueva.Name = "btnNueva";
			this.btnNueva.Size = new System.Drawing.Size(181, 23);
			this.btnNueva.Text = "Nueva capa";
			this.btnNueva.Click += new System.EventHandler(this.btnNueva_Click);
			// 
			// dgvCapas
			// 
			this.dgvCapas.AllowUserToAddRows = false;
			this.dgvCapas.AllowUserToDeleteRows = false;
			this.dgvCapas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colNombre,
			this.colVisible,
			this.colActiva,
			this.colColor});
			this.dgvCapas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvCapas.MultiSelect = false;
			this.dgvCapas.Name = "dgvCapas";
			this.dgvCapas.RowHeadersVisible = false;
			this.dgvCapas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvCapas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCapas_CellClick);
			this.dgvCapas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCapas_CellContentClick);
			this.dgvCapas.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCapas_CellValueChanged);
			this.dgvCapas.SelectionChanged += new System.EventHandler(this.dgvCapas_SelectionChanged);
			// 
			// columnas
			// 
			this.colNombre.HeaderText = "Capa";
			this.colNombre.Name = "colNombre";
			this.colNombre.ReadOnly = true;
			this.colNombre.Width = 70;
			this.colVisible.HeaderText = "Ver";
			this.colVisible.Name = "colVisible";
			this.colVisible.Width = 35;
			this.colActiva.HeaderText = "Act";
			this.colActiva.Name = "colActiva";
			this.colActiva.Width = 35;
			this.colColor.HeaderText = "Color";
			this.colColor.Name = "colColor";
			this.colColor.ReadOnly = true;
			this.colColor.Width = 38;
			// 
			// CtrCapas
			// 
			this.Controls.Add(this.dgvCapas);
			this.Controls.Add(this.btnNueva);
			this.Name = "CtrCapas";
			this.Size = new System.Drawing.Size(181, 176);
			((System.ComponentModel.ISupportInitialize)(this.dgvCapas)).EndInit();
			this.ResumeLayout(false);
		}

		public void Clear()
		{
			cargando = true;
			dgvCapas.Rows.Clear();
			cargando = false;
		}

		public void AddCapa(string IDCapa, string Nombre, bool visible, bool activa, Color color, bool inicio)
		{
			cargando = true;
			// inicio true inserts at the top, otherwise the row is appended; either way the row
			// must land at the same index as the layer in lstCapas.
			int i = inicio ? 0 : dgvCapas.Rows.Count;
			dgvCapas.Rows.Insert(i, Nombre, visible, activa, "");
			dgvCapas.Rows[i].Cells[3].Style.BackColor = color;
			dgvCapas.Rows[i].Cells[3].Style.SelectionBackColor = color;
			// With no current layer the first one added becomes current; the grid cursor then
			// moves to the current layer's row if that row exists.
			if (cadlienzo.lstCapas.capaActual == "")
				cadlienzo.lstCapas.capaActual = IDCapa;
			int actual = cadlienzo.lstCapas.IndexCapa(cadlienzo.lstCapas.capaActual);
			if (actual >= 0 && actual < dgvCapas.Rows.Count)
				dgvCapas.CurrentCell = dgvCapas.Rows[actual].Cells[0];
			cargando = false;
		}

		private void btnNueva_Click(object sender, EventArgs e)
		{
			if (cadlienzo == null) return;
			// Named from the count, so two layers give "Capa3"; the layer is added to the list
			// first and its returned ID used for the appended row.
			string nombre = "Capa" + (cadlienzo.lstCapas.Count + 1);
			string id = cadlienzo.lstCapas.AgregaCapa(nombre, true, true, Color.White, false);
			AddCapa(id, nombre, true, true, Color.White, false);
		}

		private void dgvCapas_SelectionChanged(object sender, EventArgs e)
		{
			if (cargando || cadlienzo == null || dgvCapas.CurrentRow == null) return;
			cadlienzo.lstCapas.capaActual = cadlienzo.lstCapas.CapaIndex(dgvCapas.CurrentRow.Index);
		}

		private void dgvCapas_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
				dgvCapas.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void dgvCapas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (cargando || cadlienzo == null || e.RowIndex < 0) return;
			// The row index is used as the layer index; column 1 sets visible and column 2 active.
			objCapa capa = (objCapa)cadlienzo.lstCapas[e.RowIndex];
			bool valor = Convert.ToBoolean(dgvCapas.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
			if (e.ColumnIndex == 1) capa.visible = valor;
			if (e.ColumnIndex == 2) capa.activa = valor;
			Redibuja();
		}

		private void dgvCapas_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (cadlienzo == null || e.RowIndex < 0 || e.ColumnIndex != 3) return;
			// Only the colour column opens the dialog; Cancel leaves everything unchanged.
			if (colorDialog1.ShowDialog() != DialogResult.OK) return;
			cadlienzo.lstCapas.CambiaColor(cadlienzo.lstCapas.CapaIndex(e.RowIndex), colorDialog1.Color);
			dgvCapas.Rows[e.RowIndex].Cells[3].Style.BackColor = colorDialog1.Color;
			// The selection colour is set too, so the swatch still shows while its row is
			// selected.
			dgvCapas.Rows[e.RowIndex].Cells[3].Style.SelectionBackColor = colorDialog1.Color;
			Redibuja();
		}

		private void Redibuja()
		{
			cadlienzo.Redibuja = true;
			cadlienzo.Invalidate();
		}
	}
}
