/*
 * UI tests for ExpressionEditorControl and ExpressionEditorForm. OnUiThread runs each body on its
 * own STA thread and rethrows any exception on the test thread. Modal dialogs are driven by
 * WhenShown, whose timer is armed before the blocking call and fires inside the dialog's loop to
 * find the form and edit or close it. EditThroughDialog builds on it to send a condition round
 * through the dialog. The tests cover the conversion between notations, cancel, layout, the
 * columns built per field type and the operator menus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.DataAccess.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using ExprParserDevExpress;
using Xunit;

namespace ExprParser.Tests
{
    // Needs a display: run under xvfb-run.
    public class EditorTests
    {
        /// <summary>
        /// Forms are disposed on the thread that made them, also after a failure. ToList copies
        /// OpenForms because disposing changes it, and Capture(...).Throw keeps the original stack
        /// trace.
        /// </summary>
        static void OnUiThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() => {
                try { body(); } catch (Exception e) { error = e; }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        // Acts on the first visible form that fits, from inside the modal loop that shows it.
        static void WhenShown(Func<Form, bool> which, Action<Form> act)
        {
            // A WinForms timer ticks only while this thread pumps messages, so it fires within the
            // modal loop of the form being waited for. It stops at the first form found, so act
            // runs once.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        static List<Field> Fields(params Type[] types)
        {
            // Names are the type names, e.g. Int32, and captions are "The Int32"; the column tests
            // compare both.
            return types.Select(t => new Field { internalName = t.Name, userMame = "The " + t.Name, type = t }).ToList();
        }

        /// <summary>
        /// The column indices in the menu test follow this order, from 0 for string to 4 for bool.
        /// </summary>
        static readonly Type[] Supported = { typeof(string), typeof(int), typeof(double), typeof(DateTime), typeof(bool) };

        static FilterEditorControl Editor(Form dialog)
        {
            // The editor and the buttons are found by control name, so renaming them in the form
            // breaks these helpers.
            return (FilterEditorControl)dialog.Controls["fecCondition"];
        }

        static void Click(Control parent, string button)
        {
            ((Button)parent.Controls[button]).PerformClick();
        }

        // Opens the control's dialog with "...", lets edit change its text, then presses the button named.
        static string EditThroughDialog(ExpressionEditorControl control, string text, string button)
        {
            string shown = null;
            WhenShown(f => f is ExpressionEditorForm, dialog => {
                shown = Editor(dialog).FilterString;
                Editor(dialog).FilterString = text;
                Click(dialog, button);
            });
            // shown is set by the timer callback, so by the time the click returns after the
            // dialog closes it holds the dialog's starting text.
            Click(control, "btnEdit");
            return shown;
        }

        static ExpressionEditorControl ShowControl(string condition)
        {
            var control = new ExpressionEditorControl { myfields = Fields(Supported), condition = condition };
            var host = new Form();
            host.Controls.Add(control);
            host.Show();
            return control;
        }

        [Fact]
        public void DialogEditsTheConditionInDevExpressNotation()
        {
            OnUiThread(() => {
                var control = ShowControl("[Name] = 'Sm'*");
                // The own-notation condition enters the dialog in DevExpress notation, and the
                // edited text comes back in the own notation.
                string shown = EditThroughDialog(control, "StartsWith([Name], 'Sm') And [Count] > 5", "btnOk");
                Assert.Equal("StartsWith([Name], 'Sm')", shown);
                Assert.Equal("[Name] = 'Sm'* AND [Count] > 5", control.condition);
            });
        }

        [Fact]
        public void TextThatDoesNotParsePassesUnchanged()
        {
            OnUiThread(() => {
                var control = ShowControl("[Name] =");
                // Neither text parses, so each passes between control and dialog unchanged.
                Assert.Equal("[Name] =", EditThroughDialog(control, "Name ~ 3", "btnOk"));
                Assert.Equal("Name ~ 3", control.condition);
            });
        }

        [Fact]
        public void CancelKeepsTheConditionAndLocksTheTextBox()
        {
            OnUiThread(() => {
                var control = ShowControl("[Count] > 5");
                // Cleared first, so the assertion proves that Cancel sets it again.
                control.textBoxReadOnly = false;
                EditThroughDialog(control, "[Count] > 6", "btnCancel");
                Assert.Equal("[Count] > 5", control.condition);
                Assert.True(control.textBoxReadOnly);
            });
        }

        [Fact]
        public void ResizingKeepsTheTextBoxShortOfTheButton()
        {
            OnUiThread(() => {
                var control = ShowControl("");
                control.Width = 400;
                // For example, a 30-pixel button leaves the text box 360 wide.
                Assert.Equal(400 - control.Controls["btnEdit"].Width - 10, control.Controls["tbFilterCondition"].Width);
            });
        }

        [Fact]
        public void DialogGetsOneColumnPerSupportedField()
        {
            OnUiThread(() => {
                bool warned = false;
                // Int16 is not among the supported types, and the constructor is expected to show
                // another form before it returns. The handler notes it and closes it with OK so
                // construction can go on. Int16 then gets no column.
                WhenShown(f => !(f is ExpressionEditorForm), box => { warned = true; box.DialogResult = DialogResult.OK; });
                var dialog = new ExpressionEditorForm(Fields(typeof(string), typeof(short), typeof(int), typeof(double), typeof(DateTime), typeof(bool)), "");
                Assert.True(warned);
                var columns = Editor(dialog).FilterColumns;
                Assert.Equal(new[] { "String", "Int32", "Double", "DateTime", "Boolean" }, columns.Select(c => c.FieldName));
                Assert.Equal("The String", columns[0].Caption);
                // The bool column is expected to carry the type short and a check editor.
                Assert.Equal(typeof(short), columns[4].Type);
                Assert.IsType<RepositoryItemCheckEdit>(columns[4].Editor);
                Assert.Equal("D", ((RepositoryItemSpinEdit)columns[1].Editor).EditMask);
                Assert.Equal(DefaultBoolean.True, ((RepositoryItemDateEdit)columns[3].Editor).CalendarTimeEditing);
            });
        }

        [Fact]
        public void OperatorMenusHideWhatDoesNotSuitTheType()
        {
            OnUiThread(() => {
                var dialog = new ExpressionEditorForm(Fields(Supported), "");
                var editor = Editor(dialog);
                // ShowClauseMenu raises PopupMenuShowing, where the form hides items, and returns
                // the menu; only the visible captions count.
                Func<int, string> offered = column => string.Join(",",
                    editor.FilterControl.ShowClauseMenu(editor.FilterColumns[column]).Items.Where(i => i.Visible).Select(i => i.Caption));
                // Contains, DoesNotContain and the two null-or-empty clauses are expected to be
                // hidden on every column.
                const string all = "Greater,Less,GreaterOrEqual,LessOrEqual,Like,NotLike,IsNull,IsNotNull";
                Assert.Equal("Greater,Less,GreaterOrEqual,LessOrEqual,IsNull,IsNotNull", offered(0));
                Assert.Equal(all, offered(1));
                Assert.Equal(all, offered(2));
                Assert.Equal(all, offered(3));
                Assert.Equal("Like,NotLike,IsNull,IsNotNull", offered(4));
                // Each call builds a fresh menu, so changing showLike takes effect on the next
                // one.
                dialog.showLike = true;
                Assert.Equal(all, offered(0));
            });
        }
    }
}
