/*
 * Single-line filter condition field with a "..." button that opens ExpressionEditorForm for
 * visual editing. The text box holds the condition in ExprAST text form; it is translated to
 * DevExpress criteria syntax before the dialog opens and back again after OK. The text box starts
 * read-only, and with allowUnreadonly set a Shift+click unlocks it, while closing the dialog locks
 * it again.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using ExprParser;

namespace ExprParserDevExpress {
    public partial class ExpressionEditorControl : UserControl {

        /// <summary>
        /// Passed unchanged to every ExpressionEditorForm this control opens, which enumerates it
        /// to build its columns.
        /// </summary>
        public List<Field> myfields { get; set; }

        public string condition{
            get{
                return tbFilterCondition.Text;
            }
            set{
                tbFilterCondition.Text = value;
            }
        }

        public bool textBoxReadOnly {
            get {
                return tbFilterCondition.ReadOnly;
            }
            set {
                tbFilterCondition.ReadOnly = value;
            }
        }

        public bool allowUnreadonly { get; set; }

        public bool showLike { get; set; }

        public ExpressionEditorControl()
        {
            InitializeComponent();
            tbFilterCondition.ReadOnly = true;
            ExpressionEditorControl_SizeChanged(null, null);
            allowUnreadonly = true;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The display style is a process-wide setting, so it is saved here and put back after
            // the dialog closes.
            FilterCriteriaDisplayStyle savedDisplayStyle = WindowsFormsSettings.FilterCriteriaDisplayStyle;
            WindowsFormsSettings.FilterCriteriaDisplayStyle = FilterCriteriaDisplayStyle.Text; 

            String initVal = condition;
            try {
                // If parsing throws, the raw text is handed to the dialog unchanged.
                initVal = ExprAST.parse(condition, null).ToDEExpr;
            } catch (Exception) {
            }
            ExpressionEditorForm form = new ExpressionEditorForm(myfields, initVal);
            form.showLike = showLike;
            
            if (form.ShowDialog(this) == DialogResult.OK) {
                String resVal = form.condition;
                try {
                    // Converts the DevExpress criteria back to ExprAST text; on a parse failure
                    // the dialog's string is stored as it is.
                    resVal = ExprAST.parse(form.condition, null).ToExpr;
                } catch (Exception) {
                }
                condition = resVal;
            }
            form.Dispose();

            WindowsFormsSettings.FilterCriteriaDisplayStyle = savedDisplayStyle;

            if (allowUnreadonly) {
                textBoxReadOnly = true;
            }
        }

        private void ExpressionEditorControl_SizeChanged(object sender, EventArgs e)
        {
            // Fills the width left of the button with a 10-pixel gap, so at the default width of
            // 319 the box is 319 - 26 - 10 = 283 pixels wide.
            tbFilterCondition.Size = new System.Drawing.Size(Width - btnEdit.Size.Width - 10, tbFilterCondition.Size.Height);
        }

        private void ExpressionEditorControl_Load(object sender, EventArgs e)
        {
            ExpressionEditorControl_SizeChanged(sender, e);
        }

        private void tbFilterCondition_MouseClick(object sender, MouseEventArgs e)
        {
            if (allowUnreadonly) {
                if (Control.ModifierKeys == Keys.Shift) {
                    textBoxReadOnly = false;
                }
            }
        }
    }
}
