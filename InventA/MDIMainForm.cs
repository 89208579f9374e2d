/*
 * Main MDI window of a drawing editor. It hosts dockable layer and command panels and three
 * toolbars, and routes menu and toolbar clicks to the drawing open in frmactual. Drawing buttons
 * create a CADLienzo tool object, give it the canvas's converter, layers and canvas where needed,
 * and pass it to frmactual.CargaHerramienta. Characters, numbers and points typed in editor1 are
 * forwarded to the canvas's current tool. Files are saved and opened as .jcd through SalvarXML and
 * LoadFromXML. Nearly every handler does nothing while frmactual is null. Docking only works after
 * Main_Load has created dockExtender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using ControlExtenders;
using CADLienzo;
using System.IO;


namespace InventA
{
	/// <summary>
	/// Descripción breve de Form1.
	/// </summary>
	public class Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in Main_Load, not in the constructor, so it is null until the form loads. The
		/// close buttons and MostrarHerramienta call Hide and Show on it.
		/// </summary>
		private ControlExtenders.DockExtender dockExtender;
		private System.Windows.Forms.Panel panelCapas;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel PanelCapasIn;
		private System.Windows.Forms.Label lblCapas;
		private System.Windows.Forms.Panel panelComando;
		private System.Windows.Forms.Label lblComandos;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.ToolStrip toolSEstandar;
		private System.Windows.Forms.ToolStrip toolSDibujo;
		private System.Windows.Forms.ToolStrip toolSEdicion;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem archivoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lienzoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem verToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nuevoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem abrirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem guardarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem guardarComoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imprimirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gridToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem barraHerramientasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem capasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem comandosToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem estandarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dibujoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem barraEdicionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
		private System.Windows.Forms.Button btnCerrarCapas;
		private System.Windows.Forms.Button btnCerrarComandos;
		private System.Windows.Forms.ToolStripButton EbtnNuevo;
		private System.Windows.Forms.ToolStripButton EbtnAbrir;
		private System.Windows.Forms.ToolStripButton EbtnSalvar;
		private System.Windows.Forms.ToolStripButton btnSalvarComo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton EbtnCortar;
		private System.Windows.Forms.ToolStripButton EbtnCopiar;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton EbtnDesHacer;
		private System.Windows.Forms.ToolStripButton EBtnReHacer;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton EbtnVistaPrev;
		private System.Windows.Forms.ToolStripButton EbtnImprimir;
		private System.Windows.Forms.ToolStripMenuItem vistaPreviaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ediciónToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cortarToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton EbtnConfiguracion;
		private System.Windows.Forms.ToolStripMenuItem copiarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pegarToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton tdbtnLine;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripButton tebtnBorradoS;
		private System.Windows.Forms.ToolStripButton tebtnBorradoP;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbGrid;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolStripMenuItem tdbtnCirculoCR;
		private System.Windows.Forms.ToolStripMenuItem tdbtnCirculo2p;
		private System.Windows.Forms.ToolStripMenuItem tdbtnCirculo3p;
		/// <summary>
		/// Command-line control. Its EnterEscalar, EnterPoint and KeyP events are wired to
		/// EntraEscalar, EntraPunto and editor1_KeyP, which forward input to the active canvas
		/// tool.
		/// </summary>
		public Editor editor1;
		public System.Windows.Forms.StatusStrip statusStrip1;
		public System.Windows.Forms.ToolStripStatusLabel lblTituloCord;
		public System.Windows.Forms.TextBox txtGrid;
		public System.Windows.Forms.CheckBox chkAjustaGrid;
		public System.Windows.Forms.CheckBox chkMostrarGrid;
		public System.Windows.Forms.ToolStripStatusLabel lblCoordValor;
		private System.Windows.Forms.ToolStripSplitButton tdbtnArco;
		private System.Windows.Forms.ToolStripMenuItem tdbtnArco3p;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem ajustePaginaToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton tdbtnParalela;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolStripMenuItem tdbtnCirculoTTR;
		/// <summary>
		/// Layer list panel. abrirToolStripMenuItem_Click clears and refills it from the opened
		/// canvas's lstCapas.
		/// </summary>
		public CtrCapas ctrCapas1;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
		private System.Windows.Forms.ToolStripMenuItem copiaConGiroSimpleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copiaConGiroEnArregloToolStripMenuItem;
    /// <summary>
    /// The child drawing form that every command acts on. It is public so other forms can set it,
    /// and this file assigns it when a file is opened. Null means menu and toolbar commands are
    /// ignored.
    /// </summary>
    public FrmLienzo frmactual = null;

		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls. Docking is set up later in Main_Load, because that needs the
		/// finished control tree.
		/// </summary>
		public Main()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		

		/// <summary>
		/// Registers five controls with the dock extender and sends every docking event to
		/// floaty_Docking. The two panels are dragged by their header label and resized with their
		/// splitter. Each toolbar is its own drag handle and gets DockOnInside = false.
		/// </summary>
		private void Main_Load(object sender, System.EventArgs e)
		{
			this.dockExtender = new ControlExtenders.DockExtender(this);

			ControlExtenders.IFloaty  floaty = this.dockExtender.Attach(
				this.panelCapas, 
				this.lblCapas,
				this.splitter1);
			floaty.Docking += new EventHandler(floaty_Docking);

			floaty = this.dockExtender.Attach(
				this.panelComando, 
				this.lblComandos,
				this.splitter2);
			floaty.Docking += new EventHandler(floaty_Docking);

			floaty = this.dockExtender.Attach(this.toolSDibujo,
				this.toolSDibujo);

			// Set for the three toolbars only. The two panels keep the extender's default.
			floaty.DockOnInside = false;

			floaty.Docking += new EventHandler(floaty_Docking);

			floaty = this.dockExtender.Attach(this.toolSEdicion, this.toolSEdicion);
			floaty.DockOnInside = false;
			floaty.Docking += new EventHandler(floaty_Docking);

			floaty = this.dockExtender.Attach(this.toolSEstandar, this.toolSEstandar);

			floaty.DockOnInside = false;
			floaty.Docking += new EventHandler(floaty_Docking);
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true for an explicit Dispose call. Only then are the designer's managed
			// components released. The base class is called in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.panelCapas = new System.Windows.Forms.Panel();
            this.btnCerrarCapas = new System.Windows.Forms.Button();
            this.PanelCapasIn = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ctrCapas1 = new InventA.CtrCapas();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.gbGrid = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkMostrarGrid = new System.Windows.Forms.CheckBox();
            this.chkAjustaGrid = new System.Windows.Forms.CheckBox();
            this.txtGrid = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCapas = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelComando = new System.Windows.Forms.Panel();
            this.editor1 = new InventA.Editor();
            this.btnCerrarComandos = new System.Windows.Forms.Button();
            this.lblComandos = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblTituloCord = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCoordValor = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.toolSEstandar = new System.Windows.Forms.ToolStrip();
            this.EbtnNuevo = new System.Windows.Forms.ToolStripButton();
            this.EbtnAbrir = new System.Windows.Forms.ToolStripButton();
            this.EbtnSalvar = new System.Windows.Forms.ToolStripButton();
            this.btnSalvarComo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.EbtnCortar = new System.Windows.Forms.ToolStripButton();
            this.EbtnCopiar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.EbtnDesHacer = new System.Windows.Forms.ToolStripButton();
            this.EBtnReHacer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.EbtnVistaPrev = new System.Windows.Forms.ToolStripButton();
            this.EbtnImprimir = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.EbtnConfiguracion = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSDibujo = new System.Windows.Forms.ToolStrip();
            this.tdbtnLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.tdbtnCirculoCR = new System.Windows.Forms.ToolStripMenuItem();
            this.tdbtnCirculo2p = new System.Windows.Forms.ToolStripMenuItem();
            this.tdbtnCirculo3p = new System.Windows.Forms.ToolStripMenuItem();
            this.tdbtnCirculoTTR = new System.Windows.Forms.ToolStripMenuItem();
            this.tdbtnArco = new System.Windows.Forms.ToolStripSplitButton();
            this.tdbtnArco3p = new System.Windows.Forms.ToolStripMenuItem();
            this.tdbtnParalela = new System.Windows.Forms.ToolStripButton();
            this.toolSEdicion = new System.Windows.Forms.ToolStrip();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.tebtnBorradoS = new System.Windows.Forms.ToolStripButton();
            this.tebtnBorradoP = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.copiaConGiroSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiaConGiroEnArregloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.archivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nuevoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vistaPreviaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ediciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cortarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pegarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barraHerramientasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.capasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comandosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estandarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dibujoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barraEdicionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lienzoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.ajustePaginaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelCapas.SuspendLayout();
            this.PanelCapasIn.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbGrid.SuspendLayout();
            this.panelComando.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolSEstandar.SuspendLayout();
            this.toolSDibujo.SuspendLayout();
            this.toolSEdicion.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCapas
            // 
            this.panelCapas.Controls.Add(this.btnCerrarCapas);
            this.panelCapas.Controls.Add(this.PanelCapasIn);
            this.panelCapas.Controls.Add(this.lblCapas);
            this.panelCapas.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCapas.Location = new System.Drawing.Point(611, 54);
            this.panelCapas.Name = "panelCapas";
            this.panelCapas.Size = new System.Drawing.Size(181, 374);
            this.panelCapas.TabIndex = 4;
            this.panelCapas.Resize += new System.EventHandler(this.panelCapas_Resize);
            // 
            // btnCerrarCapas
            // 
            this.btnCerrarCapas.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCerrarCapas.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCerrarCapas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Navy;
            this.btnCerrarCapas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCerrarCapas.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrarCapas.ForeColor = System.Drawing.Color.White;
            this.btnCerrarCapas.Location = new System.Drawing.Point(160, -1);
            this.btnCerrarCapas.Name = "btnCerrarCapas";
            this.btnCerrarCapas.Size = new System.Drawing.Size(22, 18);
            this.btnCerrarCapas.TabIndex = 17;
            this.btnCerrarCapas.Text = "X";
            this.btnCerrarCapas.UseVisualStyleBackColor = false;
            this.btnCerrarCapas.Click += new System.EventHandler(this.btnCerrarCapas_Click);
            // 
            // PanelCapasIn
            // 
            this.PanelCapasIn.Controls.Add(this.splitContainer1);
            this.PanelCapasIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelCapasIn.Location = new System.Drawing.Point(0, 17);
            this.PanelCapasIn.Name = "PanelCapasIn";
            this.PanelCapasIn.Size = new System.Drawing.Size(181, 357);
            this.PanelCapasIn.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ctrCapas1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.gbGrid);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new System.Drawing.Size(181, 357);
            this.splitContainer1.SplitterDistance = 176;
            this.splitContainer1.TabIndex = 0;
            // 
            // ctrCapas1
            // 
            this.ctrCapas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrCapas1.Location = new System.Drawing.Point(0, 0);
            this.ctrCapas1.Name = "ctrCapas1";
            this.ctrCapas1.Size = new System.Drawing.Size(181, 176);
            this.ctrCapas1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(6, 105);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(172, 51);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zoom";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(105, 20);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(46, 21);
            this.button3.TabIndex = 2;
            this.button3.Text = "Ajuste ";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.ajustePaginaToolStripMenuItem_Click);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(52, 19);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(31, 23);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(15, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 23);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // gbGrid
            // 
            this.gbGrid.Controls.Add(this.label2);
            this.gbGrid.Controls.Add(this.chkMostrarGrid);
            this.gbGrid.Controls.Add(this.chkAjustaGrid);
            this.gbGrid.Controls.Add(this.txtGrid);
            this.gbGrid.Location = new System.Drawing.Point(6, 20);
            this.gbGrid.Name = "gbGrid";
            this.gbGrid.Size = new System.Drawing.Size(172, 79);
            this.gbGrid.TabIndex = 5;
            this.gbGrid.TabStop = false;
            this.gbGrid.Text = "Grid";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(102, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Tamaño";
            // 
            // chkMostrarGrid
            // 
            this.chkMostrarGrid.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkMostrarGrid.Location = new System.Drawing.Point(15, 19);
            this.chkMostrarGrid.Name = "chkMostrarGrid";
            this.chkMostrarGrid.Size = new System.Drawing.Size(55, 20);
            this.chkMostrarGrid.TabIndex = 2;
            this.chkMostrarGrid.Text = "Mostrar";
            this.chkMostrarGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMostrarGrid.UseVisualStyleBackColor = true;
            this.chkMostrarGrid.CheckedChanged += new System.EventHandler(this.chkMostrarGrid_CheckedChanged);
            // 
            // chkAjustaGrid
            // 
            this.chkAjustaGrid.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAjustaGrid.Location = new System.Drawing.Point(15, 45);
            this.chkAjustaGrid.Name = "chkAjustaGrid";
            this.chkAjustaGrid.Size = new System.Drawing.Size(55, 20);
            this.chkAjustaGrid.TabIndex = 4;
            this.chkAjustaGrid.Text = "  Ajustar";
            this.chkAjustaGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkAjustaGrid.UseVisualStyleBackColor = true;
            this.chkAjustaGrid.CheckedChanged += new System.EventHandler(this.chkAjustaGrid_CheckedChanged);
            // 
            // txtGrid
            // 
            this.txtGrid.Location = new System.Drawing.Point(105, 45);
            this.txtGrid.Name = "txtGrid";
            this.txtGrid.Size = new System.Drawing.Size(46, 20);
            this.txtGrid.TabIndex = 3;
            this.txtGrid.TextChanged += new System.EventHandler(this.txtGrid_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Opciones";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCapas
            // 
            this.lblCapas.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCapas.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCapas.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCapas.ForeColor = System.Drawing.Color.White;
            this.lblCapas.Location = new System.Drawing.Point(0, 0);
            this.lblCapas.Name = "lblCapas";
            this.lblCapas.Size = new System.Drawing.Size(181, 17);
            this.lblCapas.TabIndex = 0;
            this.lblCapas.Text = "Capas";
            this.lblCapas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCapas.VisibleChanged += new System.EventHandler(this.lblCapas_VisibleChanged);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(608, 54);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 374);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // panelComando
            // 
            this.panelComando.Controls.Add(this.editor1);
            this.panelComando.Controls.Add(this.btnCerrarComandos);
            this.panelComando.Controls.Add(this.lblComandos);
            this.panelComando.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelComando.Location = new System.Drawing.Point(80, 431);
            this.panelComando.Name = "panelComando";
            this.panelComando.Size = new System.Drawing.Size(712, 120);
            this.panelComando.TabIndex = 12;
            this.panelComando.Resize += new System.EventHandler(this.panelComando_Resize);
            // 
            // editor1
            // 
            this.editor1.BackColor = System.Drawing.SystemColors.ControlText;
            this.editor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor1.Location = new System.Drawing.Point(0, 17);
            this.editor1.Name = "editor1";
            this.editor1.Size = new System.Drawing.Size(712, 103);
            this.editor1.TabIndex = 19;
            this.editor1.EnterEscalar += new InventA.Editor.EntraEscalardel(this.EntraEscalar);
            this.editor1.EnterPoint += new InventA.Editor.Enterpointdel(this.EntraPunto);
            this.editor1.KeyP += new InventA.Editor.KeyPressdel(this.editor1_KeyP);
            // 
            // btnCerrarComandos
            // 
            this.btnCerrarComandos.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCerrarComandos.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCerrarComandos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Navy;
            this.btnCerrarComandos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCerrarComandos.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrarComandos.ForeColor = System.Drawing.Color.White;
            this.btnCerrarComandos.Location = new System.Drawing.Point(721, -1);
            this.btnCerrarComandos.Name = "btnCerrarComandos";
            this.btnCerrarComandos.Size = new System.Drawing.Size(22, 18);
            this.btnCerrarComandos.TabIndex = 18;
            this.btnCerrarComandos.Text = "X";
            this.btnCerrarComandos.UseVisualStyleBackColor = false;
            this.btnCerrarComandos.Click += new System.EventHandler(this.btnCerrarComandos_Click);
            // 
            // lblComandos
            // 
            this.lblComandos.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblComandos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblComandos.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComandos.ForeColor = System.Drawing.Color.White;
            this.lblComandos.Location = new System.Drawing.Point(0, 0);
            this.lblComandos.Margin = new System.Windows.Forms.Padding(5);
            this.lblComandos.Name = "lblComandos";
            this.lblComandos.Size = new System.Drawing.Size(712, 17);
            this.lblComandos.TabIndex = 1;
            this.lblComandos.Text = "Comandos";
            this.lblComandos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblComandos.VisibleChanged += new System.EventHandler(this.lblComandos_VisibleChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowItemReorder = true;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTituloCord,
            this.lblCoordValor});
            this.statusStrip1.Location = new System.Drawing.Point(0, 551);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(792, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblTituloCord
            // 
            this.lblTituloCord.Name = "lblTituloCord";
            this.lblTituloCord.Size = new System.Drawing.Size(71, 17);
            this.lblTituloCord.Text = "Coordenadas";
            // 
            // lblCoordValor
            // 
            this.lblCoordValor.Name = "lblCoordValor";
            this.lblCoordValor.Size = new System.Drawing.Size(39, 17);
            this.lblCoordValor.Text = "X=,Y=";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(80, 428);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(712, 3);
            this.splitter2.TabIndex = 8;
            this.splitter2.TabStop = false;
            // 
            // toolSEstandar
            // 
            this.toolSEstandar.AutoSize = false;
            this.toolSEstandar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EbtnNuevo,
            this.EbtnAbrir,
            this.EbtnSalvar,
            this.btnSalvarComo,
            this.toolStripSeparator1,
            this.EbtnCortar,
            this.EbtnCopiar,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.EbtnDesHacer,
            this.EBtnReHacer,
            this.toolStripSeparator3,
            this.EbtnVistaPrev,
            this.EbtnImprimir,
            this.toolStripSeparator4,
            this.EbtnConfiguracion,
            this.toolStripSeparator5});
            this.toolSEstandar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolSEstandar.Location = new System.Drawing.Point(0, 24);
            this.toolSEstandar.Name = "toolSEstandar";
            this.toolSEstandar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolSEstandar.Size = new System.Drawing.Size(792, 30);
            this.toolSEstandar.TabIndex = 9;
            this.toolSEstandar.Text = "Estandar";
            // 
            // EbtnNuevo
            // 
            this.EbtnNuevo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnNuevo.Image = ((System.Drawing.Image)(resources.GetObject("EbtnNuevo.Image")));
            this.EbtnNuevo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnNuevo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnNuevo.Name = "EbtnNuevo";
            this.EbtnNuevo.Size = new System.Drawing.Size(26, 27);
            this.EbtnNuevo.Text = "toolStripButton1";
            this.EbtnNuevo.Click += new System.EventHandler(this.nuevoToolStripMenuItem_Click);
            // 
            // EbtnAbrir
            // 
            this.EbtnAbrir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnAbrir.Image = ((System.Drawing.Image)(resources.GetObject("EbtnAbrir.Image")));
            this.EbtnAbrir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnAbrir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnAbrir.Name = "EbtnAbrir";
            this.EbtnAbrir.Size = new System.Drawing.Size(26, 27);
            this.EbtnAbrir.Text = "toolStripButton1";
            this.EbtnAbrir.Click += new System.EventHandler(this.abrirToolStripMenuItem_Click);
            // 
            // EbtnSalvar
            // 
            this.EbtnSalvar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("EbtnSalvar.Image")));
            this.EbtnSalvar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnSalvar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnSalvar.Name = "EbtnSalvar";
            this.EbtnSalvar.Size = new System.Drawing.Size(26, 27);
            this.EbtnSalvar.Text = "toolStripButton1";
            this.EbtnSalvar.Click += new System.EventHandler(this.guardarToolStripMenuItem_Click);
            // 
            // btnSalvarComo
            // 
            this.btnSalvarComo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSalvarComo.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvarComo.Image")));
            this.btnSalvarComo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSalvarComo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSalvarComo.Name = "btnSalvarComo";
            this.btnSalvarComo.Size = new System.Drawing.Size(26, 27);
            this.btnSalvarComo.Text = "toolStripButton1";
            this.btnSalvarComo.Click += new System.EventHandler(this.guardarComoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // EbtnCortar
            // 
            this.EbtnCortar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnCortar.Image = ((System.Drawing.Image)(resources.GetObject("EbtnCortar.Image")));
            this.EbtnCortar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnCortar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnCortar.Name = "EbtnCortar";
            this.EbtnCortar.Size = new System.Drawing.Size(26, 27);
            this.EbtnCortar.Text = "toolStripButton1";
            // 
            // EbtnCopiar
            // 
            this.EbtnCopiar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnCopiar.Image = ((System.Drawing.Image)(resources.GetObject("EbtnCopiar.Image")));
            this.EbtnCopiar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnCopiar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnCopiar.Name = "EbtnCopiar";
            this.EbtnCopiar.Size = new System.Drawing.Size(26, 27);
            this.EbtnCopiar.Text = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(26, 27);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // EbtnDesHacer
            // 
            this.EbtnDesHacer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnDesHacer.Image = ((System.Drawing.Image)(resources.GetObject("EbtnDesHacer.Image")));
            this.EbtnDesHacer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnDesHacer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnDesHacer.Name = "EbtnDesHacer";
            this.EbtnDesHacer.Size = new System.Drawing.Size(26, 27);
            this.EbtnDesHacer.Text = "toolStripButton1";
            // 
            // EBtnReHacer
            // 
            this.EBtnReHacer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EBtnReHacer.Image = ((System.Drawing.Image)(resources.GetObject("EBtnReHacer.Image")));
            this.EBtnReHacer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EBtnReHacer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EBtnReHacer.Name = "EBtnReHacer";
            this.EBtnReHacer.Size = new System.Drawing.Size(26, 27);
            this.EBtnReHacer.Text = "toolStripButton1";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // EbtnVistaPrev
            // 
            this.EbtnVistaPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnVistaPrev.Image = ((System.Drawing.Image)(resources.GetObject("EbtnVistaPrev.Image")));
            this.EbtnVistaPrev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnVistaPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnVistaPrev.Name = "EbtnVistaPrev";
            this.EbtnVistaPrev.Size = new System.Drawing.Size(26, 27);
            this.EbtnVistaPrev.Text = "toolStripButton1";
            this.EbtnVistaPrev.Click += new System.EventHandler(this.vistaPreviaToolStripMenuItem_Click);
            // 
            // EbtnImprimir
            // 
            this.EbtnImprimir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("EbtnImprimir.Image")));
            this.EbtnImprimir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnImprimir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnImprimir.Name = "EbtnImprimir";
            this.EbtnImprimir.Size = new System.Drawing.Size(26, 27);
            this.EbtnImprimir.Text = "toolStripButton1";
            this.EbtnImprimir.Click += new System.EventHandler(this.imprimirToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 30);
            // 
            // EbtnConfiguracion
            // 
            this.EbtnConfiguracion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EbtnConfiguracion.Image = ((System.Drawing.Image)(resources.GetObject("EbtnConfiguracion.Image")));
            this.EbtnConfiguracion.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EbtnConfiguracion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EbtnConfiguracion.Name = "EbtnConfiguracion";
            this.EbtnConfiguracion.Size = new System.Drawing.Size(26, 27);
            this.EbtnConfiguracion.Text = "toolStripButton3";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 30);
            // 
            // toolSDibujo
            // 
            this.toolSDibujo.AutoSize = false;
            this.toolSDibujo.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolSDibujo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tdbtnLine,
            this.toolStripSplitButton1,
            this.tdbtnArco,
            this.tdbtnParalela});
            this.toolSDibujo.Location = new System.Drawing.Point(0, 54);
            this.toolSDibujo.Name = "toolSDibujo";
            this.toolSDibujo.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolSDibujo.Size = new System.Drawing.Size(40, 497);
            this.toolSDibujo.TabIndex = 14;
            this.toolSDibujo.Text = "Dibujo";
            // 
            // tdbtnLine
            // 
            this.tdbtnLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tdbtnLine.Image = ((System.Drawing.Image)(resources.GetObject("tdbtnLine.Image")));
            this.tdbtnLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tdbtnLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tdbtnLine.Name = "tdbtnLine";
            this.tdbtnLine.Size = new System.Drawing.Size(38, 26);
            this.tdbtnLine.Text = "toolStripButton1";
            this.tdbtnLine.Click += new System.EventHandler(this.tdbtnLine_Click);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tdbtnCirculoCR,
            this.tdbtnCirculo2p,
            this.tdbtnCirculo3p,
            this.tdbtnCirculoTTR});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(38, 26);
            this.toolStripSplitButton1.Text = "toolStripSplitButton1";
            this.toolStripSplitButton1.Click += new System.EventHandler(this.tdbtnCentroRadio_Click);
            // 
            // tdbtnCirculoCR
            // 
            this.tdbtnCirculoCR.Name = "tdbtnCirculoCR";
            this.tdbtnCirculoCR.Size = new System.Drawing.Size(156, 22);
            this.tdbtnCirculoCR.Text = "Centro Radio";
            this.tdbtnCirculoCR.Click += new System.EventHandler(this.tdbtnCentroRadio_Click);
            // 
            // tdbtnCirculo2p
            // 
            this.tdbtnCirculo2p.Name = "tdbtnCirculo2p";
            this.tdbtnCirculo2p.Size = new System.Drawing.Size(156, 22);
            this.tdbtnCirculo2p.Text = "2 Puntos";
            this.tdbtnCirculo2p.Click += new System.EventHandler(this.tdbtnCirculo2p_Click);
            // 
            // tdbtnCirculo3p
            // 
            this.tdbtnCirculo3p.Name = "tdbtnCirculo3p";
            this.tdbtnCirculo3p.Size = new System.Drawing.Size(156, 22);
            this.tdbtnCirculo3p.Text = "3 Puntos";
            this.tdbtnCirculo3p.Click += new System.EventHandler(this.tdbtnCirculo3p_Click);
            // 
            // tdbtnCirculoTTR
            // 
            this.tdbtnCirculoTTR.Name = "tdbtnCirculoTTR";
            this.tdbtnCirculoTTR.Size = new System.Drawing.Size(156, 22);
            this.tdbtnCirculoTTR.Text = "Tan-Tan-Radio";
            this.tdbtnCirculoTTR.Click += new System.EventHandler(this.tdbtnCirculoTTR_Click);
            // 
            // tdbtnArco
            // 
            this.tdbtnArco.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tdbtnArco.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tdbtnArco3p});
            this.tdbtnArco.Image = ((System.Drawing.Image)(resources.GetObject("tdbtnArco.Image")));
            this.tdbtnArco.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tdbtnArco.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tdbtnArco.Name = "tdbtnArco";
            this.tdbtnArco.Size = new System.Drawing.Size(38, 26);
            this.tdbtnArco.Text = "toolStripSplitButton2";
            this.tdbtnArco.Click += new System.EventHandler(this.tdbtnArco3p_Click);
            // 
            // tdbtnArco3p
            // 
            this.tdbtnArco3p.Name = "tdbtnArco3p";
            this.tdbtnArco3p.Size = new System.Drawing.Size(127, 22);
            this.tdbtnArco3p.Text = "3 Puntos";
            this.tdbtnArco3p.Click += new System.EventHandler(this.tdbtnArco3p_Click);
            // 
            // tdbtnParalela
            // 
            this.tdbtnParalela.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tdbtnParalela.Image = ((System.Drawing.Image)(resources.GetObject("tdbtnParalela.Image")));
            this.tdbtnParalela.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tdbtnParalela.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tdbtnParalela.Name = "tdbtnParalela";
            this.tdbtnParalela.Size = new System.Drawing.Size(38, 26);
            this.tdbtnParalela.Text = "toolStripButton1";
            this.tdbtnParalela.Click += new System.EventHandler(this.tdbtnParalela_Click);
            // 
            // toolSEdicion
            // 
            this.toolSEdicion.AutoSize = false;
            this.toolSEdicion.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolSEdicion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton6,
            this.toolStripButton5,
            this.tebtnBorradoS,
            this.tebtnBorradoP,
            this.toolStripSplitButton2});
            this.toolSEdicion.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolSEdicion.Location = new System.Drawing.Point(40, 54);
            this.toolSEdicion.Name = "toolSEdicion";
            this.toolSEdicion.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolSEdicion.Size = new System.Drawing.Size(40, 497);
            this.toolSEdicion.TabIndex = 15;
            this.toolSEdicion.Text = "Edición";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(38, 26);
            this.toolStripButton6.Text = "toolStripButton6";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(38, 26);
            this.toolStripButton5.Text = "toolStripButton5";
            // 
            // tebtnBorradoS
            // 
            this.tebtnBorradoS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tebtnBorradoS.Image = ((System.Drawing.Image)(resources.GetObject("tebtnBorradoS.Image")));
            this.tebtnBorradoS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tebtnBorradoS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tebtnBorradoS.Name = "tebtnBorradoS";
            this.tebtnBorradoS.Size = new System.Drawing.Size(38, 26);
            this.tebtnBorradoS.Text = "toolStripButton7";
            this.tebtnBorradoS.Click += new System.EventHandler(this.tebtnBorradoS_Click);
            // 
            // tebtnBorradoP
            // 
            this.tebtnBorradoP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tebtnBorradoP.Image = ((System.Drawing.Image)(resources.GetObject("tebtnBorradoP.Image")));
            this.tebtnBorradoP.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tebtnBorradoP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tebtnBorradoP.Name = "tebtnBorradoP";
            this.tebtnBorradoP.Size = new System.Drawing.Size(38, 26);
            this.tebtnBorradoP.Text = "toolStripButton8";
            this.tebtnBorradoP.Click += new System.EventHandler(this.tebtnBorradoP_Click);
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiaConGiroSimpleToolStripMenuItem,
            this.copiaConGiroEnArregloToolStripMenuItem});
            this.toolStripSplitButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton2.Image")));
            this.toolStripSplitButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            this.toolStripSplitButton2.Size = new System.Drawing.Size(38, 20);
            this.toolStripSplitButton2.Text = "toolStripSplitButton2";
            // 
            // copiaConGiroSimpleToolStripMenuItem
            // 
            this.copiaConGiroSimpleToolStripMenuItem.Name = "copiaConGiroSimpleToolStripMenuItem";
            this.copiaConGiroSimpleToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.copiaConGiroSimpleToolStripMenuItem.Text = "Copia con giro simple";
            this.copiaConGiroSimpleToolStripMenuItem.Click += new System.EventHandler(this.copiaConGiroSimpleToolStripMenuItem_Click);
            // 
            // copiaConGiroEnArregloToolStripMenuItem
            // 
            this.copiaConGiroEnArregloToolStripMenuItem.Name = "copiaConGiroEnArregloToolStripMenuItem";
            this.copiaConGiroEnArregloToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.copiaConGiroEnArregloToolStripMenuItem.Text = "Copia con giro en Arreglo";
            this.copiaConGiroEnArregloToolStripMenuItem.Click += new System.EventHandler(this.copiaConGiroEnArregloToolStripMenuItem_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archivoToolStripMenuItem,
            this.ediciónToolStripMenuItem,
            this.verToolStripMenuItem,
            this.lienzoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.Stretch = false;
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // archivoToolStripMenuItem
            // 
            this.archivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuevoToolStripMenuItem,
            this.abrirToolStripMenuItem,
            this.guardarToolStripMenuItem,
            this.guardarComoToolStripMenuItem,
            this.vistaPreviaToolStripMenuItem,
            this.imprimirToolStripMenuItem});
            this.archivoToolStripMenuItem.Name = "archivoToolStripMenuItem";
            this.archivoToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.archivoToolStripMenuItem.Text = "Archivo";
            // 
            // nuevoToolStripMenuItem
            // 
            this.nuevoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("nuevoToolStripMenuItem.Image")));
            this.nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
            this.nuevoToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.nuevoToolStripMenuItem.Text = "Nuevo";
            this.nuevoToolStripMenuItem.Click += new System.EventHandler(this.nuevoToolStripMenuItem_Click);
            // 
            // abrirToolStripMenuItem
            // 
            this.abrirToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("abrirToolStripMenuItem.Image")));
            this.abrirToolStripMenuItem.Name = "abrirToolStripMenuItem";
            this.abrirToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.abrirToolStripMenuItem.Text = "Abrir";
            this.abrirToolStripMenuItem.Click += new System.EventHandler(this.abrirToolStripMenuItem_Click);
            // 
            // guardarToolStripMenuItem
            // 
            this.guardarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("guardarToolStripMenuItem.Image")));
            this.guardarToolStripMenuItem.Name = "guardarToolStripMenuItem";
            this.guardarToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.guardarToolStripMenuItem.Text = "Guardar";
            this.guardarToolStripMenuItem.Click += new System.EventHandler(this.guardarToolStripMenuItem_Click);
            // 
            // guardarComoToolStripMenuItem
            // 
            this.guardarComoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("guardarComoToolStripMenuItem.Image")));
            this.guardarComoToolStripMenuItem.Name = "guardarComoToolStripMenuItem";
            this.guardarComoToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.guardarComoToolStripMenuItem.Text = "Guardar Como";
            this.guardarComoToolStripMenuItem.Click += new System.EventHandler(this.guardarComoToolStripMenuItem_Click);
            // 
            // vistaPreviaToolStripMenuItem
            // 
            this.vistaPreviaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("vistaPreviaToolStripMenuItem.Image")));
            this.vistaPreviaToolStripMenuItem.Name = "vistaPreviaToolStripMenuItem";
            this.vistaPreviaToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.vistaPreviaToolStripMenuItem.Text = "Vista Previa";
            this.vistaPreviaToolStripMenuItem.Click += new System.EventHandler(this.vistaPreviaToolStripMenuItem_Click);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("imprimirToolStripMenuItem.Image")));
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.imprimirToolStripMenuItem.Text = "Imprimir";
            this.imprimirToolStripMenuItem.Click += new System.EventHandler(this.imprimirToolStripMenuItem_Click);
            // 
            // ediciónToolStripMenuItem
            // 
            this.ediciónToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cortarToolStripMenuItem,
            this.copiarToolStripMenuItem,
            this.pegarToolStripMenuItem});
            this.ediciónToolStripMenuItem.Name = "ediciónToolStripMenuItem";
            this.ediciónToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.ediciónToolStripMenuItem.Text = "Edición";
            // 
            // cortarToolStripMenuItem
            // 
            this.cortarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cortarToolStripMenuItem.Image")));
            this.cortarToolStripMenuItem.Name = "cortarToolStripMenuItem";
            this.cortarToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cortarToolStripMenuItem.Text = "Cortar";
            // 
            // copiarToolStripMenuItem
            // 
            this.copiarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copiarToolStripMenuItem.Image")));
            this.copiarToolStripMenuItem.Name = "copiarToolStripMenuItem";
            this.copiarToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.copiarToolStripMenuItem.Text = "Copiar";
            // 
            // pegarToolStripMenuItem
            // 
            this.pegarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pegarToolStripMenuItem.Image")));
            this.pegarToolStripMenuItem.Name = "pegarToolStripMenuItem";
            this.pegarToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.pegarToolStripMenuItem.Text = "Pegar";
            // 
            // verToolStripMenuItem
            // 
            this.verToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridToolStripMenuItem,
            this.barraHerramientasToolStripMenuItem});
            this.verToolStripMenuItem.Name = "verToolStripMenuItem";
            this.verToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.verToolStripMenuItem.Text = "Ver";
            // 
            // gridToolStripMenuItem
            // 
            this.gridToolStripMenuItem.Checked = true;
            this.gridToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.gridToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("gridToolStripMenuItem.Image")));
            this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
            this.gridToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.gridToolStripMenuItem.Text = "Grid";
            this.gridToolStripMenuItem.Click += new System.EventHandler(this.gridToolStripMenuItem_Click);
            // 
            // barraHerramientasToolStripMenuItem
            // 
            this.barraHerramientasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.capasToolStripMenuItem,
            this.comandosToolStripMenuItem,
            this.estandarToolStripMenuItem,
            this.dibujoToolStripMenuItem,
            this.barraEdicionToolStripMenuItem});
            this.barraHerramientasToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("barraHerramientasToolStripMenuItem.Image")));
            this.barraHerramientasToolStripMenuItem.Name = "barraHerramientasToolStripMenuItem";
            this.barraHerramientasToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.barraHerramientasToolStripMenuItem.Text = "Barra Herramientas";
            // 
            // capasToolStripMenuItem
            // 
            this.capasToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("capasToolStripMenuItem.Image")));
            this.capasToolStripMenuItem.Name = "capasToolStripMenuItem";
            this.capasToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.capasToolStripMenuItem.Tag = "0";
            this.capasToolStripMenuItem.Text = "Capas";
            this.capasToolStripMenuItem.Click += new System.EventHandler(this.MostrarHerramienta);
            // 
            // comandosToolStripMenuItem
            // 
            this.comandosToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("comandosToolStripMenuItem.Image")));
            this.comandosToolStripMenuItem.Name = "comandosToolStripMenuItem";
            this.comandosToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.comandosToolStripMenuItem.Tag = "1";
            this.comandosToolStripMenuItem.Text = "Comandos";
            this.comandosToolStripMenuItem.Click += new System.EventHandler(this.MostrarHerramienta);
            // 
            // estandarToolStripMenuItem
            // 
            this.estandarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("estandarToolStripMenuItem.Image")));
            this.estandarToolStripMenuItem.Name = "estandarToolStripMenuItem";
            this.estandarToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.estandarToolStripMenuItem.Tag = "2";
            this.estandarToolStripMenuItem.Text = "Estandar";
            this.estandarToolStripMenuItem.Click += new System.EventHandler(this.MostrarHerramienta);
            // 
            // dibujoToolStripMenuItem
            // 
            this.dibujoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dibujoToolStripMenuItem.Image")));
            this.dibujoToolStripMenuItem.Name = "dibujoToolStripMenuItem";
            this.dibujoToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.dibujoToolStripMenuItem.Tag = "3";
            this.dibujoToolStripMenuItem.Text = "Dibujo";
            this.dibujoToolStripMenuItem.Click += new System.EventHandler(this.MostrarHerramienta);
            // 
            // barraEdicionToolStripMenuItem
            // 
            this.barraEdicionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("barraEdicionToolStripMenuItem.Image")));
            this.barraEdicionToolStripMenuItem.Name = "barraEdicionToolStripMenuItem";
            this.barraEdicionToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.barraEdicionToolStripMenuItem.Tag = "4";
            this.barraEdicionToolStripMenuItem.Text = "Edición";
            this.barraEdicionToolStripMenuItem.Click += new System.EventHandler(this.MostrarHerramienta);
            // 
            // lienzoToolStripMenuItem
            // 
            this.lienzoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.zoomToolStripMenuItem,
            this.ajustePaginaToolStripMenuItem});
            this.lienzoToolStripMenuItem.Name = "lienzoToolStripMenuItem";
            this.lienzoToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.lienzoToolStripMenuItem.Text = "Lienzo";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomInToolStripMenuItem.Image")));
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom Acercar";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomOutToolStripMenuItem.Image")));
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Alejar";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.zoomToolStripMenuItem.Text = "Zoom";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem2.Text = "10%";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem3.Text = "20%";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem4.Text = "40%";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem5.Text = "60%";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem6.Text = "80%";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem7.Text = "100%";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem8.Text = "200%";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem9.Text = "300%";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItem10.Text = "400%";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.zoomPorcentaje_Click);
            // 
            // ajustePaginaToolStripMenuItem
            // 
            this.ajustePaginaToolStripMenuItem.Name = "ajustePaginaToolStripMenuItem";
            this.ajustePaginaToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.ajustePaginaToolStripMenuItem.Text = "Ajuste Pagina";
            this.ajustePaginaToolStripMenuItem.Click += new System.EventHandler(this.ajustePaginaToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelCapas);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panelComando);
            this.Controls.Add(this.toolSEdicion);
            this.Controls.Add(this.toolSDibujo);
            this.Controls.Add(this.toolSEstandar);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.Text = "InventA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Main_Load);
            this.panelCapas.ResumeLayout(false);
            this.PanelCapasIn.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbGrid.ResumeLayout(false);
            this.gbGrid.PerformLayout();
            this.panelComando.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolSEstandar.ResumeLayout(false);
            this.toolSEstandar.PerformLayout();
            this.toolSDibujo.ResumeLayout(false);
            this.toolSDibujo.PerformLayout();
            this.toolSEdicion.ResumeLayout(false);
            this.toolSEdicion.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Restores the window's layout after one of the five attached controls is docked. WinForms
		/// lays out docked controls in reverse z-order, so the controls sent to the back take the
		/// outermost edges. This keeps the menu at the top and the status bar at the bottom outside
		/// the panels and toolbars.
		/// </summary>
		private void floaty_Docking(object sender, System.EventArgs e)
		{
			this.statusStrip1.SendToBack();
			this.menuStrip1.SendToBack();
			this.BringToFront();

			ControlExtenders.Floaty f = (ControlExtenders.Floaty) sender;

			// Toolbars are recognised by their Name string as set in InitializeComponent. Renaming
			// one in the designer silently skips this block for it.
			if (f.DockState.Container.Name == "toolSDibujo"
				|| f.DockState.Container.Name == "toolSEdicion"
				|| f.DockState.Container.Name =="toolSEstandar"){

				System.Windows.Forms.ToolStrip t = 
					(System.Windows.Forms.ToolStrip) f.DockState.Container;

				// Docking at the left or right edge makes the toolbar a 40 px wide vertical
				// column. BringToFront puts it inside the other docked controls.
				if (f.DockState.OrgDockStyle == System.Windows.Forms.DockStyle.Left
					|| f.DockState.OrgDockStyle == System.Windows.Forms.DockStyle.Right){

					t.BringToFront();
					t.Width = 40;
					t.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
				}

				// Docking at the top or bottom makes the toolbar a 40 px high horizontal strip.
				// SendToBack moves it to the outer edge.
				if (f.DockState.OrgDockStyle == System.Windows.Forms.DockStyle.Top
					|| f.DockState.OrgDockStyle == System.Windows.Forms.DockStyle.Bottom){

					t.SendToBack();
					t.Height = 40;
					t.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
					
				}
			}

			// Repeated because the SendToBack just above would otherwise leave the toolbar outside
			// the menu and status bar.
			this.statusStrip1.SendToBack();
			this.menuStrip1.SendToBack();
			this.BringToFront();
			return;
		}

		/// <summary>
		/// Keeps the panel's X button shown only while its header label is visible.
		/// </summary>
		private void lblComandos_VisibleChanged(object sender, EventArgs e)
		{
			this.btnCerrarComandos.Visible = this.lblComandos.Visible;
		}

		private void lblCapas_VisibleChanged(object sender, EventArgs e)
		{
			this.btnCerrarCapas.Visible = this.lblCapas.Visible;			
		}

		/// <summary>
		/// Keeps the 22 px close button at the right edge. For example, a 181 px wide panel puts it
		/// at Left 163, so 4 px of the button extend past the edge.
		/// </summary>
		private void panelCapas_Resize(object sender, System.EventArgs e)
		{
			this.btnCerrarCapas.Left = this.panelCapas.Width - 18;
		}

		private void panelComando_Resize(object sender, System.EventArgs e)
		{
			this.btnCerrarComandos.Left = this.panelComando.Width - 18;		
		}

		/// <summary>
		/// Hidden through the dock extender rather than with Visible, so that dockExtender.Show in
		/// MostrarHerramienta can bring the panel back.
		/// </summary>
		private void btnCerrarComandos_Click(object sender, System.EventArgs e)
		{
			 
			this.dockExtender.Hide(this.panelComando);	
			
		}

		private void btnCerrarCapas_Click(object sender, System.EventArgs e)
		{
			this.dockExtender.Hide(this.panelCapas);			
		}	


		/// <summary>
		/// Shared Click handler of the five Barra Herramientas items. The designer sets their Tag
		/// to the strings "0" to "4", and the number picks the control to show again. Any other
		/// number does nothing. A non-numeric Tag throws in Convert.ToInt32.
		/// </summary>
		private void MostrarHerramienta(object sender, System.EventArgs e)
		{
			
			System.Windows.Forms.ToolStripMenuItem  item2 = (System.Windows.Forms.ToolStripMenuItem) sender;
			
			

			switch (System.Convert.ToInt32(item2.Tag))
			{
					
				
				case 0: this.dockExtender.Show(this.panelCapas);
					break;

				case 1: this.dockExtender.Show(this.panelComando);
					break;

				case 2: this.dockExtender.Show(this.toolSEstandar);
					break;

				case 3: this.dockExtender.Show(this.toolSDibujo);
					break;
				case 4: this.dockExtender.Show(this.toolSEdicion);
					break;
							  


			}

		

		}

		/// <summary>
		/// Forwards each key character to the active tool. The character is dropped when no drawing
		/// is open or no tool is loaded.
		/// </summary>
		private void editor1_KeyP(char C)
		{
			if (frmactual != null)
			{
				if (frmactual.ctrCadLienzo1.HerrActual  != null)
					frmactual.ctrCadLienzo1.HerrActual.KeyP(C);
			}
		}

		/// <summary>
		/// Forwards a number typed on the command line to the active tool through the canvas's
		/// InsertEscalarHerr. It is ignored when no tool is loaded.
		/// </summary>
		private void EntraEscalar(float valor)
		{
			if (frmactual != null)
			{
				if (frmactual.ctrCadLienzo1.HerrActual  != null)
				{
					frmactual.ctrCadLienzo1.InsertEscalarHerr(valor);
				}
			}
		}

		private void EntraPunto(PointF p)
		{
			if (frmactual != null)
			{
				if (frmactual.ctrCadLienzo1.HerrActual != null)
					frmactual.ctrCadLienzo1.InsertaPuntoHerr(p,2);
			}
		}


		/// <summary>
		/// The partial-erase tool is given the converter, layer list, reference list and canvas
		/// before CargaHerramienta is called. The simple erase tool below gets the same objects
		/// except the reference list.
		/// </summary>
		private void tebtnBorradoP_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrBorrarParcial herr = new ctrHerrBorrarParcial();
				herr.Conv = frmactual.ctrCadLienzo1.Conv;
				herr.lstCapas = frmactual.ctrCadLienzo1.lstCapas;
				herr.LReferencia = frmactual.ctrCadLienzo1.LReferencias;
				herr.Cadl = frmactual.ctrCadLienzo1;
				frmactual.CargaHerramienta(herr);
			}
		}

		/// <summary>
		/// Opens the Nuevo dialog modally with a numbered title. The dialog receives this form
		/// through Tag.
		/// </summary>
		private void nuevoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Nuevo tmpform=new Nuevo();
			

			tmpform.Text = "Nuevo" + BuscaUltimoFormCont();
            tmpform.Tag = this;
            tmpform.ShowDialog();
		}

		/// <summary>
		/// Returns one more than the highest number found after a "DOCUMENTO" prefix in the MDI
		/// child titles, compared without case, or 1 if there is none. For example, children
		/// "Documento3" and "documento7" give 8. A bare "Documento" is skipped by the length test.
		/// "DocumentoX" fails to parse and is ignored. Numbers below the current Siguiente, such as
		/// -2, change nothing.
		/// </summary>
		private int BuscaUltimoFormCont()
		{
			int Siguiente = 1;
			int contador;
			
			
			System.Windows.Forms.Form[] tmpform =MdiChildren;  //All current MDI child Forms 
			foreach(System.Windows.Forms.Form f in tmpform) 
			{ 
				string titulo = f.Text;
                if (titulo.Length > 9)
                {
                    if (titulo.Substring(0, 9).ToUpper() == "DOCUMENTO")
                    {
                        try
                        {
                            contador = Convert.ToInt32(titulo.Substring(9));
                            if (contador >= Siguiente) Siguiente = contador + 1;
                        }
                        catch { }
                    }
                }
			}
			return Siguiente;
		}

		/// <summary>
		/// Runs on every keystroke. Text that does not parse as a number in the current culture,
		/// such as an empty box, is swallowed, and the canvas keeps its previous Grid.
		/// </summary>
		private void txtGrid_TextChanged(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				
				try
				{
					float nuevoGrid = (float) System.Convert.ToDouble(txtGrid.Text);
					frmactual.ctrCadLienzo1.Grid = nuevoGrid;				
					
				}
				catch {}
			}
		}

		/// <summary>
		/// The canvas needs Redibuja set to true as well as Invalidate to draw the grid again. Any
		/// exception from the canvas is swallowed.
		/// </summary>
		private void chkMostrarGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{		
				try
				{
					frmactual.ctrCadLienzo1.MostrarGrid = chkMostrarGrid.Checked;
					frmactual.ctrCadLienzo1.Redibuja = true;
					frmactual.ctrCadLienzo1.Invalidate();
				}
				catch {}
			}
		}

		/// <summary>
		/// The line tool is passed to CargaHerramienta without being given the converter, layers or
		/// canvas.
		/// </summary>
		private void tdbtnLine_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrLinea linea =new CADLienzo.ctrHerrLinea();
				frmactual.CargaHerramienta(linea);
			}
		}

		private void chkAjustaGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				frmactual.ctrCadLienzo1.AjusteGrid = chkAjustaGrid.Checked;
			}
		}

		/// <summary>
		/// Bound to both the circle split button and its "Centro Radio" item, so a click on the
		/// button face starts a centre-radius circle.
		/// </summary>
		private void tdbtnCentroRadio_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrCirculoPR herr = new ctrHerrCirculoPR();
				frmactual.CargaHerramienta(herr);
			}
		}

		private void tdbtnCirculo2p_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrCirculo2P  herr = new ctrHerrCirculo2P();
				frmactual.CargaHerramienta(herr);
			}
		}

		private void tdbtnCirculo3p_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrCirculo3P  herr = new ctrHerrCirculo3P();
				frmactual.CargaHerramienta(herr);
			}
		}

		/// <summary>
		/// Bound to both the arc split button and its only item, "3 Puntos".
		/// </summary>
		private void tdbtnArco3p_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrArco3P herr = new ctrHerrArco3P();
				frmactual.CargaHerramienta(herr);
			}
		}

		private void tebtnBorradoS_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrBorrar herr = new ctrHerrBorrar();
				herr.Conv = frmactual.ctrCadLienzo1.Conv;
				herr.lstCapas = frmactual.ctrCadLienzo1.lstCapas;				
				herr.Cadl = frmactual.ctrCadLienzo1;
				frmactual.CargaHerramienta(herr);			
			}
		}

		/// <summary>
		/// A drawing that is not yet marked as saved asks for a file name, and cancelling the
		/// dialog saves nothing. After a successful save, the file name stored on the form is
		/// reused.
		/// </summary>
		private void guardarToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string NombreArchivo;
			
			if (frmactual != null)
			{
				if (!frmactual.Salvado)
				{
					saveFileDialog1.Filter = "(*.jcd) Archivo JCAD | *.jcd";
					DialogResult result=saveFileDialog1.ShowDialog();
					if (result!=DialogResult.OK) return ;
					NombreArchivo= saveFileDialog1.FileName;
				}
				else NombreArchivo = frmactual.NombreArchivo;

				// Salvado, NombreArchivo and the title change only after SalvarXML returns. If the
				// save fails, a message is shown and the form's saved state stays as it was.
				try
				{
					frmactual.ctrCadLienzo1.SalvarXML(NombreArchivo);
					frmactual.Salvado = true;
					frmactual.NombreArchivo = NombreArchivo;
					frmactual.Text = NombreArchivo;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Always opens the file in a new child form, which becomes frmactual. The grid settings
		/// are copied from the side panel, and the layer panel is rebuilt from the loaded layers.
		/// If any step throws, a message is shown and the later steps are skipped. For example,
		/// when LoadFromXML fails, frmactual and the layer panel stay on the previous drawing.
		/// </summary>
		private void abrirToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            openFileDialog1.Filter = "(*.jcd) Archivo JCAD | *.jcd";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                string NombreArchivo = openFileDialog1.FileName;
                if (File.Exists(NombreArchivo))
                {
                    try
                    {
                        FrmLienzo frm = new FrmLienzo();
                        frm.MdiParent = this;
                        frm.ctrCadLienzo1.LoadFromXML(NombreArchivo);
                        frm.ctrCadLienzo1.AjusteGrid = chkAjustaGrid.Checked;
                        frm.ctrCadLienzo1.MostrarGrid = chkMostrarGrid.Checked;
                        frm.Salvado = true;
                        frm.NombreArchivo = NombreArchivo;
                        frm.Text = NombreArchivo;
                        // A grid size box that does not parse leaves the grid value produced by
                        // LoadFromXML.
                        try
                        {
                            frm.ctrCadLienzo1.Grid = Convert.ToDouble(txtGrid.Text);
                        }
                        catch {}
                        frmactual = frm;
                        frm.WindowState = FormWindowState.Maximized;
                        frm.Show();
                        // Clearing first removes the previous drawing's layers. Setting cadlienzo
                        // makes the panel act on the new canvas.
                        ctrCapas1.Clear();
                        ctrCapas1.cadlienzo = frm.ctrCadLienzo1;
                        foreach (CADLienzo.objCapa capa in frmactual.ctrCadLienzo1.lstCapas)
                        {
                            ctrCapas1.AddCapa(capa.IDCapa, capa.Nombre, capa.visible, capa.activa, capa.color, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
		}


		/// <summary>
		/// Unlike Guardar, this always asks for a file name, even when the drawing already has one.
		/// </summary>
		private void guardarComoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
                string NombreArchivo;

                saveFileDialog1.Filter = "(*.jcd) Archivo JCAD | *.jcd";
                DialogResult result = saveFileDialog1.ShowDialog();
                if (result != DialogResult.OK) return;
                NombreArchivo = saveFileDialog1.FileName;

                try
                {
					frmactual.ctrCadLienzo1.SalvarXML(NombreArchivo);
					frmactual.Salvado = true;
					frmactual.NombreArchivo = NombreArchivo;
					frmactual.Text = NombreArchivo;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Does nothing without an open drawing. Cancelling the printer dialog prints nothing.
		/// printDocument1 draws through printDocument1_PrintPage.
		/// </summary>
		private void imprimirToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual == null) return;
			DialogResult result = printDialog1.ShowDialog();

			// If the result is OK then print the document.
			if (result==DialogResult.OK) 
			{
				printDocument1.PrinterSettings = printDialog1.PrinterSettings;
				printDocument1.PrintController = new StandardPrintController(); // la vista previa de Mono deja su controlador
				printDocument1.Print(); 
			}
		}

		/// <summary>
		/// Expects frmactual to be set, which the print and preview commands check before starting.
		/// The drawing is rendered at zoom 100 so that Conv maps it at full scale, and the zoom
		/// read from Conv.Zoom is then restored. HasMorePages is left false, so each print job has
		/// one page.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			int ZoomActual = frmactual.ctrCadLienzo1.Conv.Zoom;
			frmactual.ctrCadLienzo1.Zoom=100;
			frmactual.ctrCadLienzo1.lstCapas.Dibuja(e.Graphics ,frmactual.ctrCadLienzo1.Conv,true);
			frmactual.ctrCadLienzo1.Zoom=ZoomActual;
		}

		/// <summary>
		/// The preview dialog is bound to printDocument1 in InitializeComponent, so the preview
		/// uses the same PrintPage drawing.
		/// </summary>
		private void vistaPreviaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual == null) return;
			printPreviewDialog1.ShowDialog();  
		}

		/// <summary>
		/// Setting Checked raises chkMostrarGrid_CheckedChanged, which applies the same settings to
		/// the canvas. The block below repeats them.
		/// </summary>
		private void gridToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            chkMostrarGrid.Checked = !chkMostrarGrid.Checked;
            if (frmactual != null)
			{		
				try
				{
					frmactual.ctrCadLienzo1.MostrarGrid = chkMostrarGrid.Checked;
					frmactual.ctrCadLienzo1.Redibuja = true;
					frmactual.ctrCadLienzo1.Invalidate();
				}
				catch {}
			}
		}
    

		/// <summary>
		/// Steps by 10 at zoom 10 or more, and by 1 below that. The two tests run in order on the
		/// updated value: 9 becomes 10 with no second step, and 100 becomes 110.
		/// </summary>
		private void zoomInToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
           
			if (frmactual != null)
			{
				if (frmactual.ctrCadLienzo1.Zoom >= 10)
					frmactual.ctrCadLienzo1.Zoom = frmactual.ctrCadLienzo1.Zoom +10;
				if (frmactual.ctrCadLienzo1.Zoom < 10) 
					frmactual.ctrCadLienzo1.Zoom = frmactual.ctrCadLienzo1.Zoom +1;			
			}
		}

		/// <summary>
		/// Zoom never goes below 1. The two tests run in order on the updated value: 10 gives 9,
		/// and 2 gives 1. Any value above 10 drops by 10, so 15 gives 5 and 20 gives 10.
		/// </summary>
		private void zoomOutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				if (frmactual.ctrCadLienzo1.Zoom <= 1) return;
				if (frmactual.ctrCadLienzo1.Zoom <= 10) 
					frmactual.ctrCadLienzo1.Zoom = frmactual.ctrCadLienzo1.Zoom -1;
				if (frmactual.ctrCadLienzo1.Zoom > 10) 
					frmactual.ctrCadLienzo1.Zoom = frmactual.ctrCadLienzo1.Zoom -10;
			}
		}
       
		/// <summary>
		/// Shared by the nine percentage items. The value comes from the item's text, so "40%" sets
		/// Zoom to 40.
		/// </summary>
		private void zoomPorcentaje_Click(object sender, System.EventArgs e)
		{
			 ToolStripMenuItem item =(ToolStripMenuItem) sender;
			if (frmactual != null)
			{
                frmactual.ctrCadLienzo1.Zoom = Convert.ToInt32(item.Text.Replace("%", ""));
			}		
		}
       
		/// <summary>
		/// Picks the largest zoom at which the whole page fits inside the canvas. RADIO doubles the
		/// minimum margin so that both sides are subtracted. Zoom is reset to 100 first, so the
		/// Conv conversions give the page size in pixels at 100%.
		/// </summary>
		private void ajustePaginaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual == null) return;
            double RADIO = 2;
			double AltoPagina = frmactual.ctrCadLienzo1.AltoPaginaWorld;
			double AnchoPagina = frmactual.ctrCadLienzo1.AnchoPaginaWorld;

           
            double TamAltoLienzo = frmactual.ctrCadLienzo1.ClientSize.Height - frmactual.ctrCadLienzo1.minAltoMargenPixeles * RADIO;
            double TamAnchoLienzo = frmactual.ctrCadLienzo1.ClientSize.Width - frmactual.ctrCadLienzo1.minAnchoMargenPixeles * RADIO;
			frmactual.ctrCadLienzo1.Zoom=100;

			// The fitting percentage for height. For example, a 600 px client height with a 20 px
			// margin leaves 560 px. A page 700 px high at 100% then gives 560 / 700 × 100 = 80.
			int ZoomAlto = Convert.ToInt32(TamAltoLienzo/ frmactual.ctrCadLienzo1.Conv.ConvertAltoToPagina(AltoPagina)*100);
            
			if (ZoomAlto<1) ZoomAlto = 1;
			int ZoomAncho = Convert.ToInt32(TamAnchoLienzo  / frmactual.ctrCadLienzo1.Conv.ConvertAnchoToPagina(AnchoPagina)*100);
			if (ZoomAncho<1) ZoomAncho = 1;
            
			// The smaller of the two values is used, so the page fits in both directions. With a
			// width result of 152 and a height result of 80, Zoom becomes 80.
			frmactual.ctrCadLienzo1.Zoom = (ZoomAlto > ZoomAncho?ZoomAncho:ZoomAlto);
		}

		/// <summary>
		/// Parallel tool. Like the partial erase tool, it gets the converter, layers and canvas
		/// before it is loaded.
		/// </summary>
		private void tdbtnParalela_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				CADLienzo.ctrHerrParalela herr =new ctrHerrParalela();
				herr.Conv=frmactual.ctrCadLienzo1.Conv;
				herr.lstCapas = frmactual.ctrCadLienzo1.lstCapas;
				herr.Cadl = frmactual.ctrCadLienzo1;
				frmactual.CargaHerramienta(herr);
			}
		}

		/// <summary>
		/// Empty handler. Each menu command is handled by its own item's Click event.
		/// </summary>
		private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		
		}

		/// <summary>
		/// Tangent-tangent-radius circle tool, wired the same way as the parallel tool.
		/// </summary>
		private void tdbtnCirculoTTR_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				ctrHerrCirculoTTR herr = new ctrHerrCirculoTTR();
				herr.Conv=frmactual.ctrCadLienzo1.Conv;
				herr.lstCapas = frmactual.ctrCadLienzo1.lstCapas;
				herr.Cadl = frmactual.ctrCadLienzo1;
				frmactual.CargaHerramienta(herr);				
			}
		}

		/// <summary>
		/// Both rotated-copy tools get the converter, layer list and canvas before
		/// CargaHerramienta.
		/// </summary>
		private void copiaConGiroSimpleToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				ctrHerrCopiaGiroSimple herr = new ctrHerrCopiaGiroSimple();
				herr.Conv=frmactual.ctrCadLienzo1.Conv;
				herr.lstCapas = frmactual.ctrCadLienzo1.lstCapas;
				herr.Cadl = frmactual.ctrCadLienzo1;
				frmactual.CargaHerramienta(herr);
			}		
		}

		private void copiaConGiroEnArregloToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (frmactual != null)
			{
				ctrHerrCopiaGiroArreglo herr = new ctrHerrCopiaGiroArreglo();
				herr.Conv=frmactual.ctrCadLienzo1.Conv;
				herr.lstCapas = frmactual.ctrCadLienzo1.lstCapas;
				herr.Cadl = frmactual.ctrCadLienzo1;
				frmactual.CargaHerramienta(herr);
			}
		}
 	}
}
