/*
 * Modal dialog that edits a filter condition with the DevExpress FilterEditorControl over a field
 * list supplied by the caller. The constructor turns each Field into an unbound filter column with
 * an editor chosen by its type, then loads the initial criteria string. While the user builds
 * clauses, the popup-menu handler hides operators that do not fit the type of the clicked column.
 * The caller reads condition after ShowDialog returns OK, and the OK and Cancel buttons do nothing
 * but set DialogResult.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Mask;
using DevExpress.Data.Filtering.Helpers;

namespace ExprParserDevExpress {
    /// <summary>
    /// Describes one filterable column: internalName is passed as the column's field name in the
    /// criteria, userMame as the caption shown to the user, and type selects the editor in the
    /// form's constructor.
    /// </summary>
    public struct Field {
        public String internalName;
        public String userMame;
        public Type type;
    }

    public partial class ExpressionEditorForm : Form {

        List<Field> myfields;
        String initValue;

        /// <summary>
        /// Reads and writes the criteria string held by the filter editor, which is in DevExpress
        /// criteria syntax.
        /// </summary>
        public String condition {
            get {
                return fecCondition.FilterString;
            }
            private set {
                fecCondition.FilterString = value;
            }
        }

        public bool showLike { get; set; }

        public ExpressionEditorForm(List<Field> fields, String initialCondition) {
            myfields = fields;
            InitializeComponent();

            // Set after InitializeComponent because fecCondition is only created there.
            condition = initialCondition;

            // Hides function and date-time operator entries so only plain clauses are offered, and
            // shows the visual tree and the text side by side.
            fecCondition.ShowFunctions = false;
            fecCondition.ShowDateTimeOperators = false;
            fecCondition.ShowCustomFunctions = DevExpress.Utils.DefaultBoolean.False;
            fecCondition.ViewMode = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
            
            // Each supported type maps to an editor and a clause class: strings get String so that
            // text operators are listed, and every other type gets Generic.
            foreach (Field field in myfields) {
                if (field.type==typeof(String)) {
                    RepositoryItemTextEdit fEdit = new RepositoryItemTextEdit();
                    fecCondition.FilterColumns.Add(new UnboundFilterColumn(field.userMame, field.internalName, field.type, fEdit, FilterColumnClauseClass.String));
                } else if (field.type == typeof(DateTime)) {
                    RepositoryItemDateEdit fEdit = new RepositoryItemDateEdit();
                    fEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
                    fEdit.Mask.UseMaskAsDisplayFormat = true;
                    fecCondition.FilterColumns.Add(new UnboundFilterColumn(field.userMame, field.internalName, field.type, fEdit, FilterColumnClauseClass.Generic));
                } else if (field.type == typeof(Boolean)) {
                    RepositoryItemCheckEdit fEdit = new RepositoryItemCheckEdit();
                    // Booleans are registered as Int16 columns edited with a check box, which is
                    // why the menu handler treats Int16 as the boolean case.
                    fecCondition.FilterColumns.Add(new UnboundFilterColumn(field.userMame, field.internalName, typeof(Int16), fEdit, FilterColumnClauseClass.Generic));
                } else if (field.type == typeof(Int32)) {
                    RepositoryItemSpinEdit fEdit = new RepositoryItemSpinEdit();
                    fEdit.Mask.MaskType = MaskType.Numeric;
                    fEdit.Mask.UseMaskAsDisplayFormat = true;
                    // The "D" mask limits the spin editor to whole numbers.
                    fEdit.EditMask = "D";
                    fecCondition.FilterColumns.Add(new UnboundFilterColumn(field.userMame, field.internalName, field.type, fEdit, FilterColumnClauseClass.Generic));
                } else if (field.type == typeof(Double)) {
                    RepositoryItemTextEdit fEdit = new RepositoryItemTextEdit();
                    fEdit.Mask.MaskType = MaskType.Numeric;
                    fEdit.Mask.UseMaskAsDisplayFormat = true;
                    fecCondition.FilterColumns.Add(new UnboundFilterColumn(field.userMame, field.internalName, field.type, fEdit, FilterColumnClauseClass.Generic));
                } else {
                    // A field of any other type gets no column; the user sees one message per such
                    // field and the form still opens.
                    MessageBox.Show("Unsupported field type.");
                }
            }

            // Subscribed on the inner FilterControl, so the clause menu is trimmed each time it is
            // about to open.
            fecCondition.FilterControl.PopupMenuShowing += OnFilterControlPopupMenuShowing;
        }

        /// <summary>
        /// Only clause menus are changed. Items are looked up by clause type and then hidden by
        /// setting Visible to false, so the menu's item list keeps the same length while the loops
        /// walk it.
        /// </summary>
        private void OnFilterControlPopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            if (e.MenuType == FilterControlMenuType.Clause) {
                ClauseNode node = e.CurrentNode as ClauseNode;
                // Text fields lose the empty and contains checks. Their like checks depend on
                // showLike.
                if (node.Property.Type == typeof(string)) {
                    //Remove null or empty checks
                    DevExpress.Utils.Menu.DXMenuItem IsNullOrEmpty = e.Menu.Find(ClauseType.IsNullOrEmpty);
                    DevExpress.Utils.Menu.DXMenuItem IsNotNullOrEmpty = e.Menu.Find(ClauseType.IsNotNullOrEmpty);

                    // like checks, only offered when showLike is set
                    DevExpress.Utils.Menu.DXMenuItem Like = e.Menu.Find(ClauseType.Like);
                    DevExpress.Utils.Menu.DXMenuItem NotLike = e.Menu.Find(ClauseType.NotLike);

                    //Remove contains
                    DevExpress.Utils.Menu.DXMenuItem AnySubString = e.Menu.Find(ClauseType.Contains);
                    DevExpress.Utils.Menu.DXMenuItem NotAnySubString = e.Menu.Find(ClauseType.DoesNotContain);

                    // Compares every item of the clause submenu with the entries looked up above
                    // and hides each match.
                    for (int i = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Count - 1; i >= 0; i--) {
                        DevExpress.Utils.Menu.DXMenuItem thisItem = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items[i];
                        if (thisItem.Equals(IsNullOrEmpty)
                            || thisItem.Equals(IsNotNullOrEmpty)
                            || thisItem.Equals(AnySubString)
                            || thisItem.Equals(NotAnySubString)) {
                            thisItem.Visible = false;
                        }
                        // Like tests on text fields are offered only when showLike is set.
                        if (showLike == false) {
                            if (thisItem.Equals(Like)|| thisItem.Equals(NotLike)) {
                                thisItem.Visible = false;
                            }
                        }
                    }
                }
                // For numeric and date columns only the null-or-empty and contains entries are
                // hidden, and the ordering comparisons stay available.
                if (node.Property.Type == typeof(Int32) || node.Property.Type == typeof(Double) || node.Property.Type == typeof(DateTime)) {
                    //Remove null or empty checks
                    DevExpress.Utils.Menu.DXMenuItem IsNullOrEmpty = e.Menu.Find(ClauseType.IsNullOrEmpty);
                    DevExpress.Utils.Menu.DXMenuItem IsNotNullOrEmpty = e.Menu.Find(ClauseType.IsNotNullOrEmpty);

                    //Remove contains
                    DevExpress.Utils.Menu.DXMenuItem AnySubString = e.Menu.Find(ClauseType.Contains);
                    DevExpress.Utils.Menu.DXMenuItem NotAnySubString = e.Menu.Find(ClauseType.DoesNotContain);

                    for (int i = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Count - 1; i >= 0; i--) {
                        DevExpress.Utils.Menu.DXMenuItem thisItem = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items[i];
                        if (thisItem.Equals(IsNullOrEmpty)
                            || thisItem.Equals(IsNotNullOrEmpty)
                            || thisItem.Equals(AnySubString)
                            || thisItem.Equals(NotAnySubString)) {
                            thisItem.Visible = false;
                        }
                    }
                }
                // Int16 columns come from Boolean fields, so besides null-or-empty and contains
                // the four ordering comparisons are hidden as well, since they mean nothing for a
                // check box value.
                if (node.Property.Type == typeof(Int16)) {
                    //Remove null or empty checks
                    DevExpress.Utils.Menu.DXMenuItem IsNullOrEmpty = e.Menu.Find(ClauseType.IsNullOrEmpty);
                    DevExpress.Utils.Menu.DXMenuItem IsNotNullOrEmpty = e.Menu.Find(ClauseType.IsNotNullOrEmpty);

                    //Remove contains
                    DevExpress.Utils.Menu.DXMenuItem AnySubString = e.Menu.Find(ClauseType.Contains);
                    DevExpress.Utils.Menu.DXMenuItem NotAnySubString = e.Menu.Find(ClauseType.DoesNotContain);

                    //Remove lessthan or greater than
                    DevExpress.Utils.Menu.DXMenuItem GreaterThan = e.Menu.Find(ClauseType.Greater);
                    DevExpress.Utils.Menu.DXMenuItem LessThan = e.Menu.Find(ClauseType.Less);
                    DevExpress.Utils.Menu.DXMenuItem GreaterThanOrEqual = e.Menu.Find(ClauseType.GreaterOrEqual);
                    DevExpress.Utils.Menu.DXMenuItem LesserThanOrEqual = e.Menu.Find(ClauseType.LessOrEqual);

                    for (int i = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Count - 1; i >= 0; i--) {
                        DevExpress.Utils.Menu.DXMenuItem thisItem = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items[i];
                        if (thisItem.Equals(GreaterThan)
                            || thisItem.Equals(LessThan)
                            || thisItem.Equals(GreaterThanOrEqual)
                            || thisItem.Equals(LesserThanOrEqual)
                            || thisItem.Equals(IsNullOrEmpty)
                            || thisItem.Equals(IsNotNullOrEmpty)
                            || thisItem.Equals(AnySubString)
                            || thisItem.Equals(NotAnySubString)) {
                            thisItem.Visible = false;
                        }
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // Setting DialogResult on a modal form closes it and becomes the return value of
            // ShowDialog, which ExpressionEditorControl compares with OK.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void fecCondition_SizeChanged(object sender, EventArgs e) {
            // The inner FilterControl is sized to the form's whole Size, border and title bar
            // included, on each size change and layout pass of the editor.
            fecCondition.FilterControl.Size = this.Size;
        }

        private void fecCondition_Layout(object sender, LayoutEventArgs e)
        {
            fecCondition.FilterControl.Size = this.Size;
        }
    }
}
