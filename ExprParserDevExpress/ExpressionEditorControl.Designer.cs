namespace ExprParserDevExpress {
    partial class ExpressionEditorControl {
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.tbFilterCondition = new System.Windows.Forms.TextBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbFilterCondition
            // 
            this.tbFilterCondition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbFilterCondition.Location = new System.Drawing.Point(0, 4);
            this.tbFilterCondition.Name = "tbFilterCondition";
            this.tbFilterCondition.Size = new System.Drawing.Size(290, 20);
            this.tbFilterCondition.TabIndex = 0;
            this.tbFilterCondition.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbFilterCondition_MouseClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.Location = new System.Drawing.Point(293, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(26, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // ExpressionEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.tbFilterCondition);
            this.Name = "ExpressionEditorControl";
            this.Size = new System.Drawing.Size(319, 30);
            this.Load += new System.EventHandler(this.ExpressionEditorControl_Load);
            this.SizeChanged += new System.EventHandler(this.ExpressionEditorControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbFilterCondition;
        private System.Windows.Forms.Button btnEdit;
    }
}
