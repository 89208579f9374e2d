using System;
using System.Drawing;
using System.Windows.Forms;

namespace CADLienzo {
	partial class CtrCadLienzo {
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			if(disposing && lienzo != null)
				lienzo.Dispose();
			base.Dispose(disposing);
		}

		#region CtrCadLienzo

		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // CtrCadLienzo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DoubleBuffered = true;
            this.Name = "CtrCadLienzo";
            this.Size = new System.Drawing.Size(611, 444);
            this.Load += new System.EventHandler(this.CtrCadLienzo_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CtrCadLienzo_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CtrCadLienzo_MouseClick);
            this.Resize += new System.EventHandler(this.CtrCadLienzo_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CtrCadLienzo_Paint);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
