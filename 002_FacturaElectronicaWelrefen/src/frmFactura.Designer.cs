namespace FacturaElectronicaWelrefen
{
    partial class frmFactura
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactura));
            this.reportViewerFactura = new Microsoft.Reporting.WinForms.ReportViewer();
            this.pictImprimir = new System.Windows.Forms.PictureBox();
            this.btn_config = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictImprimir)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewerFactura
            // 
            this.reportViewerFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportViewerFactura.LocalReport.ReportEmbeddedResource = "FacturaElectronicaWelrefen.FacturaAFIP.rdlc";
            this.reportViewerFactura.Location = new System.Drawing.Point(0, 101);
            this.reportViewerFactura.Name = "reportViewerFactura";
            this.reportViewerFactura.Size = new System.Drawing.Size(789, 556);
            this.reportViewerFactura.TabIndex = 0;
            // 
            // pictImprimir
            // 
            this.pictImprimir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictImprimir.Image = ((System.Drawing.Image)(resources.GetObject("pictImprimir.Image")));
            this.pictImprimir.Location = new System.Drawing.Point(12, 12);
            this.pictImprimir.Name = "pictImprimir";
            this.pictImprimir.Size = new System.Drawing.Size(88, 83);
            this.pictImprimir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictImprimir.TabIndex = 1;
            this.pictImprimir.TabStop = false;
            this.pictImprimir.Click += new System.EventHandler(this.pictImprimir_Click);
            // 
            // btn_config
            // 
            this.btn_config.Location = new System.Drawing.Point(591, 32);
            this.btn_config.Name = "btn_config";
            this.btn_config.Size = new System.Drawing.Size(87, 36);
            this.btn_config.TabIndex = 3;
            this.btn_config.Text = "Configuracion";
            this.btn_config.UseVisualStyleBackColor = true;
            this.btn_config.Click += new System.EventHandler(this.btn_config_Click);
            // 
            // frmFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(789, 658);
            this.Controls.Add(this.btn_config);
            this.Controls.Add(this.pictImprimir);
            this.Controls.Add(this.reportViewerFactura);
            this.Name = "frmFactura";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Factura";
            this.Load += new System.EventHandler(this.frmFactura_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictImprimir)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewerFactura;
        private System.Windows.Forms.PictureBox pictImprimir;
        private System.Windows.Forms.Button btn_config;
    }
}
