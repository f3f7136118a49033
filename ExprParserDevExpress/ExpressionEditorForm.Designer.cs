namespace ExprParserDevExpress {
    partial class ExpressionEditorForm {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.fecCondition = new DevExpress.DataAccess.UI.FilterEditorControl();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fecCondition
            // 
            this.fecCondition.ActiveView = DevExpress.XtraFilterEditor.FilterEditorActiveView.Text;
            this.fecCondition.AppearanceEmptyValueColor = System.Drawing.Color.Empty;
            this.fecCondition.AppearanceFieldNameColor = System.Drawing.Color.Empty;
            this.fecCondition.AppearanceGroupOperatorColor = System.Drawing.Color.Empty;
            this.fecCondition.AppearanceOperatorColor = System.Drawing.Color.Empty;
            this.fecCondition.AppearanceValueColor = System.Drawing.Color.Empty;
            this.fecCondition.IsModified = false;
            this.fecCondition.Location = new System.Drawing.Point(13, 13);
            this.fecCondition.Name = "fecCondition";
            this.fecCondition.Size = new System.Drawing.Size(408, 287);
            this.fecCondition.TabIndex = 0;
            this.fecCondition.Text = "Filter bearbeiten";
            this.fecCondition.UseMenuForOperandsAndOperators = false;
            this.fecCondition.SizeChanged += new System.EventHandler(this.fecCondition_SizeChanged);
            this.fecCondition.Layout += new System.Windows.Forms.LayoutEventHandler(this.fecCondition_Layout);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(301, 319);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(51, 319);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExpressionEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 354);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.fecCondition);
            this.Name = "ExpressionEditorForm";
            this.Text = "Filter bearbeiten";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.DataAccess.UI.FilterEditorControl fecCondition;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
